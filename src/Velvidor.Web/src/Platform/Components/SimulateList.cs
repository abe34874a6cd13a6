/*
 * View component that renders its default view with whatever the simulation service's List call
 * returns, run synchronously.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Services.Simulation;

namespace Velvidor.Platform.Components;

public class SimulateList : ViewComponent
{
    public readonly ISimulateService Service;

    public SimulateList(ISimulateService service)
    {
        Service = service;
    }

    public async Task<IViewComponentResult> InvokeAsync()
        => await Task.FromResult(View(Service.List()));
}
