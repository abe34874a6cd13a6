namespace Velvidor.Campus.Tools
{
    /// <summary>Extension form of the core random pick, as the exam query calls it.</summary>
    public static class CollectionsExtensions
    {
        public static T Random<T>(this IEnumerable<T> source, Random random) => CollectionsShuffleExtensions.Random(source, random);
    }
}
