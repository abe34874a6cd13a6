using Microsoft.Extensions.Localization;

namespace Velvidor.Extensions.Localization
{
    /// <summary>
    /// Texts of one resource prefix from the resource service, loaded on first use; a name with no
    /// text is reported to the service (Addkey) and shown as it is.
    /// </summary>
    public class TStringLocalizer : IStringLocalizer
    {
        private readonly IResourceService Repo;
        private readonly string Context;
        private readonly string Location;
        private readonly string Prefix;
        private Dictionary<string, string> resources;

        public TStringLocalizer(IResourceService repo) : this(repo, "Shared", null, "shared") { }
        public TStringLocalizer(IResourceService repo, string context, string location, string prefix)
        {
            Repo = repo;
            Context = context;
            Location = location;
            Prefix = prefix;
        }

        private Dictionary<string, string> Resources => resources ??= Repo.Resources(Prefix) ?? new Dictionary<string, string>();

        public LocalizedString this[string name]
        {
            get
            {
                if (Resources.TryGetValue(name, out var value))
                    return new LocalizedString(name, value, false, Prefix);
                Repo.Addkey(Context, Location, Prefix, name);
                return new LocalizedString(name, name, true, Prefix);
            }
        }

        public LocalizedString this[string name, params object[] arguments]
        {
            get
            {
                var text = this[name];
                return new LocalizedString(name, string.Format(text.Value, arguments), text.ResourceNotFound, Prefix);
            }
        }

        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
            => Resources.Select(r => new LocalizedString(r.Key, r.Value, false, Prefix));
    }

    /// <summary>The "Localization" settings: how localizers are keyed, the resources path and the cultures.</summary>
    public class TLocalizationOptions
    {
        /// <summary>One shared localizer for every type.</summary>
        public bool UseOnlyPropertyNames { get; set; }
        /// <summary>Localizers keyed by a type's full name instead of its name.</summary>
        public bool UseTypeFullNames { get; set; }
        public string ResourcesPath { get; set; } = "Resources";
        public string DefaultCulture { get; set; } = "tr-TR";
        public List<string> SupportedCultures { get; set; } = new() { "tr-TR" };
    }
}
