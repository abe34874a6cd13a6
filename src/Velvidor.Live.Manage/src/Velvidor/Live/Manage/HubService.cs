/*
 * Adds SignalR notifications to the background job base through an injected hub context. Progress
 * broadcasts a percentage to all clients, and Tick sends a countdown to the group named after the
 * service. The overridden WaitAsync drives that countdown during the pause between runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.Live.Hubs;

namespace Velvidor.Live.Manage
{
    public abstract class HubService<TService, THub> : BaseService<TService>, IHubService
        where THub : Hub
    {
        protected readonly IHubContext<THub> Hub;

        public HubService(IConfiguration configuration, IMapper mapper, ILogger<TService> logger, IHubContext<THub> hub)
            : base(configuration, mapper, logger)
        {
            Hub = hub;
        }

        public async Task Progress(int p)
        {
            await Hub.Clients.All.SendAsync("Progress", Name, p);
        }

        public async Task Tick(int t)
        {
            await Hub.Clients.Group(Name).SendAsync("Tick", Name, t);
        }

        public override async Task WaitAsync(CancellationToken stoppingToken)
        {
            // For Interval 3, this sends ticks 3, 2 and 1, one second apart. After cancellation,
            // the remaining iterations send nothing.
            for (var i = 0; i < Model.Interval; i++)
            {
                if (!stoppingToken.IsCancellationRequested)
                {
                    await Tick(Model.Interval - i);
                    await Task.Delay(1000, stoppingToken);
                }
                else
                {
                    await Task.CompletedTask;
                }
            }
        }

        public abstract Task Updated();
    }
}
