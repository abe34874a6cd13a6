/*
 * Exposes the dashboard tables as DbSets and builds the model from their attributes plus the
 * Fluent configuration classes; DashboardService reaches it through IDashboardContext.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Data.Configurations;

namespace Velvidor.Data;

public partial class DashboardContext : DbContext, IDashboardContext
{
    public DashboardContext()
    {
    }

    /// <summary>
    /// Options from dependency injection, such as the connection, are passed to the base DbContext.
    /// </summary>
    public DashboardContext(DbContextOptions<DashboardContext> options)
        : base(options)
    {
    }

    public virtual DbSet<Dash> Dash { get; set; }

    public virtual DbSet<DashWidget> DashWidget { get; set; }

    public virtual DbSet<Dashboard> Dashboard { get; set; }

    public virtual DbSet<DashboardColumn> DashboardColumn { get; set; }

    public virtual DbSet<DashboardWidget> DashboardWidget { get; set; }

    public virtual DbSet<UserDash> UserDash { get; set; }

    public virtual DbSet<UserWidget> UserWidget { get; set; }

    public virtual DbSet<Widget> Widget { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Sets the database collation to Turkish_CI_AS, which compares text case-insensitively and
        // accent-sensitively.
        modelBuilder
            .HasAnnotation("Relational:Collation", "Turkish_CI_AS");

        // Seven configuration classes are applied; Dash has none here and is shaped only by its
        // attributes. Fluent rules take precedence over attributes where both set the same thing.
        modelBuilder.ApplyConfiguration(new DashWidgetConfiguration());
        modelBuilder.ApplyConfiguration(new DashboardConfiguration());
        modelBuilder.ApplyConfiguration(new DashboardColumnConfiguration());
        modelBuilder.ApplyConfiguration(new DashboardWidgetConfiguration());
        modelBuilder.ApplyConfiguration(new UserDashConfiguration());
        modelBuilder.ApplyConfiguration(new UserWidgetConfiguration());
        modelBuilder.ApplyConfiguration(new WidgetConfiguration());
    }
}
