/*
 * Runs a recurring job as a hosted background service whose schedule comes from a database row.
 * The constructor builds its own LiveDb context from the "TLive" connection string. ExecuteAsync
 * loads the Service row whose ServiceId equals Name, waits its start Delay, then repeats RunAsync
 * and WaitAsync until the stopping token is cancelled. While the row is disabled, it only logs and
 * checks again every six seconds. Subclasses supply Name, JobId and RunAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;

namespace Velvidor.Live.Manage
{
    public abstract class BaseService<TService> : BackgroundService
    {
        public readonly IConfiguration Configuration;
        public readonly LiveDb ADb;
        public readonly LiveDbProcedures Procedures;
        public readonly IMapper Mapper;
        protected readonly ILogger Logger;
        /// <summary>
        /// Set once by LoadService. ExecuteAsync enters its loop only when it is non-null, and
        /// WaitAsync relies on that.
        /// </summary>
        protected Service Model;
        public abstract string Name { get; }
        public abstract string JobId { get; }

        /// <summary>
        /// StopAsync uses this task and _cts to end the loop started in StartAsync. A null task
        /// means StartAsync never ran.
        /// </summary>
        protected Task _executingTask;
        protected CancellationTokenSource _cts;

        public BaseService(IConfiguration configuration, IMapper mapper, ILogger<TService> logger)
        {
            Configuration = configuration;
            Mapper = mapper;
            Logger = logger;
            var op = new DbContextOptionsBuilder<LiveDb>();
            op.UseSqlServer(Configuration.GetConnectionString("TLive"));
            ADb = new LiveDb(op.Options);
            Procedures = new LiveDbProcedures(ADb);
        }

        public async Task LoadService()
        {
            Service? m = await ADb.Service.FirstOrDefaultAsync(t => t.ServiceId == this.Name);
            this.Model = m;
        }

        public override Task StartAsync(CancellationToken cancellationToken)
        {
            Logger.LogDebug(1011, JobId + ".starting");
            _cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _executingTask = ExecuteAsync(_cts.Token);
            // The execution task is returned only if it already finished synchronously, so host
            // startup does not wait on the endless loop.
            var ret = _executingTask.IsCompleted ? _executingTask : Task.CompletedTask;
            Logger.LogInformation(1000, JobId + ".started");
            return ret;
        }

        public override Task StopAsync(CancellationToken cancellationToken)
        {
            Logger.LogDebug(1012, JobId + ".stopping");
            if (this._executingTask == null)
                return Task.CompletedTask;
            _cts.Cancel();
            _ = Task.WhenAny(_executingTask, Task.Delay(-1, cancellationToken)).ConfigureAwait(true);
            cancellationToken.ThrowIfCancellationRequested();
            Logger.LogWarning(1001, JobId + ".stopped");
            return Task.CompletedTask;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            await LoadService();
            if (Model is not null)
            {
                if (Model.Delay > 0)
                    await Task.Delay(Model.Delay, stoppingToken);
                while (!stoppingToken.IsCancellationRequested)
                {
                    // Enable is read from the Model loaded once before the loop, which is never
                    // reloaded here.
                    if (Model.Enable.Value)
                    {
                        Logger.LogDebug(2001, JobId + ".executing");
                        await RunAsync();
                        await WaitAsync(stoppingToken);
                    }
                    else
                    {
                        Logger.LogInformation(2000, JobId + ".disable");
                        await Task.Delay(6000);
                    }
                }
            }
            else
            {
                Logger.LogWarning(2005, JobId + ".modelnotfound");
            }
        }

        public abstract Task RunAsync();

        public virtual async Task WaitAsync(CancellationToken stoppingToken)
        {
            // Interval is in seconds: 30 becomes a 30000 ms pause.
            await Task.Delay(Model.Interval * 1000);
        }
    }
}
