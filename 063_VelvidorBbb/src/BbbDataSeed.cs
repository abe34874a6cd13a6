using AutoMapper;
using Velvidor;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb;

public class BbbDataSeed : IDataSeeder
{
    private IBbbContext Context { get; }
    /// <summary>
    /// Throws on every call; callers must not rely on it to empty the tables.
    /// </summary>
    public Task CleanAsync()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Does nothing and ignores both arguments, so calling it leaves the database unchanged.
    /// </summary>
    public Task SeedAsync(string filePath, bool overwrite)
    {
        return Task.CompletedTask;
    }
}
