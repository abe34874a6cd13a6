namespace Velvidor.Data
{
    /// <summary>
    /// Company Based Seed Implementation
    /// </summary>
    public class CompanySeed : SeedBase
    {
        /// <summary>
        /// Company
        /// </summary>
        public CompanyModel Company { get; set; }

        /// <summary>
        /// Company CompanyId
        /// </summary>
        public int CompanyId => Company.CompanyId;

        /// <summary>
        /// UserId
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// UserFullName
        /// </summary>
        public string UserFullName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db"></param>
        /// <param name="seedPath"></param>
        /// <param name="company"></param>
        /// <param name="userId"></param>
        /// <param name="userFullName"></param>
        public CompanySeed(TDb db, string seedPath, CompanyModel company, int userId, string userFullName) : base(db, seedPath)
        {
            // CompanyId reads through Company, so a null company throws on first use.
            Company = company;
            UserId = userId;
            UserFullName = userFullName;
        }
    }
}
