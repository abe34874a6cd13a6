/*
 * Registers AutoMapper as two singletons: one configuration built from every profile type
 * collected in `VelvidorAutoMapperOptions`, and one `IMapper` over it. Modules call `AddProfile`
 * while services are set up. The configuration is built the first time it is resolved, so profiles
 * added after that are never seen. Validation runs only for the profiles flagged for it.
 */
using AutoMapper;
using Microsoft.Extensions.Options;

namespace Velvidor.AutoMapper;

/// <summary>Builds the one <see cref="IMapper"/> of the program from the profiles the modules add.</summary>
public class VelvidorAutoMapper : VelvidorModule
{
    public override string Name => "Velvidor.AutoMapper";

    public override void Services(ServiceContext context)
    {
        // The factory runs once, on first resolution; if a validated profile has unmatched
        // members, that resolution throws and so does any later `IMapper` resolution that depends
        // on it.
        context.Services.AddSingleton<IConfigurationProvider>(sp =>
        {
            var options = sp.GetRequiredService<IOptions<VelvidorAutoMapperOptions>>().Value;
            // Each profile is created through its parameterless constructor, which the `new()`
            // constraint on `AddProfile` guarantees.
            var profiles = options.Profiles.Select(p => (Profile: (Profile)Activator.CreateInstance(p.Type), p.Validate)).ToList();
            var configuration = new MapperConfiguration(mc => mc.AddProfiles(profiles.Select(p => p.Profile)));
            // Checks are scoped by profile name, so one profile with validate off can hold loose
            // maps without failing the others.
            foreach (var profile in profiles.Where(p => p.Validate))
            {
                ((global::AutoMapper.Internal.IGlobalConfiguration)configuration).AssertConfigurationIsValid(profile.Profile.ProfileName);
            }
            return configuration;
        });
        // Passing `sp.GetService` lets AutoMapper obtain resolvers and converters from the
        // container that built this singleton.
        context.Services.AddSingleton<IMapper>(sp => new Mapper(sp.GetRequiredService<IConfigurationProvider>(), sp.GetService));
    }
}

public class VelvidorAutoMapperOptions
{
    public List<(Type Type, bool Validate)> Profiles { get; } = new();

    /// <summary>Adds a profile; with <paramref name="validate"/> its maps must leave no member unmatched.</summary>
    public void AddProfile<TProfile>(bool validate = true) where TProfile : Profile, new()
    {
        // Duplicates are dropped and the first flag stays. For example, `AddProfile<P>(false)`
        // followed by `AddProfile<P>()` leaves `P` unvalidated.
        if (!Profiles.Any(p => p.Type == typeof(TProfile)))
        {
            Profiles.Add((typeof(TProfile), validate));
        }
    }
}
