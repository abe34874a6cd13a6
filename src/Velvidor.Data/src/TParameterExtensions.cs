namespace Velvidor
{
    /// <summary>Values written as T-SQL literals in procedure calls.</summary>
    public static class TParameterExtensions
    {
        public static string TParam(this int? value) => value.HasValue ? value.Value.ToString() : "NULL";

        public static string TParam(this bool value) => value ? "1" : "0";
    }
}
