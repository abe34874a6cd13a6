/*
 * Lesson helpers on TDb: a company-scoped lookup with optional tracking, two stored-procedure
 * calls that clear or toggle lessons with optional faculty and unit narrowing, and a single
 * delete. LessonDelete reuses LessonFind with tracking on, so the row it loads is the same
 * instance it removes and saves.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class LessonQuery
    {
        public static IQueryable<Lesson> LessonFind(this TDb Db, int CompanyId, int LessonId, bool track = false)
        {
            if (track)
            {
                return Db.Lesson
                    .Where(t => t.LessonId == LessonId && t.CompanyId == CompanyId);
            }

            return Db.Lesson
                .AsNoTracking()
                .Where(t => t.LessonId == LessonId && t.CompanyId == CompanyId);
        }

        public static int LessonClear(this TDb Db, int CompanyId, int? FacultyId, int? UnitId)
        {
            // Nullable FacultyId and UnitId go through TParam before being placed in the command
            // text. Unlike UnitClear and FacultyClear, no stats resync follows.
            string sql = $"EXEC [Uni].[LessonClear] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()}";
            #pragma warning disable EF1002 
            return Db.Database.ExecuteSqlRaw(sql);
            #pragma warning restore EF1002 
        }

        public static int LessonEnableAll(this TDb Db, int CompanyId, int? FacultyId, int? UnitId, bool enable)
        {
            string sql = $"EXEC [Uni].[LessonEnableAll] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()},{enable.TParam()}";
#pragma warning disable EF1002 
            return Db.Database.ExecuteSqlRaw(sql);
#pragma warning restore EF1002
        }

        public static bool LessonDelete(this TDb Db, int CompanyId, int id)
        {
            var q = LessonFind(Db, CompanyId, id, true).FirstOrDefault();

            if (q is not null)
            {
                try
                {
                    // Lessons attached to a group are kept and false is returned; only lessons
                    // with no GroupId are deleted.
                    if (q.GroupId is null)
                    {
                        Db.Lesson.Remove(q);
                        Db.SaveChanges();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Database errors go to ExceptionHandler and are reported as false.
                    ExceptionHandler.Catch(ex);
                }
            }
            return false;
        }
    }
}
