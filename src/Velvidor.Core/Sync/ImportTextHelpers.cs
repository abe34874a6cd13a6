using System.Globalization;

namespace Velvidor;

/// <summary>Turkish cell texts of the Excel import/export rows: on/off, active/passive and day names.</summary>
public static class DataExportHelper
{
    const string On = "Açık", Off = "Kapalı", Active = "Aktif", Pasive = "Pasif";
    internal static readonly CultureInfo Tr = new("tr-TR");

    public static string ToOnOff(this bool value) => value ? On : Off;
    public static string ToActivePasive(this bool value) => value ? Active : Pasive;
    public static bool? FromOnOff(string text) => From(text, On, Off);
    public static bool? FromActivePasive(string text) => From(text, Active, Pasive);

    static bool? From(string text, string yes, string no) =>
        string.Compare(text?.Trim(), yes, Tr, CompareOptions.IgnoreCase) == 0 ? true
        : string.Compare(text?.Trim(), no, Tr, CompareOptions.IgnoreCase) == 0 ? false : null;
}

/// <summary>Day names to the schedule's SDay key (1 = Monday … 7 = Sunday, as the VScheduleBatch procedure reads it).</summary>
public static class DaysHelper
{
    static readonly string[] Days = { "Pazartesi", "Salı", "Çarşamba", "Perşembe", "Cuma", "Cumartesi", "Pazar" };

    public static byte? DaysKey(string name)
    {
        var i = Array.FindIndex(Days, d => string.Compare(d, name?.Trim(), DataExportHelper.Tr, CompareOptions.IgnoreCase) == 0);
        return i < 0 ? null : (byte)(i + 1);
    }
}
