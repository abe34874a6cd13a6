/*
 * Serves a tenant's navigation data: categories with their clients, the flat list of clients, one
 * client's menu items, and the enabled items of a submenu. Categories, clients and menus are read
 * from IMenuContext without change tracking. They are fetched through Services.Cache.TryGet under
 * keys built from CompanyId and Options.ClientName, each with a seven-day lifetime. Each Current
 * flag is worked out at load time by comparing a row's name with Options.ClientName. Submenu items
 * skip the cache and are queried on every call.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Velvidor.Data;
using Microsoft.EntityFrameworkCore;
using Velvidor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvidor.Services.Menu;

public class MenuService : TenantService<MenuService>, IMenuService
{

    /// <summary>
    /// Data context behind every query in this class.
    /// </summary>
    public readonly IMenuContext Db;
    /// <summary>
    /// Read once in the constructor; its ClientName feeds the cache keys and Current flags, and its
    /// Id picks the client whose menu is loaded.
    /// </summary>
    private readonly MenuOptions Options;

    public MenuService(TenantServices<MenuService> services, IMenuContext db,
                          ITenancyOptions<MenuOptions> options) : base(services) 
    {
        Db = db;
        Options = options.Value;
    }

    public IEnumerable<CategoryItem> Categories()
    {
        // The key holds the client name because each CategoryItem.Current and nested
        // ClientItem.Current depend on it. The empty second argument goes to the TryGet call, and
        // LoadCategories never reads its parameter.
        return Services.Cache.TryGet<List<CategoryItem>>($"{CompanyId}_{Options.ClientName}_categories", "", LoadCategories,TimeSpan.FromDays(7));
    }

    public IEnumerable<ClientItem> Clients()
    {
        // The key holds the company id and the client name, since each item's Current flag depends
        // on the client name.
        return Services.Cache.TryGet<List<ClientItem>>($"{CompanyId}_{Options.ClientName}_clients", "", LoadClients, TimeSpan.FromDays(7));
    }

    public  List<Velvidor.MenuItem> Menu()
    {
        // Converts each row's ClientId to text and compares it with the given string. For example,
        // the argument "42" matches rows whose ClientId is 42.
        Func<string, List<Velvidor.MenuItem>> func = (clientid) => {
             return Db.Menu
                   .AsNoTracking()
                   .Where(m => m.ClientId.ToString() == clientid)
                   .ProjectTo<Velvidor.MenuItem>(Mapper.ConfigurationProvider)
                   .ToList();
        };

        // Options.Id as text is the second argument, which func expects as the client id to filter
        // on.
        return Services.Cache.TryGet<List<MenuItem>>($"{CompanyId}_{Options.ClientName}_menu",Options.Id.ToString(), func,TimeSpan.FromDays(7));
    }

    public IEnumerable<SMenuItemView> SubMenu(int SubMenuId)
    {

        // Returns only rows of the given SubMenuId whose Enable is true. The result is made into a
        // list before it leaves, so the query runs here.
        return Db.SubMenuItem.Where(i => i.SubMenuId == SubMenuId && i.Enable.Value).ProjectTo<SMenuItemView>(Mapper.ConfigurationProvider).ToList();
    }

    #region Private Methods

    //This function returns a list of the menu categories of the client 
    private List<CategoryItem> LoadCategories(string p)
    {

            // Keeps categories that are both shown and enabled. Each category gets a list of its
            // enabled clients, and a client with a null IconStack or Color takes the category's
            // value.
            var categories = Db.ClientCategory
                                .AsNoTracking()
                                .Where(t => t.Show && t.Enable)
                                .Select(t => new CategoryItem
                                {
                                    Title = t.Name,
                                    Order = t.Order,
                                    CategoryId = t.CategoryId,
                                    Enable = t.Enable,
                                    Current = (t.Name == Options.ClientName),
                                    Roles = t.Roles,
                                    Name = t.Name,
                                    IconStack = t.IconStack,
                                    Color = t.Color,
                                    Clients = t.Client
                                            .Where(c => t.Show && c.Enable.Value)
                                            .Select(c => new ClientItem
                                            {
                                                ClientId = c.Id,
                                                CategoryId = c.CategoryId,
                                                Enable = c.Enable.Value,
                                                Roles = c.Roles,
                                                Name = c.ClientName,
                                                Title = c.Title,
                                                Icon = c.Icon,
                                                IconStack = c.IconStack ?? c.Category.IconStack,
                                                Color = c.Color ?? c.Category.Color,
                                                Order = c.Order,
                                                Url = c.Url,
                                                Show = c.Show.Value,
                                                Active = c.Active.Value,
                                                Current = (c.ClientName == Options.ClientName)
                                            }).ToList()
                                }).ToList();

            return categories;
    
      }

    private List<ClientItem> LoadClients(string p)
    {
        // Unlike the nested clients built in LoadCategories, these items also carry ClientKey.
        // When a client's Color is null and its category's Color is "blue", the item's Color
        // becomes "blue".
        var clients = Db.Client.AsNoTracking()
            .Where(c => c.Enable.Value)
            .Select(c => new ClientItem
            {
                ClientId = c.Id,
                ClientKey = c.ClientId,
                CategoryId = c.CategoryId,
                Enable = c.Enable.Value,
                Roles = c.Roles,
                Name = c.ClientName,
                Title = c.Title,
                IconStack = c.IconStack ?? c.Category.IconStack,
                Color = c.Color ?? c.Category.Color,
                Current = (c.ClientName == Options.ClientName),
                Active = c.Active.Value,
                Order = c.Order,
                Url = c.Url,
                Icon = c.Icon,
                Show = c.Show.Value
            }).ToList();

        return clients;
    }

    /// <summary>
    /// Same query as the func in Menu: menu rows whose ClientId, as text, equals clientid,
    /// projected to MenuItem through AutoMapper.
    /// </summary>
    private List<MenuItem> LoadMenu(string clientid)
    {
        return Db.Menu
                   .AsNoTracking()
                   .Where(m => m.ClientId.ToString() == clientid)
                   .ProjectTo<Velvidor.MenuItem>(Mapper.ConfigurationProvider)
                   .ToList();
    }

    #endregion
}
