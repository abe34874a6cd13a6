/*
 * Fills a menu model's items from the menu service only once, keeps the items the model's filter
 * accepts, lets the model rewrite each URL and adjust each item, then renders the model.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Services.Menu;

namespace Velvidor.Platform.Components;

public class SubMenu : ViewComponent
{
    IMenuService Service;

    public SubMenu(IMenuService service)
    {
        Service = service;
    }

    public async Task<IViewComponentResult> InvokeAsync(IMenuBase model)
    {
        // The Loaded flag makes repeat calls with the same model skip the lookup and render the
        // items that are already set.
        if (model.Loaded == false)
        {
            model.Loaded = true;
            var items = Service.SubMenu(model.SubMenuId).ToList();
            model.MenuItems = items.Where(t => model.Filter(t)).ToList();
            foreach (var item in model.MenuItems)
            {
                item.Url = model.UrlFormat(item.Url);
                model.Apply(item);
            }
        }
        return await Task.FromResult(View(model));
    }
}
