using System.Net.Mail;
using Google.Apis.Util.Store;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.AnalyticsReporting.v4;
using Google.Apis.AnalyticsReporting.v4.Data;
using Newtonsoft.Json;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace EmailReportForGA
{
    /// <summary>
    /// One output column: the header text, the metric it reads, and the cell format for spreadsheet
    /// export.
    /// </summary>
    class OutMetric
    {
        public string HeaderName { get; set; }
        public string Metric { get; set; }
        public string ExcelFormat { get; set; }

        /// <summary>
        /// Arguments are stored unchanged, so null or empty values pass through.
        /// </summary>
        public OutMetric(string headerName, string metric, string excelFormat)
        {
            HeaderName = headerName;
            Metric = metric;
            ExcelFormat = excelFormat;
        }
    }
}
