using System.ComponentModel.DataAnnotations;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Dashboard (004), menu (029) and report (037) tables, reached through TDb's context interfaces.
        public virtual DbSet<Dash> Dash { get; set; }
        public virtual DbSet<DashWidget> DashWidget { get; set; }
        public virtual DbSet<Dashboard> Dashboard { get; set; }
        public virtual DbSet<DashboardColumn> DashboardColumn { get; set; }
        public virtual DbSet<DashboardWidget> DashboardWidget { get; set; }
        public virtual DbSet<UserDash> UserDash { get; set; }
        public virtual DbSet<UserWidget> UserWidget { get; set; }
        public virtual DbSet<Widget> Widget { get; set; }
        public virtual DbSet<Menu> Menu { get; set; }
        public virtual DbSet<SubMenuItem> SubMenuItem { get; set; }
        public virtual DbSet<ClientCategory> ClientCategory { get; set; }
        public virtual DbSet<Client> Client { get; set; }
        public virtual DbSet<Report> Report { get; set; }
        public virtual DbSet<ReportContext> ReportContext { get; set; }

        /// <summary>The stored procedures of the database, called as methods.</summary>
        public TDbProcedures Procedures
        {
            get => _procedures ??= new TDbProcedures(this);
            set => _procedures = value;
        }

        /// <summary>Runs SQL (a procedure call, say) and reads its rows as T; a T without properties (SqlEmptyResult) reads none.</summary>
        public List<T> SqlQuery<T>(string sql)
        {
            if (typeof(T).GetProperties().Length > 0)
                return Database.SqlQueryRaw<T>(sql).ToList();
            Database.ExecuteSqlRaw(sql);
            return new List<T>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Keys that an entity class gives as several [Key] attributes become composite keys (in
            // declaration order); a configuration's HasKey, applied after, takes precedence.
            foreach (var type in modelBuilder.Model.GetEntityTypes().Select(t => t.ClrType).ToList())
            {
                var keys = type.GetProperties().Where(p => p.IsDefined(typeof(KeyAttribute), false)).Select(p => p.Name).ToArray();
                if (keys.Length > 1)
                    modelBuilder.Entity(type).HasKey(keys);
            }
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(TDb).Assembly);
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(DashboardContext).Assembly);
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(ReportingDb).Assembly);
        }
    }
}
