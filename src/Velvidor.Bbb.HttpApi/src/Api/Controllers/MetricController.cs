/*
 * Exposes server metric endpoints. Each one forwards straight to the lazily resolved
 * IServerMetricService and returns its result unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.Api.Controllers;

[ApiController]
[Route("[controller]/[action]")]
public class MetricController : BaseController<MetricController>
{
    public virtual IServerMetricService Service => this.ServiceProvider.LazyGetRequiredService<IServerMetricService>();

    
    public MetricController(ILazyServiceProvider serviceProvider) 
        : base(serviceProvider)
    {
       

    }




    [HttpGet]
    public async Task<SearchResult<ServerMetric>> Today()
    {
        return await this.Service.TodayAsync();
    }


    [HttpGet]
    public async Task<SearchResult<ServerMetric>> Day(DateTime day)
    {
        // Model binding fills day from the request, and it is passed on as is.
        return await this.Service.DayAsync(day);
    }

    [HttpGet]
    public async Task<DataResult<ServerMetric>> Current()
    {
        return await this.Service.CurrentAsync();
    }

    [HttpGet]
    public async Task<TResult> Clean()
    {
        // The service's TResult is returned directly, with no wrapping.
        return await this.Service.CleanAsync();
    }
}
