using Microsoft.AspNetCore.Mvc;
using Velvidor.DependencyInjection;

namespace Velvidor.AspNetCore.Controllers;

/// <summary>Base of the API controllers: dependencies are resolved lazily per request.</summary>
public abstract class VelvidorControllerBase(ILazyServiceProvider serviceProvider) : ControllerBase
{
    public ILazyServiceProvider ServiceProvider { get; } = serviceProvider;
}
