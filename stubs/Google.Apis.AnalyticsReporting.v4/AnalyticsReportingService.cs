// Stand-in for the Google.Apis.AnalyticsReporting.v4 client library and the Analytics server,
// computing reports from local data files. Nothing here touches the network: BatchGet(...).Execute()
// reads <ViewId>.tsv from the folder named by ANALYTICS_STUB_DATA and computes the report itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Google.Apis.AnalyticsReporting.v4.Data;
using Google.Apis.Services;

namespace Google.Apis.AnalyticsReporting.v4
{
    public class AnalyticsReportingService : BaseClientService
    {
        public AnalyticsReportingService(Initializer initializer) : base(initializer)
        {
            Reports = new ReportsResource(this);
        }

        // Required by BaseClientService; nothing is ever sent.
        public override IList<string> Features { get { return new string[0]; } }
        public override string Name { get { return "analyticsreporting"; } }
        /// <summary>
        /// The real service's base URI is the public API host; in this stub the address is a fixed
        /// loopback one that nothing contacts.
        /// </summary>
        public override string BaseUri { get { return "http://127.0.0.1/"; } }
        public override string BasePath { get { return ""; } }

        public virtual ReportsResource Reports { get; }

        public class Scope
        {
            public static string AnalyticsReadonly = "https://www.googleapis.com/auth/analytics.readonly";
        }
    }

    public class ReportsResource
    {
        private readonly IClientService service;

        public ReportsResource(IClientService service)
        {
            this.service = service;
        }

        public virtual BatchGetRequest BatchGet(GetReportsRequest body)
        {
            return new BatchGetRequest(service, body);
        }

        public class BatchGetRequest
        {
            private readonly IClientService service;
            private readonly GetReportsRequest body;

            public BatchGetRequest(IClientService service, GetReportsRequest body)
            {
                this.service = service;
                this.body = body;
            }

            /// <summary>
            /// Unlike the library, which posts the body to the API and parses the reply, this stub
            /// computes each report locally with ReportEngine, in request order.
            /// </summary>
            public GetReportsResponse Execute()
            {
                return new GetReportsResponse
                {
                    Reports = body.ReportRequests.Select(r => ReportEngine.Run(service.Name, r)).ToList()
                };
            }
        }
    }

    /// <summary>
    /// The server side. Data file: &lt;ViewId&gt;.tsv in the folder named by ANALYTICS_STUB_DATA,
    /// UTF-8, tab-separated, first line a header, columns: date, page path, page title, channel
    /// group, pageviews, users, entrances, bounces, exits. A date is yyyy-MM-dd or an integer day
    /// offset from today (-3 = three days ago), so that sample data stays in the last month.
    /// </summary>
    internal static class ReportEngine
    {
        private static readonly string[] DimensionNames = { "ga:pagePath", "ga:pageTitle", "ga:channelGrouping" };
        private static readonly string[] CountNames = { "ga:pageviews", "ga:users", "ga:entrances", "ga:bounces", "ga:exits" };
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private class Hit
        {
            public DateTime Date;
            public string[] Dims;   // indexed like DimensionNames
            public long[] Counts;   // indexed like CountNames
        }

        public static GoogleApiException Error(string service, string message)
        {
            return new GoogleApiException(service, message) { HttpStatusCode = HttpStatusCode.BadRequest };
        }

        public static Report Run(string service, ReportRequest request)
        {
            Func<string, Exception> fail = m => Error(service, m);

            // Only the first date range is read here; the real API accepts up to two and returns a
            // set of values for each.
            var range = request.DateRanges[0];
            var start = ParseDate(range.StartDate, fail);
            var end = ParseDate(range.EndDate, fail);
            if (start > end) throw fail("Invalid date range: startDate " + range.StartDate + " is after endDate " + range.EndDate + ".");

            var dims = request.Dimensions.Select(d => DimensionIndex(d.Name, fail)).ToArray();
            foreach (var m in request.Metrics) Value(m.Expression, new long[CountNames.Length], fail);

            // Dimension filter clauses are ANDed, the filters of one clause ORed.
            var clauses = (request.DimensionFilterClauses ?? new List<DimensionFilterClause>())
                .Select(c => c.Filters.Select(f => DimensionTest(f, fail)).ToList()).ToList();
            var metricFilters = (request.MetricFilterClauses ?? new List<MetricFilterClause>())
                .Select(c => c.Filters.Select(f => MetricTest(f, fail)).ToList()).ToList();

            // Filter the hits of the date range, then group them and sum their counts.
            var groups = new Dictionary<string, Tuple<string[], long[]>>(StringComparer.Ordinal);
            foreach (var hit in Load(service, request.ViewId))
            {
                // Filters within a clause are always ORed here, whatever the clause's own
                // operator, whereas the real API lets a clause AND its filters.
                if (hit.Date < start || hit.Date > end || !clauses.All(c => c.Any(test => test(hit)))) continue;
                var values = dims.Select(d => hit.Dims[d]).ToArray();
                var key = string.Join("\u0000", values);
                Tuple<string[], long[]> group;
                if (!groups.TryGetValue(key, out group))
                {
                    group = Tuple.Create(values, new long[CountNames.Length]);
                    groups.Add(key, group);
                }
                for (var i = 0; i < CountNames.Length; i++) group.Item2[i] += hit.Counts[i];
            }

            IEnumerable<Tuple<string[], long[]>> kept = groups.Values
                .Where(g => metricFilters.All(c => c.Any(test => test(g.Item2)))).ToList();
            IOrderedEnumerable<Tuple<string[], long[]>> ordered = null;
            foreach (var o in request.OrderBys ?? new List<OrderBy>())
            {
                var descending = o.SortOrder == "DESCENDING";
                var column = Array.IndexOf(dims, Array.IndexOf(DimensionNames, o.FieldName));
                if (column >= 0)
                {
                    Func<Tuple<string[], long[]>, string> key = g => g.Item1[column];
                    ordered = Order(kept, ordered, key, descending, StringComparer.Ordinal);
                }
                else
                {
                    var metric = o.FieldName;
                    Func<Tuple<string[], long[]>, double> key = g => Value(metric, g.Item2, fail);
                    ordered = Order(kept, ordered, key, descending, Comparer<double>.Default);
                }
            }

            var rows = (ordered ?? kept).Take(request.PageSize ?? 1000).Select(g => new ReportRow
            {
                Dimensions = g.Item1.ToList(),
                Metrics = new List<DateRangeValues>
                {
                    new DateRangeValues { Values = request.Metrics.Select(m => Format(m.Expression, g.Item2, fail)).ToList() }
                }
            }).ToList();

            return new Report { Data = new ReportData { Rows = rows.Count == 0 ? null : rows } };
        }

