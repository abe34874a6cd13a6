/*
 * Holds the common fields of one recorded event: its timestamps, date, module and event name.
 */
namespace Velvidor.Bbb.Events
{
    public class EventBase
    {
        public long timestamp { get; set; }
        public long timestampUTC { get; set; }
        public string date { get; set; }
        public string module { get; set; }
        public string eventname { get; set; }
    }
}
