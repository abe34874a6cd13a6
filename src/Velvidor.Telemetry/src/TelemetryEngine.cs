/*
 * Names the telemetry engines that TelemetryOptions.Engine can select.
 */
namespace Velvidor
{
    public enum TelemetryEngine
    {
        ApplicationInsights,
        OpenTelemetry
    }
}
