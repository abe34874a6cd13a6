// Stand-in for App.Metrics.Reporting.InfluxDB: builder.Report.ToInfluxDb(...) adds a reporter that writes the
// metrics snapshot in InfluxDB line protocol to {BaseUri}/write?db={Database} at each flush.
using System.Globalization;
using System.Text;
using App.Metrics.Builder;
using App.Metrics.Filters;
using App.Metrics.Formatters;
using App.Metrics.Reporting;

namespace App.Metrics
{
    /// <summary>
    /// Only the server address and database exist in this stub; the real options also take
    /// credentials, a retention policy and consistency and can create the database, none of which
    /// happens here.
    /// </summary>
    public class InfluxDbOptions
    {
        public Uri BaseUri { get; set; }
        public string Database { get; set; }
    }

    /// <summary>
    /// Only Timeout exists here; the real policy also has backoff settings, and this reporter never
    /// backs off after failed posts.
    /// </summary>
    public class HttpPolicy
    {
        public TimeSpan Timeout { get; set; }
    }

    public class MetricsReportingInfluxDbOptions
    {
        public InfluxDbOptions InfluxDb { get; set; } = new();
        public HttpPolicy HttpPolicy { get; set; } = new() { Timeout = TimeSpan.FromSeconds(30) };
    }

    public static class MetricsInfluxDbReporterBuilder
    {
        public static IMetricsBuilder ToInfluxDb(this IMetricsReportingBuilder reporting, Action<MetricsReportingInfluxDbOptions> setup)
        {
            var options = new MetricsReportingInfluxDbOptions();
            setup(options);
            return reporting.Using(new InfluxDbMetricsReporter(options));
        }
    }

    /// <summary>Posts each snapshot as line protocol; a failed post returns false.</summary>
    public class InfluxDbMetricsReporter : IReportMetrics
    {
        readonly MetricsReportingInfluxDbOptions options;
        readonly HttpClient http;

        public InfluxDbMetricsReporter(MetricsReportingInfluxDbOptions options)
        {
            this.options = options;
            http = new HttpClient { Timeout = options.HttpPolicy.Timeout > TimeSpan.Zero ? options.HttpPolicy.Timeout : TimeSpan.FromSeconds(30) };
        }

        public IFilterMetrics Filter { get; set; }
        public TimeSpan FlushInterval { get; set; } = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Never read in this stub: the snapshot is always written by LineProtocol, whereas the
        /// real reporter writes through its formatter.
        /// </summary>
        public IMetricsOutputFormatter Formatter { get; set; }

        public async Task<bool> FlushAsync(MetricsDataValueSource metricsData, CancellationToken cancellationToken = default)
        {
            var body = LineProtocol(metricsData);
            if (body.Length == 0) return true;
            var uri = new Uri(options.InfluxDb.BaseUri, "write?db=" + Uri.EscapeDataString(options.InfluxDb.Database ?? ""));
            try
            {
                using var response = await http.PostAsync(uri, new StringContent(body, Encoding.UTF8, "text/plain"), cancellationToken);
                return response.IsSuccessStatusCode;
            }
            catch (Exception) when (!cancellationToken.IsCancellationRequested) { return false; }
        }

        /// <summary>One line per metric: "context__name,mtype=..,tag=.. field=value,... timestamp(ns)".</summary>
        public static string LineProtocol(MetricsDataValueSource data)
        {
            var sb = new StringBuilder();
            var ns = (new DateTimeOffset(data.Timestamp.ToUniversalTime()).ToUnixTimeMilliseconds() * 1000000).ToString(CultureInfo.InvariantCulture);
            void Line(string context, string name, string type, MetricTags tags, params (string Key, double Value)[] fields)
            {
                sb.Append(Esc($"{context}__{name}".Replace(' ', '_').ToLowerInvariant())).Append(",mtype=").Append(type);
                for (var i = 0; i < tags.Count; i++) sb.Append(',').Append(Esc(tags.Keys[i])).Append('=').Append(Esc(tags.Values[i]));
                sb.Append(' ').Append(string.Join(",", fields.Select(f => f.Key + "=" + f.Value.ToString("R", CultureInfo.InvariantCulture))));
                sb.Append(' ').Append(ns).Append('\n');
            }
            foreach (var c in data.Contexts)
            {
                foreach (var m in c.Counters) Line(c.Context, m.Name, "counter", m.Tags, ("value", m.Value.Count));
                foreach (var m in c.Meters) Line(c.Context, m.Name, "meter", m.Tags, ("count.meter", m.Value.Count), ("rate1m", m.Value.OneMinuteRate), ("rate5m", m.Value.FiveMinuteRate), ("rate15m", m.Value.FifteenMinuteRate), ("rate.mean", m.Value.MeanRate));
                foreach (var m in c.Timers) Line(c.Context, m.Name, "timer", m.Tags, ("count.meter", m.Value.Rate.Count), ("rate1m", m.Value.Rate.OneMinuteRate), ("rate.mean", m.Value.Rate.MeanRate), ("min", m.Value.Histogram.Min), ("max", m.Value.Histogram.Max), ("mean", m.Value.Histogram.Mean), ("p95", m.Value.Histogram.Percentile95), ("p99", m.Value.Histogram.Percentile99));
            }
            return sb.ToString();
        }

        static string Esc(string s) => (s ?? "").Replace(",", "\\,").Replace("=", "\\=").Replace(" ", "\\ ");
    }
}
