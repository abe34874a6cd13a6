/*
 * Groups the database, settings, mapper, path service, hosting environment and metrics into one
 * object. Each is set once by the constructor and exposed as a readonly field, so a consumer can
 * take this single dependency instead of six.
 */
using System;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api
{
    public class BaseServices
    {
        public readonly IWebHostEnvironment Environment;
        public readonly PathService PathService;
        public readonly ApiSettings Settings;
        public readonly BbbDatabase Db;
        public readonly IMapper Mapper;
        public readonly App.Metrics.IMetrics Metrics;

        public BaseServices(BbbDatabase db, ApiSettings settings, IMapper mapper, PathService pathService, IWebHostEnvironment environment, App.Metrics.IMetrics metrics)
        {
            Mapper = mapper;
            Db = db;
            Settings = settings;
            PathService = pathService;
            Environment = environment;
            Metrics = metrics;
        }
    }
}
