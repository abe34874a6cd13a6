/*
 * Supplies counter options for an info call counter. Each read builds a new options object, and
 * the counter is not reset on reporting, so its count accumulates across reports.
 */
using App.Metrics;
using App.Metrics.Counter;

namespace Velvidor.Bbb.Api
{
    public static class MetricsRegistry
    {
        public static CounterOptions InfoCounter
        {
            get
            {
                return new CounterOptions
                {
                    Name = "InfoCounter",
                    MeasurementUnit = Unit.Calls,
                    ResetOnReporting = false,
                    Tags = new MetricTags()
                };
            }
        }
    }
}
