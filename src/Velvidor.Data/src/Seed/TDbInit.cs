using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Logging.Abstractions;
using Velvidor.Services;

namespace Velvidor.Data.Seed
{
    public static class TDbInit
    {
        /// <summary>The seed that ships with the data library: Seed/campus.json beside the app.</summary>
        public static string SeedPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Seed", "campus.json");

        /// <summary>
        /// Startup entry point. It resolves TDb from the given provider, so TDb must be registered
        /// in that scope.
        /// </summary>
        public static void Initialize(IServiceProvider serviceProvider)
        {
            var context = serviceProvider.GetRequiredService<TDb>();

            // The tables come from the model (there are no migrations); the views and procedures
            // follow from the scripts in Sql/.
            context.Database.EnsureCreated();
            CreateObjects(context);

            CreateInfo(context);

            CreateCompany(context);
        }

        /// <summary>
        /// This call chain runs company, then organization, then user, then dashboard. Company,
        /// organization and user each write their rows only while their table is still empty;
        /// the dashboard writes nothing.
        /// </summary>
        public static void CreateCompany(TDb db)
        {
            var test = db.Company.Any();
            if (!test)
            {
                var seed = Seed();
                db.AddRows("Company", new JsonArray(seed["Company"].DeepClone()));
                AddRows(db, seed["Tenant"]);
            }
            CreateOrganization(db);
        }
        public static void CreateOrganization(TDb db)
        {
            var test = db.Faculty.Any();
            if (!test)
            {
                // The campus seed reads its own part of the seed file; the login options come from
                // the company's settings.
                var seed = Seed();
                var campus = new CampusSeed(db, SeedPath, null, 1, "Sys");
                foreach (var p in typeof(CampusSeed).GetProperties().Where(p => p.CanWrite && seed.ContainsKey(p.Name)))
                    p.SetValue(campus, seed[p.Name].Deserialize(p.PropertyType));
                var login = new LoginOptions();
                new TenancyService(db, NullLogger<TenancyService>.Instance).OptionsBind(campus.CompanyId, login);
                campus.CreateOrganization(new SeedOptions<LoginOptions>(login));
                AddRows(db, seed["Rows"]);
            }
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
        

        /// <summary>
        /// Seeds the platform rows (roles, file types, calendar, course and content types) from the
        /// seed's Platform section while no role exists; the Info table is only looked at.
        /// </summary>
        public static void CreateInfo(TDb db)
        {
            var test = db.Info.Any();
            if (!db.Role.Any())
                AddRows(db, Seed()["Platform"]);
        }

        /// <summary>Creates the views and then the procedures from the T-SQL scripts shipped in Sql/.</summary>
        public static void CreateObjects(TDb db) => db.Database.ExecuteScripts(typeof(TDbInit).Assembly);

        /// <summary>Adds the rows of one section of a seed-shaped file (how tests and tries put the rows users' work makes).</summary>
        public static void AddRows(TDb db, string path, string section) => AddRows(db, JsonNode.Parse(File.ReadAllText(path))[section]);

        private static JsonObject Seed() => JsonNode.Parse(File.ReadAllText(SeedPath)).AsObject();

        /// <summary>Adds the rows of each named table of a seed section, table by table in their order.</summary>
        private static void AddRows(TDb db, JsonNode section)
        {
            foreach (var (set, rows) in section?.AsObject() ?? new JsonObject())
                db.AddRows(set, rows);
        }

        private class SeedOptions<T>(T value) : ITenancyOptions<T> where T : TenancyOption
        {
            public T Value => value;
        }
    }
}
