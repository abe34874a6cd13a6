/*
 * Maps Support.Ticket, a support request from a user under one SupportTitle and one company,
 * optionally tied to a course, an enrollment, a faculty, a unit and a managing user. Its messages,
 * actions and attached files are collections that the constructor starts empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Ticket", Schema = "Support")]
    public class Ticket
    {
        public Ticket()
        {
            TicketMessage = new HashSet<TicketMessage>();
            TicketAction = new HashSet<TicketAction>();
            TicketFile = new HashSet<TicketFile>();
        }

        [Key]
        public int TicketId { get; set; }
        public int? CourseId { get; set; }
        public int? EnrollmentId { get; set; }
        public int? FacultyId { get; set; }
        public int? ManagerId { get; set; }
        public int TitleId { get; set; }
        public int? UnitId { get; set; }
        /// <summary>
        /// User and Manager are both User navigations, so UserId and ManagerId are two separate
        /// links to the same table. Only ManagerId may be null.
        /// </summary>
        public int UserId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// The row stays in the table whatever this flag holds, so each query decides whether to
        /// filter on it.
        /// </summary>
        public bool Deleted { get; set; }
        public string Description { get; set; }
        public int Status { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime TicketDate { get; set; }
        public virtual ICollection<TicketMessage> TicketMessage { get; set; }
        public virtual ICollection<TicketAction> TicketAction { get; set; }
        public virtual Course Course { get; set; }
        public virtual Enrollment Enrollment { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual User Manager { get; set; }
        public virtual SupportTitle Title { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual User User { get; set; }
        /// <summary>
        /// TicketFile rows also carry an optional MessageId, so a file can belong to the ticket
        /// alone or to one of its messages as well.
        /// </summary>
        public virtual ICollection<TicketFile> TicketFile { get; set; }
    }
}
