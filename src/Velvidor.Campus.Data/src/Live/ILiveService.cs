/*
 * Tenant service contract for audits: a paged table, loading and updating one audit, finding the
 * next id, a batch action and an export query. Each method also takes the caller's IUserFilter.
 * AuditNext returns null when it has no id to give.
 */
using Velvidor;
using Velvidor.Live.Models;
using Velvidor.Live.ViewModels;

namespace Velvidor.Live
{
    public interface ILiveService : ITenantService
    {
        TableResult<AuditView> AuditTable(AuditIndex model, IUserFilter user);
        AuditEdit AuditEdit(int id, IUserFilter user);
        TResult AuditUpdate(AuditEdit model, IUserFilter user);
        int? AuditNext(AuditEdit audit, IUserFilter user);
        int AuditBatch(AuditIndex model, IUserFilter user);
        IQueryable<AuditExport> AuditExport(AuditIndex model, IUserFilter user);
    }
}
