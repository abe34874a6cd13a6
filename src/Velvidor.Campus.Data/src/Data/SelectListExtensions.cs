/*
 * Turns entity queries into dropdown and checklist data for MVC views. Most methods first pass the
 * query to a per-entity ToCore helper, which narrows it by company, parent ids or a FilterMode.
 * The result is then bound either to a SelectList, by naming its value and text properties, or to
 * SelectListItem values built by hand. Some overloads reuse others: the filtered Unit and
 * Unit-scoped Term versions end in the plain overloads, and the KeyValue lists from the category
 * methods feed the IEnumerable<KeyValue> overload.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using Velvidor.Collections;
using Velvidor.Live.Models;
using Velvidor.Logo.Bim.Abstraction;
using Velvidor.Logo.Bim.Models;
using Velvidor.Models;
using Velvidor.Platform.Identity;
using Velvidor.Platform.Models;

namespace Velvidor.Data
{
    public static class SelectListExtensions
    {
        /// <summary>
        /// Runs the query with ToList so the SelectList holds loaded rows. The field names are
        /// matched to properties by reflection, so a misspelled or renamed property only fails at
        /// runtime.
        /// </summary>
        public static SelectList ToSelectList(this IQueryable<FacultyCore> query)
        {
            return new SelectList(query.ToList(), "FacultyId", "FullName");
        }

        /// <summary>
        /// The company id and mode are passed to FacultyQuery.ToCore, and its result is bound with
        /// FacultyId as the value and FullName as the text.
        /// </summary>
        public static SelectList ToSelectList(this IQueryable<Faculty> query, int CompanyId, FilterMode mode = FilterMode.All)
        {
            var liste = FacultyQuery.ToCore(query, CompanyId, mode);
            return new SelectList(liste, "FacultyId", "FullName");
        }
        /// <summary>
        /// Uses the same filtering as the overload above but returns SelectListItem values with
        /// string Values, for example FacultyId 12 gives Value "12". The final ToList loads the
        /// items before they are returned.
        /// </summary>
        public static IEnumerable<SelectListItem> ToSelectItems(this IQueryable<Faculty> query, int CompanyId, FilterMode mode = FilterMode.All)
        {
            return FacultyQuery.ToCore(query, CompanyId, mode).Select(f => new SelectListItem
            {
                Value = f.FacultyId.ToString(),
                Text = f.FullName
            }).ToList();
        }

        /// <summary>
        /// Departments are narrowed by both CompanyId and FacultyId before ToList loads them.
        /// </summary>
        public static SelectList ToSelectList(this IQueryable<Department> dbSet, int CompanyId, int FacultyId, FilterMode mode = FilterMode.All)
        {
            var liste = DepartmentQuery.ToCore(dbSet, CompanyId, FacultyId, mode);
            return new SelectList(liste.ToList(), "DepartmentId", "FullName");
        }

        public static SelectList ToSelectList(this IQueryable<Department> query)
        {
            var liste = DepartmentQuery.ToCore(query);
            return new SelectList(liste, "DepartmentId", "FullName");
        }
        public static IEnumerable<SelectListItem> ToSelectItems(this IQueryable<Department> query)
        {
            return DepartmentQuery.ToCore(query).Select(f => new SelectListItem
            {
                Value = f.DepartmentId.ToString(),
                Text = f.FullName
            }).ToList();
        }

        /// <summary>
        /// The optional DepartmentId is passed to UnitQuery.ToCore as given, null included. Its
        /// result goes to the UnitCore overload below, which loads it with ToList and binds it.
        /// </summary>
        public static SelectList ToSelectList(this IQueryable<Unit> dbSet, int CompanyId, int FacultyId, int? DepartmentId = null, FilterMode mode = FilterMode.All)
        {

            return UnitQuery.ToCore(dbSet, CompanyId, FacultyId, DepartmentId, mode).ToSelectList();
        }

        public static SelectList ToSelectList(this IQueryable<UnitCore> query)
        {
            return new SelectList(query.ToList(), "UnitId", "FullName");
        }

        /// <summary>
        /// Projects straight from UnitCore with no ToCore step, because the query already holds
        /// core rows.
        /// </summary>
        public static IEnumerable<SelectListItem> ToSelectItems(this IQueryable<UnitCore> query)
        {
            return query.Select(f => new SelectListItem
            {
                Value = f.UnitId.ToString(),
                Text = f.FullName
            }).ToList();
        }
        public static SelectList ToSelectList(this IQueryable<Course> dbSet, int CompanyId, int UnitId)
        {
            var liste = CourseQuery.ToCore(dbSet, CompanyId, UnitId);
            return new SelectList(liste.ToList(), "CourseId", "FullName");
        }

        public static SelectList ToSelectList(this IQueryable<Course> query)
        {
            var liste = CourseQuery.ToCore(query);
            return new SelectList(liste, "CourseId", "FullName");
        }

        public static IEnumerable<SelectListItem> ToSelectItems(this IQueryable<Course> query)
        {
            return CourseQuery.ToCore(query).Select(f => new SelectListItem
            {
                Value = f.CourseId.ToString(),
                Text = f.FullName
            }).ToList();
        }

        /// <summary>
        /// Groups are bound with Name as the text, not FullName as in the other entities.
        /// </summary>
        public static SelectList ToSelectList(this IQueryable<Group> dbSet, int CompanyId, int CourseId)
        {
            return new SelectList(GroupQuery.ToCore(dbSet, CompanyId, CourseId).ToList(), "GroupId", "Name");
        }
        /// <summary>
        /// Adds TermId to the same company and course filter, so only that term's groups are
        /// listed.
        /// </summary>
        public static SelectList ToSelectList(this IQueryable<Group> dbSet, int CompanyId, int CourseId, int TermId)
        {
            return new SelectList(GroupQuery.ToCore(dbSet, CompanyId, CourseId, TermId).ToList(), "GroupId", "Name");
        }

        public static SelectList ToSelectList(this IQueryable<Group> query)
        {
            return new SelectList(GroupQuery.ToCore(query).ToList(), "GroupId", "Name");
        }

        public static IEnumerable<SelectListItem> ToSelectItems(this IQueryable<Group> query)
        {
            return GroupQuery.ToCore(query).Select(f => new SelectListItem
            {
                Value = f.GroupId.ToString(),
                Text = f.Name
            }).ToList();
        }

        public static SelectList ToSelectList(this IQueryable<InfoItem> dbSet, int InfoId, bool choose = false, bool orderkey = true)
        {
            var infos = InfoQuery.ToCore(dbSet, InfoId, orderkey).ToList();
            // The choose entry is inserted before the loaded items, so it is listed first, and its
            // null ItemKey gives an option with no value. An empty result still yields a one-entry
            // list when choose is true.
            if (choose) infos.Insert(0, new InfoCore { InfoId = InfoId, ItemKey = null, Value = "Seçiniz !" });
            return new SelectList(infos, "ItemKey", "Value");
        }

        /// <summary>
        /// Unlike the SelectList overload, this one always passes true as the ordering flag to
        /// InfoQuery.ToCore and gives the caller no way to change it.
        /// </summary>
        public static List<SelectListItem> ToSelectItems(this DbSet<InfoItem> dbSet, int InfoId, bool choose = false)
        {
            var infos = InfoQuery.ToCore(dbSet, InfoId, true).ToList();
            // Here the choose entry is also inserted first, and its null ItemKey becomes a null
            // Value on the item.
            if (choose) infos.Insert(0, new InfoCore { InfoId = InfoId, ItemKey = null, Value = "Seçiniz !" });
            return infos.Select(s => new SelectListItem { Value = s.ItemKey, Text = s.Value }).ToList();
        }

        /// <summary>
        /// Items are ordered by ItemId and marked checked by testing each ItemKey against the
        /// selecteds string. When selecteds is null, every item is unchecked.
        /// </summary>
        public static IEnumerable<ListItem> ToCheckList(this DbSet<InfoItem> dbSet, int InfoId, string selecteds)
        {
            return dbSet.Where(t => t.InfoId == InfoId).OrderBy(o => o.ItemId).Select(t => new ListItem
            {
                ItemId = t.ItemKey,
                ItemText = t.Value,
                IsChecked = selecteds != null && selecteds.Contains(t.ItemKey),

            }).ToList();
        }

        /// <summary>
        /// With WithYear set, the list is grouped by the Year property and SelectedValue marks the
        /// chosen term. Without it, SelectedValue is ignored and the list has no groups.
        /// </summary>
        public static SelectList ToSelectList(this DbSet<Term> dbSet, int CompanyId, int CalendarId, bool WithYear = false, object SelectedValue = null)
        {
            if (WithYear)
                return new SelectList(dbSet.ToCore(CompanyId, CalendarId).ToList(), "TermId", "NameStatus", SelectedValue, "Year");
            return new SelectList(dbSet.ToCore(CompanyId, CalendarId).ToList(), "TermId", "NameStatus");
        }

        /// <summary>
        /// Keeps terms whose calendar belongs to the company and is linked to a unit with the given
        /// UnitId, then hands them to the plain Term overload for loading and binding.
        /// </summary>
        public static SelectList ToSelectListUnit(this IQueryable<Term> query, int CompanyId, int UnitId)
        {
            return query.Where(t => t.CalendarNavigation.CompanyId == CompanyId && t.CalendarNavigation.Unit
            .Any(t => t.UnitId == UnitId)).ToSelectList();
        }

        public static SelectList ToSelectList(this IQueryable<Term> query)
        {
            return new SelectList(query.ToCore().ToList(), "TermId", "NameStatus");
        }

        /// <summary>
        /// The text comes from NameStatus, the same property the SelectList overloads use, so both
        /// forms show the same labels.
        /// </summary>
        public static IEnumerable<SelectListItem> ToSelectItems(this IQueryable<Term> query)
        {
            return query.ToCore().Select(f => new SelectListItem
            {
                Value = f.TermId.ToString(),
                Text = f.NameStatus
            }).ToList();
        }

        public static SelectList ToSelectList(this DbSet<Calendar> dbSet, int CompanyId)
        {
            return new SelectList(dbSet.ToCore(CompanyId).ToList(), "CalendarId", "Name");
        }

        public static SelectList ToSelectList(this IQueryable<Role> dbSet)
        {
            return new SelectList(dbSet.ToCore().ToList(), "Id", "Description");
        }

        /// <summary>
        /// Passes the company id and the string "Manager" to ToCore and binds UserId as the value
        /// and FullName as the text.
        /// </summary>
        public static SelectList ManagerList(this DbSet<User> users, int CompanyId)
        {
            return new SelectList(users.ToCore(CompanyId, "Manager").ToList(), "UserId", "FullName");
        }

        /// <summary>
        /// Each CategoryId becomes a string key, for example 7 gives Key "7", so the result can go
        /// straight to the KeyValue overload below.
        /// </summary>
        public static List<KeyValue> ToKeyValues(this IQueryable<SupportCategory> categories)
        {
            return categories.Select(c => new Collections.KeyValue
            {
                Key = c.CategoryId.ToString(),
                Value = c.Name
            }).ToList();
        }

        /// <summary>
        /// The sequence is not loaded here. SelectList keeps it as given and binds the Key and
        /// Value properties.
        /// </summary>
        public static SelectList ToSelectList(this IEnumerable<KeyValue> keyValues)
        {
            return new SelectList(keyValues, "Key", "Value");
        }

        /// <summary>
        /// Same shape as the SupportCategory version, but the text comes from CategoryName.
        /// </summary>
        public static List<KeyValue> ToKeyValues(this IQueryable<Category> categories)
        {
            return categories.Select(c => new Collections.KeyValue
            {
                Key = c.CategoryId.ToString(),
                Value = c.CategoryName
            }).ToList();
        }
    }
}
