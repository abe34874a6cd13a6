namespace Velvidor;

public static class DateTimeExtensions
{
    /// <summary>Date and time to the second, usable in file names (20240131235959).</summary>
    public static string ToStringFull(this DateTime date) => date.ToString("yyyyMMddHHmmss");
}
