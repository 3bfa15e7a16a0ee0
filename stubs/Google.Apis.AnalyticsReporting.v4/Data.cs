// Stand-in for the Google.Apis.AnalyticsReporting.v4 client library and the Analytics server,
// computing reports from local data files. This file holds the request and response types, with
// only the members that the program uses.
using System.Collections.Generic;

namespace Google.Apis.AnalyticsReporting.v4.Data
{
    public class GetReportsRequest
    {
        public virtual IList<ReportRequest> ReportRequests { get; set; }
    }

    public class ReportRequest
    {
        public virtual string ViewId { get; set; }
        public virtual IList<DateRange> DateRanges { get; set; }
        public virtual IList<Dimension> Dimensions { get; set; }
        public virtual IList<Metric> Metrics { get; set; }
        public virtual IList<DimensionFilterClause> DimensionFilterClauses { get; set; }
        public virtual IList<MetricFilterClause> MetricFilterClauses { get; set; }
        public virtual IList<OrderBy> OrderBys { get; set; }
        public virtual int? PageSize { get; set; }
    }

    /// <summary>Inclusive range of dates, each written yyyy-MM-dd.</summary>
    public class DateRange
    {
        public virtual string StartDate { get; set; }
        public virtual string EndDate { get; set; }
    }

    public class Dimension
    {
        public virtual string Name { get; set; }
    }

    /// <summary>The filters of one clause are ORed; separate clauses are ANDed.</summary>
    public class DimensionFilterClause
    {
        public virtual IList<DimensionFilter> Filters { get; set; }
    }

    public class DimensionFilter
    {
        public virtual string DimensionName { get; set; }
        /// <summary>REGEXP or EXACT.</summary>
        public virtual string Operator__ { get; set; }
        public virtual IList<string> Expressions { get; set; }
    }

    public class Metric
    {
        public virtual string Expression { get; set; }
        public virtual string Alias { get; set; }
    }

    /// <summary>The filters of one clause are ORed; separate clauses are ANDed.</summary>
    public class MetricFilterClause
    {
        public virtual IList<MetricFilter> Filters { get; set; }
    }

    public class MetricFilter
    {
        public virtual string MetricName { get; set; }
        /// <summary>GREATER_THAN only.</summary>
        public virtual string Operator__ { get; set; }
        public virtual string ComparisonValue { get; set; }
    }

    public class OrderBy
    {
        public virtual string FieldName { get; set; }
        /// <summary>DESCENDING, or ascending when anything else.</summary>
        public virtual string SortOrder { get; set; }
    }

    public class GetReportsResponse
    {
        public virtual IList<Report> Reports { get; set; }
    }

    public class Report
    {
        public virtual ReportData Data { get; set; }
    }

    public class ReportData
    {
        /// <summary>Null when no row matches.</summary>
        public virtual IList<ReportRow> Rows { get; set; }
    }

    public class ReportRow
    {
        /// <summary>Values of the requested dimensions, in request order.</summary>
        public virtual IList<string> Dimensions { get; set; }
        /// <summary>One entry, for the request's one date range.</summary>
        public virtual IList<DateRangeValues> Metrics { get; set; }
    }

    public class DateRangeValues
    {
        /// <summary>Values of the requested metrics, in request order.</summary>
        public virtual IList<string> Values { get; set; }
    }
}
