/*
 * Holds three strings, a header name, a metric and an Excel format, which the constructor sets and
 * public setters can change.
 */
namespace EmailReportForGA
{
    class OutMetric
    {
        public string HeaderName { get; set; }
        public string Metric { get; set; }
        public string ExcelFormat { get; set; }

        public OutMetric(string headerName, string metric, string excelFormat)
        {
            HeaderName = headerName;
            Metric = metric;
            ExcelFormat = excelFormat;
        }
    }
}
