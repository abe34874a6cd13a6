/*
 * Loads the company's reference lists that an import matches rows against. It keeps only enabled
 * faculties and units with SyncMode above 1, narrowed by Entity's optional faculty and unit ids,
 * so Entity must be set before LoadLists runs.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Data;

namespace Velvidor.Campus
{
    public class CampusDataImporter<R, T> : DataImporter<R, T>
        where R : ImportVMBase<T>
        where T : IValidImport
    {
        public List<Faculty> FacultyList { get; set; }

        public List<Unit> UnitList { get; set; }
        public List<Term> TermList { get; set; }

        public virtual void LoadLists()
        {
            FacultyList = Db.Faculty.Where(t => t.CompanyId == CompanyId && t.Enable && t.SyncMode > 1 && (!Entity.FacultyId.HasValue || t.FacultyId == Entity.FacultyId)).ToList();
            UnitList = Db.Unit.Include(i => i.Calendar).Where(t => t.CompanyId == CompanyId && t.Enable.Value && t.SyncMode > 1 && (!Entity.FacultyId.HasValue || t.FacultyId == Entity.FacultyId) && (!Entity.UnitId.HasValue || t.UnitId == Entity.UnitId)).ToList();
            // Terms are limited only by company, through their calendar, and not by faculty or
            // unit.
            TermList = Db.Term.Where((t) => t.CalendarNavigation.CompanyId == CompanyId).ToList();
        }
    }
}
