/*
 * Flat record of one exam session: its start and optional end, how it ended, question counts,
 * score and a deleted flag, together with its answers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Velvidor.Platform.Models;

namespace Velvidor.Campus.Sync.Models
{
    public class ExamSessionBak
    {
        public int ExamId { get; set; }

        public int UserId { get; set; }

        public int CEId { get; set; }

        public int EnrollmentId { get; set; }

        public int SessionId { get; set; }

        public byte Status { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public bool EndAuto { get; set; }

        public byte EndType { get; set; }

        public int QCount { get; set; }

        public int RCount { get; set; }

        public int WCount { get; set; }

        public decimal Score { get; set; }

        public bool Deleted { get; set; }

        public int CCount { get; set; }

        /// <summary>
        /// Declared as ICollection and left null when not set; the answer records carry matching
        /// ExamId, UserId, EnrollmentId and SessionId.
        /// </summary>
        public virtual ICollection<ExamAnswerBak> ExamAnswer { get; set; }
    }
}
