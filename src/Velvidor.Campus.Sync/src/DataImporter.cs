/*
 * Holds the state that importers share: the database context, the parse, client and log services,
 * the caller's company and user, the current DataImport record, and the result R whose rows are T.
 * UserImporter's constructor fills the fields, and Import sets Entity and Result.
 */
using Microsoft.Extensions.Logging;
using Velvidor.Campus.Sync;
using Velvidor.Data;

namespace Velvidor.Campus
{
    public abstract class DataImporter<R, T>
        where R : ImportVMBase<T>
        where T : IValidImport
    {
        public TDb Db;

        public IImportService DataService;
        public ISyncClient Client;
        public IImportLogger Store;

        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }

        public DataImport Entity { get; set; }
        public R Result { get; set; }
    }
}
