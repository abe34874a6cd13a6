namespace Velvidor
{
	public static class StringSplitJoin
	{
		/// <summary>Splits a separated list into its trimmed, non-empty items.</summary>
		public static List<string> SplitToList(string value, string separator)
			=> (value ?? "").Split(separator, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
	}
}
