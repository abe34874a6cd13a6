namespace Velvidor.Extensions.Localization
{
    /// <summary>Localized texts by prefix, and the keys asked for that had none.</summary>
    public interface IResourceService
    {
        void Addkey(string prefix, string key);
        void Addkey(string context, string location, string prefix, string key);
        Dictionary<string, string> Resources(string prefix);
    }
}
