/*
 * Holds a name and value pair of strings, set by the constructor.
 */
namespace EmailReportForGA
{
    class TargetFiltering
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public TargetFiltering(string name, string value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Returns false, so serializers that follow the ShouldSerialize naming pattern skip
        /// ObsoleteSetting.
        /// </summary>
        public bool ShouldSerializeObsoleteSetting()
        {
            return false;
        }
    }
}
