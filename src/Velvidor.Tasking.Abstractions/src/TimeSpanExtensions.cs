namespace Velvidor;

public static class TimeSpanExtensions
{
    /// <summary>The span in words, largest unit first, zero parts left out: 90 s gives "1 dk 30 sn".</summary>
    public static string ToReadableString(this TimeSpan span)
    {
        var parts = new[] { (span.Days, "gün"), (span.Hours, "sa"), (span.Minutes, "dk"), (span.Seconds, "sn") }
            .Where(p => p.Item1 != 0).Select(p => $"{p.Item1} {p.Item2}").ToList();
        return parts.Count > 0 ? string.Join(" ", parts) : "0 sn";
    }
}
