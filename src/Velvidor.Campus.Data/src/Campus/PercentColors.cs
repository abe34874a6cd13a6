namespace Velvidor
{
    /// <summary>The colour class of a percentage: below 50 danger, below 80 warning, else success; none is default.</summary>
    public static class PercentColors
    {
        public static string ToPColorText(this decimal value) => value < 50 ? "danger" : value < 80 ? "warning" : "success";

        public static string ToPColorText(this int value) => ((decimal)value).ToPColorText();

        public static string ToPColorText(this int? value) => value.HasValue ? value.Value.ToPColorText() : "default";
    }
}
