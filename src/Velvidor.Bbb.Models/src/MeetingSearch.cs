/*
 * Extends SearchBase with a name and nullable breakout and ended flags.
 */
namespace Velvidor.Bbb
{
    public class MeetingSearch : SearchBase
    {
        public string Name { get; set; }
        public bool? IsBreakout { get; set; }
        public bool? Ended { get; set; }
    }
}
