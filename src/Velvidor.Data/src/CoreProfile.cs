/*
 * Registers AutoMapper mappings for core entities and gathers the application's profiles into one
 * list, built anew on each read of Profiles.
 */
using AutoMapper;
using System.Collections.Generic;
using Velvidor.Services.Announces;

namespace Velvidor.Data
{
    /// <summary>
    /// Core Profile Implementation
    /// </summary>
    public class CoreProfile : Profile
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CoreProfile()
        {
            // Maps Language to LanguageModel by AutoMapper's member-name matching.
            CreateMap<Language, LanguageModel>();
        }

        /// <summary>
        /// Application Profiles
        /// </summary>
        public static List<Profile> Profiles => new List<Profile>
        {
            new CoreProfile(),
            new MenuProfiles(),
            new AnnouncesProfiles(),
        };
    }
}
