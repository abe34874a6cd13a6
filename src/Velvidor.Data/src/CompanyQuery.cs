namespace Velvidor.Data
{
    using Microsoft.EntityFrameworkCore;
    using System.Linq;
    using static Velvidor.TParameterExtensions;

    /// <summary>
    /// CompanyQuery
    /// </summary>
    public static class CompanyQuery
    {
        /// <summary>
        /// CompanyFind
        /// </summary>
        /// <param name="Db"></param>
        /// <param name="CompanyId"></param>
        /// <returns></returns>
        public static IQueryable<Company> CompanyFind(this TDb Db, int CompanyId, bool track = false)
        {
            // Untracked queries are the default, so results stay out of the change tracker and
            // edits to them are not saved unless track is true.
            if (track == true)
                return Db.Company.Where(t => t.CompanyId == CompanyId);
            else
                return Db.Company.AsNoTracking().Where(t => t.CompanyId == CompanyId);
        }

        /// <summary>
        /// Finds the data import.
        /// </summary>
        /// <param name="Db">The database.</param>
        /// <param name="CompanyId"></param>
        /// <param name="id"></param>
        /// <param name="track">if set to <c>true</c> [track].</param>
        /// <returns></returns>
        public static IQueryable<DataImport> DataImportFind(this TDb Db, int CompanyId, int id, bool track = false)
        {
            // Both branches load Faculty, Department, Unit and Term. Matching on CompanyId as well
            // as ImportId means an id from another company returns nothing.
            if (track == true)
                return Db.DataImport.Include(i => i.Faculty).Include(i => i.Department).Include(i => i.Unit).Include(i => i.Term)
                         .Where(t => t.CompanyId == CompanyId && t.ImportId == id);
            else
                return Db.DataImport.AsNoTracking().Include(i => i.Faculty).Include(i => i.Department).Include(i => i.Unit).Include(i => i.Term)
                         .Where(t => t.CompanyId == CompanyId && t.ImportId == id);
        }
    }
}
