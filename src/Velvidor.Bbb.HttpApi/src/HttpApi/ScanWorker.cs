/*
 * A background worker that performs one scan pass per run. It supplies BaseWorker with a name and
 * an interval taken from ScanInterval in the options. Each pass opens a new DI scope, resolves
 * IScanService inside it and awaits StartAsync. The pass logs its start and end.
 */
using System;
using System.Threading.Tasks;
using Velvidor.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Web;
using Velvidor;

namespace Velvidor.Bbb.HttpApi
{
    public class ScanWorker : BaseWorker<ScanWorker>
    {
        protected IOptions<VelvidorBbbOptions> Options => ServiceProvider.LazyGetService<IOptions<VelvidorBbbOptions>>();

        protected IServiceScopeFactory ServiceFactory => ServiceProvider.LazyGetService<IServiceScopeFactory>();
        /// <summary>
        /// Read through Options on each access rather than stored in a field.
        /// </summary>
        public override int Interval => Options.Value.ScanInterval;

        public override string Name => "bbb.scan.worker";

        public ScanWorker(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        public override async Task RunAsync()
        {
            try
            {
                // A new scope per run gives the scan service and its dependencies the lifetime of
                // one pass. They are disposed when the using block ends.
                using (var scope = ServiceFactory.CreateScope())
                {
                    var service = scope.ServiceProvider.GetRequiredService<IScanService>(); ;
                    Logger.LogWarning($"{Name}.running: {DateTimeOffset.Now} - Interval : {Options.Value.ScanInterval} ");

                    // The inner catch logs a scan failure, so the end-of-run line is still
                    // written. The outer catch covers failures in creating the scope and resolving
                    // the service. Neither rethrows, so RunAsync itself never throws.
                    try
                    {
                        await service.StartAsync();
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, Name + ".runasync.error");
                    }

                    Logger.LogInformation($"{Name}.running.end: {DateTimeOffset.Now}");
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc, Name + ".runasync.error");
            }
        }

    }
}