        private static IOrderedEnumerable<T> Order<T, TKey>(IEnumerable<T> source, IOrderedEnumerable<T> ordered,
                                                            Func<T, TKey> key, bool descending, IComparer<TKey> comparer)
        {
            if (ordered == null)
                return descending ? source.OrderByDescending(key, comparer) : source.OrderBy(key, comparer);
            return descending ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer);
        }

        private static DateTime ParseDate(string s, Func<string, Exception> fail)
        {
            DateTime d;
            // The real API also accepts relative dates such as today, yesterday or NdaysAgo; in
            // this stub anything but yyyy-MM-dd throws.
            if (s == null || !DateTime.TryParseExact(s, "yyyy-MM-dd", Inv, DateTimeStyles.None, out d))
                throw fail("Invalid date: '" + s + "' (expected yyyy-MM-dd).");
            return d;
        }

        private static int DimensionIndex(string name, Func<string, Exception> fail)
        {
            var i = Array.IndexOf(DimensionNames, name);
            if (i < 0) throw fail("Unknown dimension: " + name);
            return i;
        }

        // Rates are percentages computed from the summed counts.
        private static double Value(string metric, long[] c, Func<string, Exception> fail)
        {
            switch (metric)
            {
                case "ga:bounceRate": return c[2] == 0 ? 0.0 : c[3] * 100.0 / c[2];
                case "ga:exitRate": return c[0] == 0 ? 0.0 : c[4] * 100.0 / c[0];
            }
            var i = Array.IndexOf(CountNames, metric);
            if (i < 0) throw fail("Unknown metric: " + metric);
            return c[i];
        }

        private static string Format(string metric, long[] c, Func<string, Exception> fail)
        {
            var i = Array.IndexOf(CountNames, metric);
            return i >= 0 ? c[i].ToString(Inv) : Value(metric, c, fail).ToString(Inv);
        }

        private static Func<Hit, bool> DimensionTest(DimensionFilter f, Func<string, Exception> fail)
        {
            // Only REGEXP and EXACT are handled and the filter's not and caseSensitive settings
            // are ignored, whereas the real API also offers operators such as BEGINS_WITH and
            // PARTIAL.
            var d = DimensionIndex(f.DimensionName, fail);
            var expression = f.Expressions[0];
            switch (f.Operator__)
            {
                case "REGEXP":
                    Regex regex;
                    try { regex = new Regex(expression); }
                    catch (ArgumentException e) { throw fail("Invalid regular expression '" + expression + "': " + e.Message); }
                    return h => regex.IsMatch(h.Dims[d]);
                case "EXACT":
                    return h => h.Dims[d] == expression;
                default:
                    throw fail("Unsupported dimension filter operator: " + f.Operator__);
            }
        }

        private static Func<long[], bool> MetricTest(MetricFilter f, Func<string, Exception> fail)
        {
            // Only GREATER_THAN is supported here; the real API also offers EQUAL, LESS_THAN and
            // IS_MISSING.
            if (f.Operator__ != "GREATER_THAN") throw fail("Unsupported metric filter operator: " + f.Operator__);
            var limit = double.Parse(f.ComparisonValue, Inv);
            return c => Value(f.MetricName, c, fail) > limit;
        }

        private static List<Hit> Load(string service, string viewId)
        {
            var path = Path.Combine(Environment.GetEnvironmentVariable("ANALYTICS_STUB_DATA") ?? "", viewId + ".tsv");
            if (!File.Exists(path)) throw Error(service, "No such view: '" + viewId + "' (no data file " + path + ").");

            var hits = new List<Hit>();
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8).Skip(1).Where(l => l.Trim().Length > 0))
            {
                var cols = line.Split('\t');
                int offset;
                var date = int.TryParse(cols[0], NumberStyles.AllowLeadingSign, Inv, out offset)
                    ? DateTime.Today.AddDays(offset)
                    : DateTime.ParseExact(cols[0], "yyyy-MM-dd", Inv);
                hits.Add(new Hit
                {
                    Date = date,
                    Dims = new[] { cols[1], cols[2], cols[3] },
                    Counts = cols.Skip(4).Select(v => long.Parse(v, Inv)).ToArray()
                });
            }
            return hits;
        }
    }
}
