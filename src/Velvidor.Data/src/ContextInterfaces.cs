/*
 * Narrow views of the data context: each interface exposes only some DbSets plus SaveChanges.
 * Those signatures match DbContext, so a context class can implement the interfaces with members
 * it already has.
 */
namespace Velvidor.Data
{
    /// <summary>The announcement tables.</summary>
    public interface IAnnouncesContext
    {
        DbSet<Announce> Announce { get; set; }
        DbSet<AnnounceRead> AnnounceRead { get; set; }
        DbSet<Role> Role { get; set; }
        int SaveChanges();
    }

    /// <summary>The stored files and their types.</summary>
    public interface IStorageContext
    {
        DbSet<FileType> FileType { get; set; }
        DbSet<StorageFile> StorageFile { get; set; }
        int SaveChanges();
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }
}
