using Velvidor.Caching;
using Velvidor.Data;
using Velvidor.Services.Dashboard.Abstractions;

namespace Velvidor.Services.Dashboard
{
    /// <summary>A user's dashboard: its columns and widgets, and the changes the user makes to them.</summary>
    public interface IDashboardService : ITenantService
    {
        DashboardView Dashboard(int DashboardId, bool refresh = false);
        DashboardView DashboardGet(int DashboardId);
        void DashboardClear(int DashboardId);
        TResult DashboardCopy(int DashboardId);
        TResult WidgetAdd(int DashboardId, int WidgetId);
        TResult WidgetRemove(int DashboardId, int WidgetId);
        TResult Save(int DashboardId, List<DColumn> columns);
        TResult Reset(int DashboardId);
    }

    /// <summary>A widget placed on a dashboard column; Mode tells the widget's view what to render.</summary>
    public class WidgetView
    {
        public int WidgetId { get; set; }
        public int ColumnId { get; set; }
        public int Order { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public bool Box { get; set; }
        public string BoxIcon { get; set; }
        public string BoxColor { get; set; }
        public bool HasScripts { get; set; }
        public bool Enable { get; set; }
        public string Mode { get; set; } = "Html";
    }

    public partial class DashboardService
    {
        /// <summary>The user's own widget rows of the dashboard, or its default rows while the user has none.</summary>
        public List<WidgetView> WidgetsGet(int DashboardId)
        {
            if (Db.UserWidget.Any(t => t.CompanyId == CompanyId && t.DashboardId == DashboardId && t.UserId == UserId))
                return Db.UserWidget.Where(t => t.CompanyId == CompanyId && t.DashboardId == DashboardId && t.UserId == UserId && t.Widget.Enable)
                    .OrderBy(t => t.ColumnId).ThenBy(t => t.UWidgetOrder)
                    .Select(t => new WidgetView { WidgetId = t.WidgetId, ColumnId = t.ColumnId, Order = t.UWidgetOrder, Enable = t.Enable, Name = t.Widget.Name, Title = t.Widget.Title, Box = t.Widget.Box, BoxIcon = t.Widget.BoxIcon, BoxColor = t.Widget.BoxColor, HasScripts = t.Widget.HasScripts })
                    .ToList();
            return Db.DashboardWidget.Where(t => t.Dashboard.CompanyId == CompanyId && t.DashboardId == DashboardId && t.Widget.Enable)
                .OrderBy(t => t.ColumnId).ThenBy(t => t.DWidgetOrder)
                .Select(t => new WidgetView { WidgetId = t.WidgetId, ColumnId = t.ColumnId, Order = t.DWidgetOrder, Enable = t.Enable, Name = t.Widget.Name, Title = t.Widget.Title, Box = t.Widget.Box, BoxIcon = t.Widget.BoxIcon, BoxColor = t.Widget.BoxColor, HasScripts = t.Widget.HasScripts })
                .ToList();
        }
    }

    internal static class DashboardTextExtensions
    {
        /// <summary>A posted widget id as a number, or null when it is not one.</summary>
        public static int? ToInt(this string value) => int.TryParse(value, out var i) ? i : null;
    }
}

namespace Velvidor.Services.Dashboard.Abstractions
{
    public class DashboardView
    {
        public int DashboardId { get; set; }
        public string Name { get; set; }
        public List<DashboardColumnView> Columns { get; set; }
        public List<WidgetView> Widgets { get; set; }
    }

    public class DashboardColumnView
    {
        public int DashboardId { get; set; }
        public int ColumnId { get; set; }
        public string Name { get; set; }
        public int ColumnOrder { get; set; }
        public int SizeXs { get; set; }
        public int SizeSm { get; set; }
        public int SizeMd { get; set; }
        public int SizeLg { get; set; }
        public int SizeXl { get; set; }
    }

    /// <summary>A column as the page posts it back: its id and its widget ids in order.</summary>
    public class DColumn
    {
        public int ColumnId { get; set; }
        public List<string> Widgets { get; set; }
    }
}

namespace Velvidor.Extensions.Caching.Abstractions
{
    public static class CacheServiceNamedExtensions
    {
        /// <summary>TryGet with the argument names the dashboard uses.</summary>
        public static T TryGet<T>(this ICacheService cache, string key, Func<T> valueFactory, TimeSpan absoluteExpirationRelativeToNow)
            => cache.TryGet(key, valueFactory, absoluteExpirationRelativeToNow);
    }
}
