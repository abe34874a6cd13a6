namespace Velvidor.Data
{
    /// <summary>
    /// Base Seed Implementation
    /// </summary>
    public class SeedBase
    {
        /// <summary>
        /// DB Context
        /// </summary>
        public readonly TDb Db;

        /// <summary>
        /// Json File Path with name
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath"></param>
        public SeedBase(TDb db, string filePath)
        {
            // Every seed shares one context; each SaveChanges in derived seeds commits
            // immediately, without an enclosing transaction.
            Db = db;
            FilePath = filePath;
        }
    }
}
