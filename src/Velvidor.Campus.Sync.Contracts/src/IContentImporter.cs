/*
 * Declares the async contract that imports one content item by id, optionally creating it.
 */
using Velvidor.Campus.Sync;

namespace Velvidor.Campus;

public interface IContentImporter
{
    Task<ContentIR> Import(int id,bool CreateIfNotExists);
}
