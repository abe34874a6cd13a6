/*
 * Serilog enricher that stamps each log event with tenant, client and user properties read from
 * the current tenant, client and user services. Those services come from whichever constructor is
 * used. A null service is skipped, so its properties are not added; with the parameterless
 * constructor nothing is added.
 */
using Microsoft.Extensions.DependencyInjection;
using Serilog.Core;
using Serilog.Events;
using System;
using Velvidor.DependencyInjection;
using Velvidor.Security;
using Velvidor.Tenancy;

namespace Velvidor.OpenTelemetry
{
    public class VelvidorEnricher : ILogEventEnricher
    {
        /// <summary>
        /// Captured once at construction; the same instances serve every event this enricher
        /// handles.
        /// </summary>
        private ICurrentTenant CurrentTenant;
        private ICurrentClient CurrentClient;
        private ICurrentUser CurrentUser;
        public VelvidorEnricher()
        {

        }

        public VelvidorEnricher(ILazyServiceProvider serviceProvider)
        {
            CurrentTenant = serviceProvider.LazyGetService<ICurrentTenant>();
            CurrentClient = serviceProvider.LazyGetService<ICurrentClient>();
            CurrentUser = serviceProvider.LazyGetService<ICurrentUser>();
        }

        public VelvidorEnricher(IServiceProvider serviceProvider)
        {
            // GetService returns null for unregistered services, and Enrich then skips them.
            CurrentTenant = serviceProvider.GetService<ICurrentTenant>();
            CurrentClient = serviceProvider.GetService<ICurrentClient>();
            CurrentUser = serviceProvider.GetService<ICurrentUser>();
        }

        public VelvidorEnricher(ICurrentTenant currentTenant, ICurrentClient currentClient, ICurrentUser currentUser)
        {
            CurrentTenant = currentTenant;
            CurrentClient = currentClient;
            CurrentUser = currentUser;
        }


        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            if (CurrentTenant != null)
            {
                // AddOrUpdateProperty replaces a TenantId already set by the log call or an
                // earlier enricher, rather than keeping both.
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("TenantId", CurrentTenant.Id));
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("TenantName", CurrentTenant.Name));
            }

            if (CurrentClient != null)
            {
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("ClientId", CurrentClient.Id));
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("ClientName", CurrentClient.Name));
            }

            if (CurrentUser != null)
            {
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("UserName", CurrentUser?.UserName));
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("UserId", CurrentUser?.Id));
            }
        }
    }
}
