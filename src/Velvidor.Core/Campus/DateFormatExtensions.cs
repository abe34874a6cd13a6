namespace Velvidor;

/// <summary>Dates as the campus pages and the import rows show them: 31.01.2024 14:05, or the date alone.</summary>
public static class VelvidorDateTimeExtensions
{
    public static string ToFDate(this DateTime date, bool time = true) => date.ToString(time ? "dd.MM.yyyy HH:mm" : "dd.MM.yyyy");

    public static string ToFDate(this DateTime? date, bool time = true) => date?.ToFDate(time) ?? "";
}
