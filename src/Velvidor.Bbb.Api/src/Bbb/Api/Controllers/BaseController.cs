/*
 * Base class for the API's controllers: it keeps the shared BaseServices bundle and a logger whose
 * category is the derived controller type, and exposes the bundle's settings, database, mapper,
 * path service, environment and metrics as protected shortcuts.
 */
using System;
using System.Linq;
using App.Metrics;
using App.Metrics.Counter;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MongoDB.Driver;
using Velvidor.Bbb.Entity;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb.Api.Controllers
{
    [ApiController]
    public abstract class BaseController<TController> : ControllerBase where TController : ControllerBase
    {
        protected readonly Microsoft.Extensions.Logging.ILogger Logger;
        protected readonly BaseServices Services;
        /// <summary>
        /// Each shortcut reads through Services on every access rather than caching a copy.
        /// </summary>
        protected ApiSettings Settings => Services.Settings;
        protected BbbDatabase Db => Services.Db;
        protected IMapper Mapper => Services.Mapper;
        protected PathService PathService => Services.PathService;
        protected IWebHostEnvironment Environment => Services.Environment;
        protected IMetrics Metrics => Services.Metrics;
        public BaseController(BaseServices services, Microsoft.Extensions.Logging.ILogger<TController> logger)
        {
            Services = services;
            Logger = logger;
        }

        /// <summary>
        /// Relies on a map configured from the query's element type to M.
        /// </summary>
        public IQueryable<M> ProjectTo<M>(IQueryable query)
        {
            return Mapper.ProjectTo<M>(query);
        }
        public string ServerId => Settings.ServerId;
        public string ServerName => Settings.ServerName;

        /// <summary>
        /// NonAction keeps these public helpers from being routed as endpoints.
        /// </summary>
        [NonAction]
        public void Counter(CounterOptions counter)
        {
            Metrics.Measure.Counter.Increment(counter);
        }
        [NonAction]
        public void Event(string ev)
        {
        }
    }
}
