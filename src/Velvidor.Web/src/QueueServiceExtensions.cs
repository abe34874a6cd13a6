using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace Velvidor;

/// <summary>The message queue (CAP) of peer-training subscriptions.</summary>
public static class QueueServiceExtensions
{
    /// <summary>Adds CAP with the "Cap" settings when they are given (its storage and transport come with them); nothing in this code publishes or subscribes yet.</summary>
    public static IServiceCollection AddQueueService(this IServiceCollection services, IConfiguration configuration)
    {
        var section = configuration.GetSection("Cap");
        if (section.Exists()) services.AddCap(o => section.Bind(o));
        return services;
    }
}
