/*
 * Groups one enrollment's exam, content, assignment and virtual-class records with two group ids
 * and a change flag.
 */
using System.Collections.Generic;

namespace Velvidor.Campus.Sync.Models
{
    public class EnrollmentBak
    {
        /// <summary>
        /// Starts all four lists empty so callers can add without null checks; the public setters
        /// can still replace them with null.
        /// </summary>
        public EnrollmentBak()
        {
            Exam = new List<ExamEnrollmentBak>();
            Content = new List<ContentEnrollmentBak>();
            Assignment = new List<AssignmentEnrollmentBak>();
            VClass = new List<VClassEnrollmentBak>();
        }

        public List<ExamEnrollmentBak> Exam { get; set; }
        public List<ContentEnrollmentBak> Content { get; set; }
        public List<AssignmentEnrollmentBak> Assignment { get; set; }
        public List<VClassEnrollmentBak> VClass { get; set; }

        public int GroupId { get; set; }
        public int ChangedGroupId { get; set; }
        public bool HasChanged { get; set; }
    }
}
