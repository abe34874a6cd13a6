namespace Velvidor.Data
{
    /// <summary>
    /// Platform Database Seed Implementation
    /// </summary>
    public class TDbSeed
    {
        /// <summary>
        /// Platform Database
        /// </summary>
        private TDb Db;

        /// <summary>
        /// Json File Path with name
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db"></param>
        /// <param name="filePath"></param>
        public TDbSeed(TDb db, string filePath, CompanyModel company, int userId, string userFullName)
        {
            // The company, user id and full name arguments are accepted but not stored.
            Db = db;
            FilePath = filePath;
        }
    }
}
