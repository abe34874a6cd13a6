/*
 * Registers SearchService as the scoped ISearchService, one instance per dependency-injection
 * scope.
 */
using Velvidor.Services.Search;

namespace Microsoft.Extensions.DependencyInjection;

public static class SearchServicesExtensions
{
    public static void AddSearch(this IServiceCollection services)
    {
        services.AddScoped<ISearchService, SearchService>();
    }
}
