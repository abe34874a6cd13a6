/*
 * Builds the menu from bound configuration by flattening every category's items into one list,
 * fetched through the cache under the "AppMenu" key.
 */
using Microsoft.Extensions.Options;
using Velvidor.Caching;

namespace Velvidor.Services.Menu;

public class JsonMenuService : IMenuService
{
    ICacheService App;
    MenuConfiguration Configuration;
    public JsonMenuService(ICacheService app, IOptions<MenuConfiguration> options)
    {
        this.App = app;
        Configuration = options.Value;
    }
    public List<MenuItem> Menu()
    => App.TryGet<List<MenuItem>>("AppMenu", () => Configuration.Categories.SelectMany(c => c.Items).ToList());

    /// <summary>
    /// SubMenuId is not read; each call returns a new empty list.
    /// </summary>
    public IEnumerable<SMenuItemView> SubMenu(int SubMenuId)
    {
        return new List<SMenuItemView>();
    }
}
