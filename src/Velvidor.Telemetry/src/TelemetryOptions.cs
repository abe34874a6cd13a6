/*
 * Telemetry settings: an on/off switch, the engine, and string lists of tags, instrumentations and
 * exporters.
 */
namespace Velvidor
{
    public class TelemetryOptions
    {
        /// <summary>
        /// Off unless set; the arrays below stay null unless set.
        /// </summary>
        public bool Enable { get; set; }
        public TelemetryEngine Engine { get; set; } = TelemetryEngine.OpenTelemetry;

        public string[] AddTags { get; set; }
        public string[] Instrumentations { get; set; }
        public string[] Exporters { get; set; }
    }
}
