namespace Velvidor.Data
{
    public interface IDashboardContext
    {
        Microsoft.EntityFrameworkCore.DbSet<Dash> Dash { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<DashWidget> DashWidget { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<UserDash> UserDash { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<Dashboard> Dashboard { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<DashboardColumn> DashboardColumn { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<DashboardWidget> DashboardWidget { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<UserWidget> UserWidget { get; set; }
        Microsoft.EntityFrameworkCore.DbSet<Widget> Widget { get; set; }

        int SaveChanges();
        System.Threading.Tasks.Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, System.Threading.CancellationToken cancellationToken = default);
        System.Threading.Tasks.Task<int> SaveChangesAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
