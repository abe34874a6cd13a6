/*
 * Reads a campus's academic structure, lessons, instructors and students from a SQL Server
 * database and maps the rows into the sync records returned to ISyncHelper callers. Units come
 * from one self-referencing Birim table: UstBirimId points to the parent row, and the type-code
 * arrays decide whether a row counts as a faculty, department or unit. The decimal Id strings
 * emitted as ImportKey are the same strings the next level's methods take as FacultyKey or
 * DepartmentKey, so callers walk faculty, then department, then unit. Lesson and teacher queries
 * select by year and term, while StudentList selects by a group key found in a comma-separated
 * list. Every method runs on the one context created in the constructor, so calls should be
 * awaited one at a time.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Ubys;
namespace Velvidor.Campus.Sync.Telvivia
{
    public class EfTelviviaHelper : ISyncHelper
    {
        /// <summary>
        /// Created once per helper and shared by every query method. An EF Core context does not
        /// support overlapping operations, so a second call must not start before the first call's
        /// ToListAsync finishes.
        /// </summary>
        readonly TelviviaDb Db;



        /// <summary>
        /// These are unit type codes on the academic unit type column. A unit's list is decided
        /// only by whether its type appears in one of these arrays.
        /// </summary>
        public readonly int[] FacultyTypes = new[] { 4010, 4011, 4012, 4014, 4019 };
        /// <summary>
        /// The three arrays have no code in common, so a Birim row can land in at most one of the
        /// faculty, department or unit lists. A code found in none of them, such as 4009, keeps
        /// that row out of every list.
        /// </summary>
        public readonly int[] DepartmentTypes = new[] { 4001, 4003, 4004 };
        public readonly int[] UnitTypes = new[] { 4002, 4005, 4006, 4007, 4008, 4013, 4015, 4016, 4020 };

        public EfTelviviaHelper(TelviviaOptions options)
        {

            // Only the connection string is read from the options. It is bound to the SQL Server
            // provider here, before any query runs.
            DbContextOptions<TelviviaDb> optionsBuilder = new DbContextOptionsBuilder<TelviviaDb>()
             .UseSqlServer(options.ConnectionString)
             .Options;

            Db = new TelviviaDb(optionsBuilder);
        }

        /// <summary>
        /// Each ImportKey produced here is the faculty Id string that DepartmentList and UnitList
        /// compare against their FacultyKey argument.
        /// </summary>
        public async Task<List<FacultyIV>> FacultyList()
        {
            // Deleted rows are dropped here. The single & still evaluates both sides in C#, and in
            // the SQL it becomes a plain AND.
            return await Db.Birims
                 .Where(f => !f.Silindimi & FacultyTypes.Contains((int)f.AkademikBirimTuruId))
                 .Select(f => new FacultyIV
                 {
                     FacultyCode = f.FakulteKodu.ToString(),
                     ImportKey = f.Id.ToString(),
                     FacultyName = f.Ad
                 }).ToListAsync();
        }

        public async Task<List<DepartmentIV>> DepartmentList(String FacultyKey)
        {



            // This is an inner self-join from a department to its parent row. A department with no
            // parent, or whose parent is not a faculty type (for example a 4001 row under another
            // 4001 row), is left out, and so is one whose parent faculty is deleted.
            var q = from b in Db.Birims
                    join f in Db.Birims
                    on b.UstBirimId equals f.Id
                    where !f.Silindimi && !b.Silindimi && FacultyTypes.Contains((int)f.AkademikBirimTuruId) && DepartmentTypes.Contains((int)b.AkademikBirimTuruId)
                    select new
                    {
                        f,
                        b
                    };


            // The projection runs first so that the optional key filter below can compare against
            // the projected FacultyKey string. The whole chain still runs as one SQL query when
            // ToListAsync is called.
            var dq2 = q
                 .Select(f => new DepartmentIV()
                 {
                     FacultyKey = f.f.Id.ToString(),
                     FacultyName = f.f.Ad,
                     ImportKey = f.b.Id.ToString(),
                     DepartmentName = f.b.Ad,
                     DepartmentCode = f.b.BolumKodu.ToString()
                 });

            // This filter runs against the projected key string, so FacultyKey must be the faculty
            // Id in decimal form, as produced by ToString. An empty or null key returns every
            // faculty.
            if (!String.IsNullOrEmpty(FacultyKey)) dq2 = dq2.Where(t => t.FacultyKey == FacultyKey);


            return await dq2.ToListAsync();
        }

        public async Task<List<UnitIV>> UnitList(String FacultyKey, String DepartmentKey)
        {



            // Two chained joins require the full three-level path unit, then department, then
            // faculty. A 4005 unit whose parent is a 4010 faculty is dropped, because its direct
            // parent fails the DepartmentTypes check, and a deleted row at any level removes the
            // unit.
            var q = from u in Db.Birims
                    join b in Db.Birims
                   on u.UstBirimId equals b.Id
                    join f in Db.Birims
                    on b.UstBirimId equals f.Id
                    where !f.Silindimi && !b.Silindimi && !u.Silindimi && UnitTypes.Contains((int)u.AkademikBirimTuruId) && FacultyTypes.Contains((int)f.AkademikBirimTuruId) && DepartmentTypes.Contains((int)b.AkademikBirimTuruId)
                    select new
                    {
                        f,
                        b,
                        u
                    };


            var dq2 = q
                 .Select(t => new UnitIV()
                 {
                     FacultyKey = t.f.Id.ToString(),
                     DepartmentKey = t.b.Id.ToString(),
                     DepartmentName = t.b.Ad,
                     ImportKey = t.u.Id.ToString(),
                     UnitName = t.u.Ad,
                     UnitCode = t.u.BolumKodu.ToString()
                 });

            // FacultyKey is the faculty Id in decimal form, as produced by ToString in the
            // projection above.
            if (!String.IsNullOrEmpty(FacultyKey)) dq2 = dq2.Where(t => t.FacultyKey == FacultyKey);
            // The two filters combine as AND. DepartmentKey can also be given alone, and then it
            // matches that department under whatever faculty it belongs to.
            if (!String.IsNullOrEmpty(DepartmentKey)) dq2 = dq2.Where(t => t.DepartmentKey == DepartmentKey);


            return await dq2.ToListAsync();
        }


        public async Task<List<LessonIV>> LessonListOld(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
        {
            // The educator-group and educator joins are inner joins, so a session with no assigned
            // instructor does not appear. A session with several group rows or several lesson
            // matches yields one LessonIV per combination, all sharing the same ImportKey.
            var q = from el in Db.EgitimBilgis
                    join educatorGroup in Db.OgretimElemaniGruplas on el.Id equals educatorGroup.EgitimBilgisiKodu
                    join educator in Db.UyaPersonelBilgisis on educatorGroup.PersonelId equals educator.Id
                    join c in Db.Birims on el.DersVerenBirim equals c.Id into cj
                    from unit in cj.DefaultIfEmpty()
                    join lesson in Db.DersBilgisis on educatorGroup.DersKontenjanId equals lesson.DersAcmaId into lj
                    from lesson in lj.DefaultIfEmpty()
                    where el.Yariyil == Term.ToString() && el.Yil == Year
                    select new
                    {
                        el,
                        unit,
                        educator,
                        lesson
                    };

            // The unit Id is compared as a string, so UnitKey must match its decimal form exactly.
            // Leading zeros will not match.
            if (!String.IsNullOrEmpty(UnitKey)) q = q.Where(t => t.unit.Id.ToString() == UnitKey);

            // DepartmentKey is the parent Id of the unit that teaches the lesson, so it lines up
            // with DepartmentList's ImportKey. GroupName falls back to "1" when SubeNo is null.
            // Each of the Sinav fields maps true to "Evet", false to "Hayır", and leaves null as
            // null.
            var q2 = q.Select(t => new LessonIV()
            {
                DepartmentKey = t.unit.UstBirimId.ToString(),
                UnitKey = t.unit.Id.ToString(),
                ImportKey = t.el.Id.ToString(),
                LessonName = t.el.DersAdi,
                GroupKey = t.el.SubeNo.ToString(),
                GroupName = t.el.SubeNo == null ? "1" : t.el.SubeNo.ToString(),
                Sinav = t.el.Sinav == true ? "Evet" : (t.el.Sinav == false ? "Hayır" : null),
                SinavFinal = t.el.SinavFinal == true ? "Evet" : (t.el.SinavFinal == false ? "Hayır" : null),
                SinavVize = t.el.SinavVize == true ? "Evet" : (t.el.SinavVize == false ? "Hayır" : null),
                Teorik = t.el.Teorik,
                Uygulama = t.el.Uygulama,
                TeoriceUygulama = t.el.TeoriveUygulama,
                Kredi = t.el.Kredi,
                AKTS = t.el.Akts,
                Laboratuvar = t.el.Lab,
                RawData = t,
            });
            return await q2.ToListAsync();
        }
        public async Task<List<LessonIV>> LessonList(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
        {
            // The joins are the same as in LessonListOld, and placing the where clause before the
            // final from does not change which rows return. UnitKey is not applied as a filter
            // here, so every session for the year and term is returned.
            var q = from el in Db.EgitimBilgis
                    join educatorGroup in Db.OgretimElemaniGruplas on el.Id equals educatorGroup.EgitimBilgisiKodu
                    join educator in Db.UyaPersonelBilgisis on educatorGroup.PersonelId equals educator.Id
                    join c in Db.Birims on el.DersVerenBirim equals c.Id into cj
                    from unit in cj.DefaultIfEmpty()
                    join lesson in Db.DersBilgisis on educatorGroup.DersKontenjanId equals lesson.DersAcmaId into lj
                    where el.Yariyil == Term.ToString() && el.Yil == Year
                    from lesson in lj.DefaultIfEmpty()
                    select new
                    {
                        el,
                        unit,
                        educatorGroup,
                        educator,
                        lesson
                    };



            // GroupKey and GroupName come from the educator group's Grup value instead of the
            // session's SubeNo. Because of this, rows for one session with different groups differ
            // in GroupKey while keeping the same ImportKey.
            var q2 = q.Select(t => new LessonIV()
            {

                DepartmentKey = t.unit.UstBirimId.ToString(),
                UnitKey = t.unit.Id.ToString(),
                ImportKey = t.el.Id.ToString(),
                LessonName = t.el.DersAdi,
                GroupKey = t.educatorGroup.Grup,
                GroupName = t.educatorGroup.Grup == null ? "1" : t.educatorGroup.Grup,
                Sinav = t.el.Sinav == true ? "Evet" : (t.el.Sinav == false ? "Hayır" : null),
                SinavFinal = t.el.SinavFinal == true ? "Evet" : (t.el.SinavFinal == false ? "Hayır" : null),
                SinavVize = t.el.SinavVize == true ? "Evet" : (t.el.SinavVize == false ? "Hayır" : null),
                Teorik = t.el.Teorik,
                Uygulama = t.el.Uygulama,
                TeoriceUygulama = t.el.TeoriveUygulama,
                Kredi = t.el.Kredi,
                AKTS = t.el.Akts,
                Laboratuvar = t.el.Lab,
                RawData = t,
            });
            return await q2.ToListAsync();
        }
        public async Task<List<LessonIV>> LessonListTest(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
        {

            // The {0} and {1} placeholders are handed to FromSqlRaw as arguments, so they become
            // database parameters rather than text spliced into the SQL. The columns are aliased
            // so the result set fits the EgitimBilgis entity mapping.
            var query = @"select sb.id, edb.DersUnvani AS DersAdi, 
sb.Yil AS Yil, 
sb.Yariyil AS Yariyil,
Teorik,Uygulama, Laboratuvar,TeoriveUygulama, Kredi, AKTS,Sinav,SinavVize,SinavFinal,
egs.Grup AS Sube
FROM [telvivia].[dbo].[egitimBilgisi] AS sb
LEFT JOIN   [telvivia].[dbo].[EgitimBilgisiDers] AS edb
           ON sb.Id = edb.[EgitimBilgisiId]
LEFT JOIN   [telvivia].[dbo].[OgretimElemaniGrubu] AS egs
           ON sb.Id = egs.EgitimBilgisiKodu
WHERE 
 sb.Yil={0} AND 
 sb.Yariyil={1}
";

            // Year goes in as an int and Term as its string form, matching how the LINQ lesson
            // queries compare Yariyil. The Where and Select below are composed on top of the raw
            // SQL.
            var dq = Db.EgitimBilgis
            .FromSqlRaw(query, Year, Term.ToString());


            var q = from el in dq
                    select new
                    {
                        // Every row gets unit Id 0 and an empty department code. A UnitKey filter
                        // therefore matches only "0".
                        unit = new { Id = 0, BolumKodu = "" },
                        el
                    };

            if (!String.IsNullOrEmpty(UnitKey)) q = q.Where(t => t.unit.Id.ToString() == UnitKey);

            // GroupKey and GroupName both take the Sube value aliased from the group row's Grup
            // column. The left join to that table can repeat one session once for each group.
            var q2 = q.Select(t => new LessonIV()
            {
                DepartmentKey = t.unit.BolumKodu,
                UnitKey = t.unit.Id.ToString(),
                ImportKey = t.el.Id.ToString(),
                LessonName = t.el.DersAdi,
                GroupKey = t.el.Sube.ToString(),
                GroupName = t.el.Sube.ToString(),
                Sinav = t.el.Sinav == true ? "Evet" : (t.el.Sinav == false ? "Hayır" : null),
                SinavFinal = t.el.SinavFinal == true ? "Evet" : (t.el.SinavFinal == false ? "Hayır" : null),
                SinavVize = t.el.SinavVize == true ? "Evet" : (t.el.SinavVize == false ? "Hayır" : null),
                Teorik = t.el.Teorik,
                Uygulama = t.el.Uygulama,
                TeoriceUygulama = t.el.TeoriveUygulama,
                Kredi = t.el.Kredi,
                AKTS = t.el.AKTS,
                Laboratuvar = t.el.Laboratuvar,
                RawData = t,
            });
            return await q2.ToListAsync();
        }

        public async Task<List<TeacherIV>> TeacherList(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
        {
            // RTRIM(LTRIM()) turns a whitespace-only value into an empty string, not null, so such
            // a name reaches the projection as "" and skips the "?" fallback below. As in
            // LessonListTest, {0} and {1} are bound as parameters.
            var query = @"SELECT 
                           RTRIM(LTRIM(Ad)) AS Ad,
                           RTRIM(LTRIM(Soyad)) AS Soyad, 
                           RTRIM(LTRIM(TCNo)) AS TCNo,
                           PersonelId AS ImportKey,
                           RTRIM(LTRIM(KadroTuruKodu)) AS KadroTuruKodu,
                           RTRIM(LTRIM(KadroDurumu)) AS KadroDurumu,
                           RTRIM(LTRIM(UnvanKodu)) AS UnvanKodu,
                           RTRIM(LTRIM(UnvanAciklamasi)) AS UnvanAciklamasi,
                           RTRIM(LTRIM(Email)) AS Email,
                           RTRIM(LTRIM(Telefon1)) AS Telefon1,
                           RTRIM(LTRIM(Telefon2)) AS Telefon2,
                            FakulteKodu,
                            BirimKodu,
                            BolumKodu,
                            EgitimBilgisiKodu
                        FROM V_BILGI_OgretimElemaniVewUyap ovw 
                        WHERE 
 ovw.Yil={0} AND 
 ovw.Yariyil={1}
                        
";

            var q = Db.Educators
            .FromSqlRaw(query, Year, Term.ToString());


            // UnitKey takes BolumKodu when it is "5" or "17" and takes BirimKodu otherwise. For
            // example, BolumKodu "17" with BirimKodu "40" gives UnitKey "17", while BolumKodu "3"
            // gives "40". GroupKey is EgitimBilgisiKodu, the same session Id the lesson queries
            // emit as ImportKey.
            var q2 = q.Select(t => new TeacherIV()
            {
                DepartmentKey = t.BolumKodu,
                UnitKey = (t.BolumKodu == "5" || t.BolumKodu == "17") ? t.BolumKodu : t.BirimKodu,
                ImportKey = t.ImportKey,
                FirstName = t.Ad ?? "?",
                LastName = t.Soyad ?? "?",
                TCNO = t.TCNo,
                EMail = t.Email,
                AcademicTitleId = t.UnvanKodu,

                GroupKey = t.EgitimBilgisiKodu.ToString(),


            });

            return await q2.ToListAsync();
        }

        public async Task<List<TeacherIV>> TeacherList(string GroupKey)
        {
            // The educator is joined to its own unit through BirimKodu, and DepartmentKey below is
            // that unit's parent Id. The left join to DersBilgisis can return the same instructor
            // once for each matching lesson row.
            var q = from educatorGroup in Db.OgretimElemaniGruplas

                    join edu in Db.EgitimBilgis on educatorGroup.EgitimBilgisiKodu equals edu.Id

                    join educator in Db.UyaPersonelBilgisis on educatorGroup.PersonelId equals educator.Id
                    join c in Db.Birims on educator.BirimKodu equals c.Id into cj
                    from unit in cj.DefaultIfEmpty()

                    join lesson in Db.DersBilgisis on edu.DersAcmaId equals lesson.DersAcmaId into lj
                    from lesson in lj.DefaultIfEmpty()
                    where edu.Yariyil == edu.Yariyil && edu.Yil == edu.Yil
                    select new { educator, unit, lesson, edu, educatorGroup };

            // GroupKey is matched against the session Id as a string. An empty or null key returns
            // instructors of all sessions.
            if (!String.IsNullOrEmpty(GroupKey)) q = q.Where(t => t.edu.Id.ToString() == GroupKey);

            // GroupKey is the session Id, which equals the ImportKey of the matching LessonIV. A
            // caller can therefore pass a lesson's ImportKey here to get that lesson's
            // instructors.
            var q2 = q.Select(t => new TeacherIV()
            {
                DepartmentKey = t.unit.UstBirimId.ToString(),
                UnitKey = t.educator.BirimKodu,
                ImportKey = t.educator.Id.ToString(),
                FirstName = t.educator.Ad ?? "?",
                LastName = t.educator.Soyad ?? "?",
                TCNO = t.educator.TCNo,
                EMail = t.educator.Email,
                AcademicTitleId = t.educator.UnvanKodu,

                GroupKey = t.edu.Id.ToString(),


            });

            return await q2.ToListAsync();
        }

        public async Task<List<SStudent>> StudentList(String GroupKey)
        {
            // Commas are added around both the stored list and the key so that only whole entries
            // match. For example, with OgrenciGrubu "12,125" the text searched is ",12,125,". Key
            // "12" matches, but key "25" does not, even though it is a substring. An entry written
            // with a space after the comma, as in "12, 125", will not match "125".
            var q = (from si in Db.StudentInfoViews
                     where ("," + si.OgrenciGrubu + ",").Contains("," + GroupKey + ",")
                     select si).AsQueryable();




            // GroupKey is copied from the student's full OgrenciGrubu list, not from the key that
            // was searched for. A student in several groups therefore carries the whole
            // comma-separated list in that field.
            var q2 = q.Select(t => new SStudent()
            {
                DepartmentKey = t.BolumKodu,
                UnitKey = t.BirimKodu,
                FirstName = t.Ad ?? "?",
                LastName = t.Soyad ?? "?",
                TCNO = t.TcKimlikNo,
                EMail = t.Email,
                StudentNumber = t.OgrenciNo,
                GroupKey = t.OgrenciGrubu
            });
            return await q2.ToListAsync();
        }



    }
}
