/*
 * A module that exposes the tasks hub. Before services are built, it adds "tasks" to the JWT hub
 * list; it then maps the hub at /tasks with authorization required.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor;

[DependsOn(typeof(ToltekAspNetCoreSignalR))]
[DependsOn(typeof(ToltekTasking))]
public class ToltekAspNetCoreTasking : ToltekModule
{
    public override string Name => "Toltek.AspNetCore.Tasking";

    public ToltekAspNetCoreTasking()
    {

    }

    public override void PreServices(ServiceContext context)
    {
        context.Services.PreConfigure<AspNetCore.SignalR.JwtHubsOptions>(o =>
        {
            o.Hubs.Add("tasks");
        });
    }

    public override void Services(ServiceContext context)
    {
        Configure<Microsoft.AspNetCore.Routing.ToltekEndpointRouterOptions>(options =>
        {
            // The hub is not mapped here but through an action stored in the router's endpoint
            // configure actions.
            options.EndpointConfigureActions.Add(endpointContext =>
            {
                endpointContext.Endpoints.MapHub<Tasking.TasksHub>("/tasks").RequireAuthorization();
            });
        });
    }
}
