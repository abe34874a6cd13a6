/*
 * Flat record of one user's exam enrollment: status, a nullable decimal score, attempt count and
 * times, and the sessions it holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Velvidor.Campus.Models;
using Velvidor.Platform.Models;

namespace Velvidor.Campus.Sync.Models
{


    public class ExamEnrollmentBak
    {
        public int CourseId { get; set; }

        public int GroupId { get; set; }

        public int UserId { get; set; }

        public int CEId { get; set; }

        public int ExamId { get; set; }

        public int EnrollmentId { get; set; }

        public byte Status { get; set; }

        public decimal? Score { get; set; }

        public string ScoreDesc { get; set; }

        public int? SessionId { get; set; }

        public int AttCount { get; set; }

        public DateTime? AttFirst { get; set; }

        public DateTime? AttLast { get; set; }

        /// <summary>
        /// Null until assigned, since no constructor fills it. Note that SessionId above is
        /// nullable, while SessionId in ExamSessionBak is a plain int.
        /// </summary>
        public virtual List<ExamSessionBak> ExamSession { get; set; }
    }
}
