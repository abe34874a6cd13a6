using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;

namespace Velvidor.Data.Seed
{
    public static class TDbInit
    {
        /// <summary>
        /// Startup entry point. It resolves TDb from the given provider, so TDb must be registered
        /// in that scope.
        /// </summary>
        public static void Initialize(IServiceProvider serviceProvider)
        {
            var context = serviceProvider.GetRequiredService<TDb>();

            // EnsureCreated runs before Migrate. If EnsureCreated builds a new database, it makes
            // the schema without migration history, and Migrate then tries to apply every
            // migration again.
            context.Database.EnsureCreated();
            context.Database.Migrate();

            CreateInfo(context);

            CreateCompany(context);
        }

        /// <summary>
        /// This call chain runs company, then organization, then user, then dashboard. Only
        /// CreateUser writes data.
        /// </summary>
        public static void CreateCompany(TDb db)
        {
            var test = db.Company.Any();
            CreateOrganization(db);
        }
        public static void CreateOrganization(TDb db)
        {
            var test = db.Faculty.Any();
            CreateUser(db);
        }

        public static void CreateUser(TDb db)
        {
            // Adds the user only when the table is empty, so repeated startups never add a second
            // demo user.
            if (!db.User.Any())
            {
                db.User.Add(new User { Name = "Demo User" });
                db.SaveChanges();
            }
            CreateDashboard(db);
        }
        
        public static void CreateDashboard(TDb db)
        {
            var test = db.Dashboard.Any();
        }
        

        public static void CreateInfo(TDb db)
        {
            var test = db.Info.Any();
        }
    }
}
