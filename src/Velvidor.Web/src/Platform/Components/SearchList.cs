/*
 * View component that renders its default view with the search service's list, run synchronously
 * and wrapped in a completed task.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Services.Search;

namespace Velvidor.Platform.Components;

public class SearchList : ViewComponent
{
    ISearchService Service;

    public SearchList(ISearchService service)
    {
        Service = service;
    }

    public async Task<IViewComponentResult> InvokeAsync()
        => await Task.FromResult(View(Service.List()));
}
