/*
 * Builds and caches string localizers over an IResourceService, keyed by a name chosen from the
 * options or from the caller's arguments. Both Create overloads share one concurrent cache, so a
 * repeated key returns the same localizer instance. The type overload picks its key from
 * UseOnlyPropertyNames, then UseTypeFullNames, then the type's short name. The string overload
 * lowercases the key and picks a "Controller" or "View" folder, and an equal key from either
 * overload hits the same entry.
 */
using System;
using System.Collections.Concurrent;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;


namespace Velvidor.Extensions.Localization
{
    public class TStringLocalizerFactory : IStringLocalizerFactory
    {
        private readonly IResourceService Repo;
        private readonly IOptions<TLocalizationOptions> Options;
        private const string Shared = "Shared";
        /// <summary>
        /// Shared by both Create overloads; GetOrAdd keeps the first localizer stored under a key,
        /// so if two threads both pass the Contains check, they still get one instance and the
        /// extra one is dropped.
        /// </summary>
        private readonly ConcurrentDictionary<string, IStringLocalizer> Localizers = new ConcurrentDictionary<string, IStringLocalizer>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Dependecy injection will resolve them.</param>
        /// <param name="localizationOptions">Indicates if the localization is based on Type Full Name or Type Name</param>
        /// <exception cref="ArgumentNullException"></exception>
        public TStringLocalizerFactory(IResourceService context, IOptions<TLocalizationOptions> localizationOptions)
        {
            if (context == null)
            {
                throw new ArgumentNullException("IResourceService");
            }
            if (localizationOptions == null)
            {
                throw new ArgumentNullException("localizationOptions");
            }
            this.Options = localizationOptions;
            this.Repo = context;
        }

        /// <summary>
        /// Creates a localizer based on the resourceSource type.
        /// </summary>
        /// <param name="resourceSource"></param>
        /// <returns></returns>
        public IStringLocalizer Create(Type resourceSource)
        {

            TStringLocalizer Localizer;

            //Method starts from here.

            if (this.Options.Value.UseOnlyPropertyNames)
            {
                // With this option every type maps to the single "Shared" entry, so resourceSource
                // is never read.
                if (this.Localizers.Keys.Contains(Shared))
                {
                    return this.Localizers[Shared];
                }
                else
                {
                    // Built with folder "Shared", no location and the name "shared".
                    Localizer = new TStringLocalizer(this.Repo, Shared, null, Shared.ToLower());
                    return this.Localizers.GetOrAdd(Shared, Localizer);
                }
            }


            // Checked only when UseOnlyPropertyNames is false; for a type Foo.Bar.HomeController
            // the key here is "Foo.Bar.HomeController", versus "HomeController" in the fallback
            // below.
            if (this.Options.Value.UseTypeFullNames == true)
            {
                if (this.Localizers.Keys.Contains(resourceSource.FullName))
                {
                    return this.Localizers[resourceSource.FullName];
                }
                else
                {
                    Localizer = new TStringLocalizer(this.Repo, "Controller", null, resourceSource.FullName);
                    return this.Localizers.GetOrAdd(resourceSource.FullName, Localizer);
                }
            }

            // Fallback keys by the short type name, with its case kept, unlike the string
            // overload.
            if (this.Localizers.Keys.Contains(resourceSource.Name))
            {
                return this.Localizers[resourceSource.Name];
            }
            else
            {
                Localizer = new TStringLocalizer(this.Repo, "Controller", null, resourceSource.Name);
                return this.Localizers.GetOrAdd(resourceSource.Name, Localizer);
            }
        }

        /// <summary>
        /// Creates a localizer based on a "location" name and a "key".
        /// </summary>
        /// <param name="key"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public IStringLocalizer Create(string key, string location)
        {
            // Lowercasing makes "Home" and "home" share one cache entry; a null key throws here.
            key = key.ToLower();
            string ResourceFolder = "View";

            // Only the exact location "Controller" clears the location and switches the folder;
            // any other value, including null, is replaced by the key, e.g. Create("Index",
            // "Views") gives folder "View", location "index" and name "index".
            if (location == "Controller")
            {
                location = null;
                ResourceFolder = "Controller";
            }
            else
            {
                location = key;
            }

            if (this.Localizers.Keys.Contains(key))
            {
                return this.Localizers[key];
            }
            else
            {
                TStringLocalizer Localizer = new TStringLocalizer(this.Repo, ResourceFolder, location, key);
                return this.Localizers.GetOrAdd(key, Localizer);
            }
        }
    }
}
