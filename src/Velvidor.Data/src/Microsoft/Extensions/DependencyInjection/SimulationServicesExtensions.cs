/*
 * Registers SimulateService as the scoped ISimulateService, so each scope gets its own instance.
 */
using Velvidor.Services.Simulation;

namespace Microsoft.Extensions.DependencyInjection;

public static class SimulationServicesExtensions
{
    public static void AddSimulation(this IServiceCollection services)
    {
        services.AddScoped<ISimulateService, SimulateService>();
    }
}
