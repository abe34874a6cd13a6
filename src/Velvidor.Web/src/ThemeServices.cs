using Microsoft.Extensions.DependencyInjection;

namespace Velvidor
{
    /// <summary>Tenant theme settings (company setting group "Theme") that the layouts inject as ITenancyOptions&lt;ThemeOptions&gt;.</summary>
    public class ThemeOptions : TenancyOption
    {
        public override string Name => "Theme";
        public override bool IsClientBase => false;
    }

    public static class ThemeServicesExtensions
    {
        /// <summary>Registers the tenant theme options.</summary>
        public static IServiceCollection AddThemeServices(this IServiceCollection services)
            => services.AddScoped<ITenancyOptions<ThemeOptions>, TenancyOptions<ThemeOptions>>();
    }
}
