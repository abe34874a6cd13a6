namespace Velvidor.Campus.Sync;

public partial class SyncClient
{
    /// <summary>ISyncHelper has no organization list, so this reports the function as unsupported (as GaldarelClient does).</summary>
    public virtual Task OrganizationAsync(OrgIR result)
    {
        result.Items = new List<OrgIV>();
        result.Loaded = false;
        result.ImportMessage = "İşlev desteklenmiyor";
        return Task.CompletedTask;
    }
}
