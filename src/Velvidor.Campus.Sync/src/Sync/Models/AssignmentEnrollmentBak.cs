/*
 * Flat record of one user's assignment enrollment: attempt count, first and last attempt times,
 * status, score with its description, and an optional file id. CourseId and GroupId are nullable
 * here but not in the exam and virtual-class records, so copying between them needs a null check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Velvidor.Campus.Models;
using Velvidor.Platform.Models;

namespace Velvidor.Campus.Sync.Models
{
    public class AssignmentEnrollmentBak
    {
        public int? CourseId { get; set; }

        public int? GroupId { get; set; }

        public int UserId { get; set; }

        public int AssignmentId { get; set; }

        public int CEId { get; set; }

        public int EnrollmentId { get; set; }

        public byte Status { get; set; }

        public int? Score { get; set; }

        public string ScoreDesc { get; set; }

        public int AttCount { get; set; }

        public DateTime? AttFirst { get; set; }

        public DateTime? AttLast { get; set; }

        public int? FileId { get; set; }

    }
}
