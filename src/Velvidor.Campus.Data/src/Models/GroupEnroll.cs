/*
 * A flat record of one person's place in a group. It combines user identity and photo, course and
 * group ids, enrollment state such as cancellation, completion, control and progress percent, and
 * payment amounts with a confirmation flag. It holds no behavior, so the shape and any validation
 * come from whoever fills it.
 */
using System;

namespace Velvidor.Models
{
    public class GroupEnroll
    {
        public bool IsTeacher { get; set; }
        public int UserId { get; set; }
        public int EnrollmentId { get; set; }
        public string UserName { get; set; }
        public decimal Score { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string IdentityNo { get; set; }
        public string StudentNo { get; set; }
        public string PhotoUrl { get; set; }
        public int Gender { get; set; }
        public int Status { get; set; }
        public bool Enable { get; set; }
        public int CourseId { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// EnrollKey is a Guid, separate from the integer EnrollmentId.
        /// </summary>
        public Guid EnrollKey { get; set; }
        public bool Canceled { get; set; }
        public DateTime EnrollDate { get; set; }
        public int EnrollPercent { get; set; }
        public bool Completed { get; set; }
        public bool Control { get; set; }
        /// <summary>
        /// Nothing here ties Payment to Price or to PaymentConfirm; any such rule lives with the
        /// code that sets them.
        /// </summary>
        public decimal Payment { get; set; }
        public bool PaymentConfirm { get; set; }
        public decimal Price { get; set; }
    }
}
