/*
 * Holds per-tenant exam settings under the name "Exam". They cover a confirmation message, a
 * switch that closes new sessions, several behaviour flags, and a group of log storage settings.
 * Only the first two settings carry Display metadata.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor;

namespace Velvidor
{
    public class ExamOptions : TenancyOption
    {
        public override string Name => "Exam";
        public override bool IsClientBase => false;

        [Display(Name = "Onay Mesajı")]
        public string ConfirmMessage { get; set; }

        [Display(Name = "Oturumlar", Description = "Yeni Oturumları Kapat")]
        public bool DisableSessions { get; set; }

        /// <summary>
        /// Batch and continue-from-end start as true, and every other flag in this class starts as
        /// false.
        /// </summary>
        public bool TeacherBatchEnable { get; set; } = true;
        public bool ContinueSessionFromEnd { get; set; } = true;
        public bool ScoreLive { get; set; }
        public bool TeacherOpenDates { get; set; }
        public bool Experimental { get; set; }
        public bool Secured { get; set; }

        /// <summary>
        /// The log settings have no initializers, so the provider, connection and database strings
        /// are null until they are set.
        /// </summary>
        public bool LogsEnable { get; set; }
        public string LogsProvider { get; set; }
        public string LogsConnection { get; set; }
        public string LogsDatabase { get; set; }

    }
}
