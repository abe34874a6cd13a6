/*
 * Serves server metrics over HTTP. Each action passes its call to IMetricService, resolved through
 * the lazy service provider, and returns the service's result as it is. Today, Day and Current
 * read metrics, and Clean runs the service's CleanAsync.
 */
using System;
using System.Threading.Tasks;
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.StaticFiles;
using System.Text.Json;

namespace Velvidor.Bbb.HttpApi.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class MetricController : BaseController<MetricController>
    {
        public virtual IMetricService Service => ServiceProvider.LazyGetRequiredService<IMetricService>();

        public MetricController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {

        }


        [HttpGet]
        public async Task<SearchResult<ServerMetricView>> Today()
        {
            return await Service.TodayAsync();
        }

        /// <summary>
        /// Day is bound from the query string. When it is absent, the non-nullable DateTime binds
        /// to its default value.
        /// </summary>
        [HttpGet]
        public async Task<SearchResult<ServerMetricView>> Day(DateTime day)
        {
            return await Service.DayAsync(day);
        }

        [HttpGet]
        public async Task<DataResult<ServerMetricView>> Current()
        {
            return await Service.CurrentAsync();
        }
        [HttpGet]
        public async Task<TResult> Clean()
        {
            return await Service.CleanAsync();
        }

    }
}
