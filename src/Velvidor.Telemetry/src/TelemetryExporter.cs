/*
 * Lists the exporter kinds that telemetry output can target.
 */
using System;

namespace Velvidor
{
    public enum TelemetryExporter
    {
        Console,
        Prometheus,
        ApplicationInsights,
        Jaeger,
        Zipkin,
        Otlp
    }
}
