/*
 * Defines the menu data of the client applications in three layers. The Velvidor.Data entities map
 * the App-schema tables for clients, their categories, menus and submenu items, and IMenuContext
 * exposes them as DbSets. The Velvidor types are the view-side copies: plain bools, and categories
 * holding their client lists. IMenuService returns a client's menu and the items of a submenu.
 * MenuConfiguration and MenuCategory carry menus read from the settings file, and MenuOptions is
 * the "Menu" options group, tied to the current client.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor
{
    /// <summary>The menu of the current client application (options group "Menu").</summary>
    public class MenuOptions : TenancyOption
    {
        /// <summary>
        /// The options group name under which these values are looked up.
        /// </summary>
        public override string Name => "Menu";
        /// <summary>
        /// Marks the options as bound to the current client application rather than to the tenant
        /// alone.
        /// </summary>
        public override bool IsClientBase => true;
        public int Id { get; set; }
        public string ClientId { get; set; }
        public string ClientName { get; set; }
    }

    public class MenuItem
    {
        /// <summary>
        /// Same fields as the Menu entity, for use outside the data layer.
        /// </summary>
        public int MenuId { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        public string Roles { get; set; }
        public int Order { get; set; }
    }

    /// <summary>
    /// Mirrors SubMenuItem but has no Enable flag.
    /// </summary>
    public class SMenuItemView
    {
        public int ItemId { get; set; }
        public int SubMenuId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        public int Order { get; set; }
    }

    public class ClientItem
    {
        public int ClientId { get; set; }
        public string ClientKey { get; set; }
        public int? CategoryId { get; set; }
        /// <summary>
        /// Plain bools here, while the Client entity keeps them nullable; whatever fills this type
        /// has to choose a value for null.
        /// </summary>
        public bool Enable { get; set; }
        public bool Show { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// Has no column in the Client table, so its value is set outside the entity.
        /// </summary>
        public bool Current { get; set; }
        public string Roles { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string IconStack { get; set; }
        public string Color { get; set; }
        public string Url { get; set; }
        public int Order { get; set; }
    }

    public class CategoryItem
    {
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public bool Enable { get; set; }
        public bool Current { get; set; }
        public string Roles { get; set; }
        public string IconStack { get; set; }
        public string Color { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// The clients of this category, as a list on the view side; the entity uses a collection.
        /// </summary>
        public List<ClientItem> Clients { get; set; }
    }
}

namespace Velvidor.Services.Menu
{
    public interface IMenuService : ITenantService
    {
        List<MenuItem> Menu();
        /// <summary>
        /// Takes the SubMenuId of SubMenuItem rows.
        /// </summary>
        IEnumerable<SMenuItemView> SubMenu(int SubMenuId);
    }

    /// <summary>Menus given in the settings file (section of JsonMenuService).</summary>
    public class MenuConfiguration
    {
        /// <summary>
        /// Initialised to an empty list, so a new configuration object without categories is empty
        /// rather than null.
        /// </summary>
        public List<MenuCategory> Categories { get; set; } = new();
    }

    public class MenuCategory
    {
        public string Name { get; set; }
        /// <summary>
        /// Starts empty, like Categories, so iterating a category with no items needs no null
        /// check.
        /// </summary>
        public List<MenuItem> Items { get; set; } = new();
    }
}

namespace Velvidor.Data
{
    /// <summary>The tables of the client applications, their categories and menus.</summary>
    public interface IMenuContext
    {
        DbSet<Menu> Menu { get; set; }
        DbSet<SubMenuItem> SubMenuItem { get; set; }
        DbSet<ClientCategory> ClientCategory { get; set; }
        DbSet<Client> Client { get; set; }
    }

    /// <summary>
    /// Every table of this set lives in the "App" schema.
    /// </summary>
    [Table("Client", Schema = "App")]
    public class Client
    {
        /// <summary>
        /// Numeric key; ClientId below is a separate string field.
        /// </summary>
        [Key] public int Id { get; set; }
        public string ClientId { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Nullable, so a client may exist without a category.
        /// </summary>
        public int? CategoryId { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string IconStack { get; set; }
        public string Color { get; set; }
        public string Url { get; set; }
        public string Roles { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Enable, Show and Active are nullable here, so null stands apart from false.
        /// </summary>
        public bool? Enable { get; set; }
        public bool? Show { get; set; }
        public bool? Active { get; set; }
        public virtual ClientCategory Category { get; set; }
    }

    [Table("ClientCategory", Schema = "App")]
    public class ClientCategory
    {
        [Key] public int CategoryId { get; set; }
        public string Name { get; set; }
        public string Roles { get; set; }
        public string IconStack { get; set; }
        public string Color { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Unlike Client, a category's flags are not nullable.
        /// </summary>
        public bool Enable { get; set; }
        public bool Show { get; set; }
        /// <summary>
        /// Starts as an empty HashSet, so clients can be added to a new category without creating
        /// the collection first.
        /// </summary>
        public virtual ICollection<Client> Client { get; set; } = new HashSet<Client>();
    }

    [Table("Menu", Schema = "App")]
    public class Menu
    {
        [Key] public int MenuId { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        public string Roles { get; set; }
        public int Order { get; set; }
    }

    [Table("SubMenuItem", Schema = "App")]
    public class SubMenuItem
    {
        [Key] public int ItemId { get; set; }
        /// <summary>
        /// Groups items under a SubMenu through SubMenuId.
        /// </summary>
        public int SubMenuId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        public int Order { get; set; }
        public bool? Enable { get; set; }
    }
}

namespace Velvidor.Data
{
    [Table("SubMenu", Schema = "App")]
    public class SubMenu
    {
        /// <summary>
        /// The submenu's key, which SubMenuItem.SubMenuId refers to.
        /// </summary>
        [Key] public int SubMenuId { get; set; }
        public string Name { get; set; }
    }
}
