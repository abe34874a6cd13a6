/*
 * Manages a tenant user's view of column-based dashboards. Each dashboard has template widget
 * placements in DashboardWidget; a user's changes live in UserWidget copies scoped by CompanyId,
 * UserId and DashboardId, created either all at once from the template or one widget at a time.
 * Reads go through Dashboard, which caches the assembled DashboardView per dashboard, company and
 * user for seven days, and each write that succeeds clears that entry through DashboardClear so
 * the next read rebuilds it. Write methods return a TResult and catch and log exceptions instead
 * of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Velvidor.Extensions.Caching.Abstractions;
using Velvidor.Data;
using Velvidor.Services.Dashboard.Abstractions;

namespace Velvidor.Services.Dashboard
{
    public partial class DashboardService : TenantService<DashboardService>, IDashboardService
    {
        /// <summary>
        /// Context used for every query and save; injected once and kept for the service's
        /// lifetime.
        /// </summary>
        IDashboardContext Db;

        public DashboardService(TenantServices<DashboardService> services, IDashboardContext db) : base(services)
        {
            this.Db = db;

        }

        public void DashboardClear(int DashboardId)
        {
            // Must match the key built in Dashboard exactly, or clearing misses the cached view;
            // for example dashboard 4, company 2 and user 9 give dashboard_4_2_9.
            var key = $"dashboard_{DashboardId}_{CompanyId}_{UserId}";
            Services.Cache.Remove(key);
        }

        public DashboardView DashboardGet(int DashboardId)
        {
            // Loads the dashboard only if it belongs to the current CompanyId and projects its
            // columns into views in a single query; an unknown or other company's id yields null.
            var dashboard = Db.Dashboard.Where(d => d.DashboardId == DashboardId && d.CompanyId == CompanyId).Select(d => new DashboardView
            {
                DashboardId = d.DashboardId,
                Name = d.Name,
                Columns = d.DashboardColumn.Select(s => new DashboardColumnView
                {
                    DashboardId = s.DashboardId,
                    ColumnId = s.ColumnId,
                    Name = s.Name,
                    ColumnOrder = s.ColumnOrder,
                    SizeXs = s.SizeXs,
                    SizeSm = s.SizeSm,
                    SizeMd = s.SizeMd,
                    SizeLg = s.SizeLg,
                    SizeXl = s.SizeXl
                }).ToList(),
            }).FirstOrDefault();
            // Widgets come from a separate WidgetsGet call, made only when the dashboard was
            // found.
            if (dashboard != null)
            {
                dashboard.Widgets = WidgetsGet(DashboardId);
            }
            return dashboard;
        }

        public DashboardView Dashboard(int DashboardId, bool refresh = false)
        {
            // Clearing first makes TryGet miss and rebuild from the database.
            if (refresh)
            {
                DashboardClear(DashboardId);
            }

            // On a cache miss DashboardGet builds the view, which then stays for seven days unless
            // a write clears it.
            return Services.Cache.TryGet<DashboardView>(key: $"dashboard_{DashboardId}_{CompanyId}_{UserId}", valueFactory: () =>
            {
                return DashboardGet(DashboardId);
            }, absoluteExpirationRelativeToNow: TimeSpan.FromDays(7));
        }

        public TResult DashboardCopy(int DashboardId)
        {
            var o = new TResult();
            try
            {
                // Template placements of this dashboard, limited to the tenant's company.
                var w = Db.DashboardWidget.Where(t => t.Dashboard.CompanyId == CompanyId && t.DashboardId == DashboardId);
                // With no template rows nothing is saved, but the result still reports success.
                if (w.Count() > 0)
                {
                    // Each copy keeps the template's column, order and Enable flag and adds the
                    // current company and user.
                    var wdashboards = w.Select(s => new UserWidget
                    {
                        CompanyId = CompanyId,
                        UserId = UserId,
                        DashboardId = s.DashboardId,
                        ColumnId = s.ColumnId,
                        WidgetId = s.WidgetId,
                        DWidgetId = s.DWidgetId,
                        Enable = s.Enable,
                        UWidgetOrder = s.DWidgetOrder
                    });
                    Db.UserWidget.AddRange(wdashboards);
                    Db.SaveChanges();
                    DashboardClear(DashboardId);
                }
                o.Set(true, "Dashboard kopyalandı");
            }
            catch (Exception ex)
            {
                // Errors go into the result and the log, so callers receive no exception.
                o.SetError(ex);
                Logger.LogError(ex, "velvidor.dashboard.copy.error:{0}", DashboardId);
            }
            return o;
        }

        public TResult WidgetAdd(int DashboardId, int WidgetId)
        {
            var o = new TResult();
            try
            {
                // An existing user copy is only re-enabled, keeping its column and order.
                var widget = Db.UserWidget.FirstOrDefault(t => t.CompanyId == CompanyId && t.UserId == UserId && t.DashboardId == DashboardId && t.WidgetId == WidgetId);
                if (widget == null)
                {
                    // Without a copy, the widget must be on the dashboard's template to be added;
                    // its column and order are taken from there.
                    var foundWidget = Db.DashboardWidget.FirstOrDefault(t => t.Dashboard.CompanyId == CompanyId && t.DashboardId == DashboardId && t.WidgetId == WidgetId);
                    if (foundWidget != null)
                    {
                        widget = new UserWidget
                        {
                            CompanyId = CompanyId,
                            DashboardId = foundWidget.DashboardId,
                            ColumnId = foundWidget.ColumnId,
                            WidgetId = foundWidget.WidgetId,
                            DWidgetId = foundWidget.DWidgetId,
                            Enable = true,
                            UWidgetOrder = foundWidget.DWidgetOrder,
                            UserId = UserId.Value
                        };
                        Db.UserWidget.Add(widget);
                        Db.SaveChanges();
                        DashboardClear(DashboardId);
                        o.Set(true, "Widget eklendi");
                    }
                    else
                    {
                        // Neither a copy nor a template placement exists, so nothing is written
                        // and the cache is kept.
                        o.Set(false, "Widget bulunamadı");
                    }
                }
                else
                {
                    widget.Enable = true;
                    Db.SaveChanges();
                    DashboardClear(DashboardId);
                    o.Set(true, "Widget aktif yapıldı");
                }

            }
            catch (Exception ex)
            {
                o.SetError(ex);
                Logger.LogError(ex, "velvidor.dashboard.widgets.add:{0}", WidgetId);
            }
            return o;
        }

        public TResult WidgetRemove(int DashboardId, int WidgetId)
        {
            var o = new TResult();
            try
            {
                // Hiding never deletes a row: an existing copy is disabled.
                var widget = Db.UserWidget.FirstOrDefault(t => t.CompanyId == CompanyId && t.DashboardId == DashboardId && t.UserId == UserId && t.WidgetId == WidgetId);
                if (widget != null)
                {
                    widget.Enable = false;
                    Db.SaveChanges();
                }
                else
                {
                    var foundWidget = Db.DashboardWidget.FirstOrDefault(t => t.Dashboard.CompanyId == CompanyId && t.DashboardId == DashboardId && t.WidgetId == WidgetId);
                    if (foundWidget != null)
                    {
                        // With no copy yet, a disabled copy is stored for this user, leaving the
                        // template row unchanged.
                        widget = new UserWidget
                        {
                            CompanyId = CompanyId,
                            DashboardId = foundWidget.DashboardId,
                            ColumnId = foundWidget.ColumnId,
                            WidgetId = foundWidget.WidgetId,
                            DWidgetId = foundWidget.DWidgetId,
                            Enable = false,
                            UWidgetOrder = foundWidget.DWidgetOrder,
                            UserId = UserId.Value
                        };
                        Db.UserWidget.Add(widget);
                        Db.SaveChanges();
                    }
                }
                // Runs even when neither row was found, so the result reports success in that case
                // too.
                DashboardClear(DashboardId);
                o.Set(true, "Widget kaldırıldı");
            }
            catch (Exception ex)
            {
                o.SetError(ex);
                Logger.LogError(ex, "velvidor.dashboard.widgets.remove:{0}", WidgetId);
            }
            return o;
        }

        public TResult Save(int DashboardId, List<DColumn> columns)
        {
            var o = new TResult();
            try
            {
                // When the user has no copies for this dashboard, all template placements are
                // copied first, so the loop below finds and updates rows instead of creating them
                // one at a time.
                if (!Db.UserWidget.Any(t => t.UserId == UserId && t.DashboardId == DashboardId))
                {
                    DashboardCopy(DashboardId);
                }

                if (columns != null)
                {
                    foreach (var column in columns)
                    {
                        // Columns with a non-positive id or no widgets are skipped.
                        if (column.ColumnId > 0 && column.Widgets != null && column.Widgets.Count() > 0)
                        {
                            // Order restarts at 1 in each column and follows list position.
                            var order = 1;
                            foreach (var wid in column.Widgets)
                            {
                                // Entries that do not convert to a number are skipped but still
                                // use up a position: for 5, a non-number, then 7, widget 5 gets
                                // order 1 and widget 7 gets order 3.
                                var widgetId = wid.ToInt();
                                if (widgetId.HasValue)
                                {
                                    // An existing copy moves to this column and position, and
                                    // changes are saved after each widget.
                                    var widget = Db.UserWidget.FirstOrDefault(t => t.CompanyId == CompanyId && t.DashboardId == DashboardId && t.WidgetId == widgetId.Value && t.UserId == UserId);
                                    if (widget != null)
                                    {
                                        widget.ColumnId = column.ColumnId;
                                        widget.UWidgetOrder = order;
                                        Db.SaveChanges();
                                    }
                                    else
                                    {
                                        // A widget with no copy but present on the template gets a
                                        // new enabled copy in this column at this position.
                                        var foundWidget = Db.DashboardWidget.FirstOrDefault(t => t.Dashboard.CompanyId == CompanyId && t.DashboardId == DashboardId && t.WidgetId == widgetId);
                                        if (foundWidget != null)
                                        {
                                            widget = new UserWidget
                                            {
                                                CompanyId = CompanyId,
                                                DashboardId = DashboardId,
                                                Enable = true,
                                                WidgetId = widgetId.Value,
                                                ColumnId = column.ColumnId,
                                                DWidgetId = foundWidget.DWidgetId,
                                                UWidgetOrder = order,
                                                UserId = UserId
                                            };
                                            Db.UserWidget.Add(widget);
                                            Db.SaveChanges();
                                        }
                                    }
                                }
                                order++;
                            }
                        }
                    }
                    o.Set(true, "Görünüm kaydedildi");
                    DashboardClear(DashboardId);
                }
                else
                {
                    // A null column list writes nothing and leaves the cache as it was.
                    o.Set(false, "Sütun bilgisi okunamadı !");
                }
            }
            catch (Exception ex)
            {
                o.SetError(ex);
                Logger.LogError(ex, "velvidor.dashboard.save:{0}", DashboardId);
            }
            return o;
        }

        public TResult Reset(int DashboardId)
        {
            var o = new TResult();
            try
            {
                // All of this user's copies for the dashboard; removing them leaves only the
                // template placements.
                var widgets = Db.UserWidget.Where(t => t.CompanyId == CompanyId && t.DashboardId == DashboardId && t.UserId == UserId);
                if (widgets != null)
                {
                    Db.UserWidget.RemoveRange(widgets);
                    Db.SaveChanges();
                    o.Set(true, "ok");
                }
                // The result reports success whether or not any rows existed.
                o.Set(true, "Görünüm sıfırlandı");
                DashboardClear(DashboardId);
            }
            catch (Exception ex)
            {
                o.SetError(ex);
                Logger.LogError(ex, "velvidor.dashboard.reset:{0}", DashboardId);
            }
            return o;
        }

    }

}
