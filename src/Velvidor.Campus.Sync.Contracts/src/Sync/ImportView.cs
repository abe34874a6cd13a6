/*
 * Summarizes one past import for listing: its type, context, scope, source file, uploader, time
 * and row counts. StatusFormat turns the numeric Status into an HTML badge, so the view receives
 * markup rather than plain text.
 */
using System;

namespace Velvidor.Campus.Sync
{
    public class ImportView
    {
        public int ImportType { get; set; }

        public int ContextId { get; set; }
        public int ImportId { get; set; }

        public int? FacultyId { get; set; }
        public string FacultyName { get; set; }
        public int? DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public int? UnitId { get; set; }
        public string UnitName { get; set; }

        public int? CourseId { get; set; }
        public string CourseName { get; set; }
        public bool Iteration { get; set; }

        public string? FileUrl { get; set; }
        public string? FileName { get; set; }

        public string ContextName { get; set; }
        public string ContextKey { get; set; }
        public string ContextColor { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// 0:Yüklenemedi, 1:Yüklendi, 2:Tamamlandı, 3:Veriler yüklenemedi
        /// </summary>
        public int Status { get; set; }
        public DateTime CDate { get; set; }
        /// <summary>
        /// Recomputed from CDate on each read.
        /// </summary>
        public string DateFormat => CDate.ToFDate(true);
        public int CUId { get; set; }
        public string CUName { get; set; }
        /// <summary>
        /// Checks Status against 0 to 3 in turn; any other value, including a negative one, yields
        /// "-".
        /// </summary>
        public string StatusFormat
        {
            get
            {
                if (Status == 0)
                {
                    return "<span class=\"badge border border-danger text-danger\">Yüklenemedi</span>";
                }

                if (Status == 1)
                {
                    return "<span class=\"badge border border-primary text-primary\">Yüklendi</span>";
                }

                if (Status == 2)
                {
                    // A completed import with invalid rows shows the count instead of
                    // "Tamamlandı". A WarningCount of 3 gives a warning badge reading " 3
                    // geçersiz", while 0 falls through to the success badge.
                    if (WarningCount > 0)
                    {
                        return $"<span class=\"badge border border-warning text-warning\"> {WarningCount} geçersiz</span>";
                    }

                    return "<span class=\"badge border border-success text-success\">Tamamlandı</span>";
                }

                if (Status == 3)
                {
                    return "<span class=\"badge border border-danger text-danger\">Veriler yüklenemedi</span>";
                }

                return "-";
            }
        }

        /// <summary>
        /// These counts are plain settable values; only WarningCount feeds StatusFormat.
        /// </summary>
        public int AddedCount { get; set; }
        public int UpdatedCount { get; set; }
        public int SameCount { get; set; }
        public int WarningCount { get; set; }
        public string Url { get; set; }
    }
}
