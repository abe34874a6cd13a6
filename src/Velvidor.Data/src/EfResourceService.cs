/*
 * An IResourceService that builds its own TDb for SQL Server from the "TDb" connection string. Its
 * key-adding methods do nothing, and Resources returns a new empty dictionary for any prefix.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Velvidor.Extensions.Localization;

namespace Velvidor.Data
{
    public class EfResourceService : IResourceService
    {
        protected readonly TDb Db;
        /// <summary>
        /// The context is built here from configuration rather than taken from dependency
        /// injection.
        /// </summary>
        public EfResourceService(IConfiguration configuration)
        {
            DbContextOptionsBuilder<TDb> optionsBuilder = new DbContextOptionsBuilder<TDb>();

            optionsBuilder.UseSqlServer(configuration.GetConnectionString("TDb"));
            Db = new TDb(optionsBuilder.Options);

        }

        /// <summary>
        /// Forwards to the four-argument overload with context "Auto" and a null location.
        /// </summary>
        public void Addkey(string prefix, string key)
        {
            Addkey("Auto", null, prefix, key);
        }

        public void Addkey(string context, string location, string prefix, string key)
        {
        }

        public Dictionary<string, string> Resources(string prefix)
        {
            return new Dictionary<string, string>();
        }
    }
}
