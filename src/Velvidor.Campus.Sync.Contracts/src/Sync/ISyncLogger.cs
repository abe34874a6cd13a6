/*
 * Wraps an ISyncStore, exposed as Db, with operations on sync runs and their course records:
 * loading options, reading and updating a sync item, deleting or archiving a run, and listing
 * courses either live or from an archive.
 */
using System.Collections.Generic;
using Velvidor.Models;
using Velvidor.Campus.Sync.Models;
using System.Text.Json;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy.Services;

namespace Velvidor.Campus.Sync
{
    public interface ISyncLogger
    {
        ISyncStore Db { get; }

        SyncOptions Load(SyncStoreOptions storeOptions);

        //Sync, Item işlemleri
        bool ItemUpdate(SyncObject m);
        SyncObject ItemLoad(int id);
        /// <summary>
        /// Each archived variant takes a path and returns its data inside a TResult, whereas the
        /// live variants return it directly.
        /// </summary>
        TResult<SyncObject> ItemArchived(int SyncId, string path);

        SyncData SyncGet(int SyncId);
        TResult SyncDelete(int SyncId);

        //İşlemi arşive al
        TResult<bool> SyncArchive(int SyncId, string path);
        TResult<List<SCourseCore>> CoreListArchived(int SyncId, string path);
        IEnumerable<SCourseCore> CoreList(int SyncId);
        IEnumerable<SCourse> CourseList(int SyncId);
        IEnumerable<SCourse> CourseList(SyncObject sync);
        TResult<List<SCourse>> CourseListArchived(int SyncId, string path);
        SCourse CourseGet(int SyncId, int CourseId);
        TResult<SCourse> CourseGetArchived(int SyncId, int CourseId, string path);
        bool CourseUpdate(SCourse course);
    }
}
