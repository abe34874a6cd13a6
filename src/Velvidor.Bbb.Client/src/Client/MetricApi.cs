/*
 * Refit client for server metrics: today's list, a given day's list, the current reading, or a
 * clean request.
 */
namespace Velvidor.Bbb.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Refit;

    public interface MetricApi
    {
       

        [Get("/velvidor/metric/today")]
        Task<ApiData<List<ServerMetric>>> Today();

        /// <summary>
        /// Refit's parameter formatter turns the day value into query text.
        /// </summary>
        [Get("/velvidor/metric/day?day={day}")]
        Task<ApiData<List<ServerMetric>>> Day(DateTime day);

        [Get("/velvidor/metric/current")]
        Task<ApiData<ServerMetric>> Current();

        [Get("/velvidor/metric/clean")]
        Task<ApiResponse> Clean();
    }
}
