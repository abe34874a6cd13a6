/*
 * Maps the link between an assignment and a title id to Assign.AssignmentTitle, keyed on the two
 * ids together, with creation date and creator id. Only the assignment side has a navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AssignmentTitle", Schema = "Assign")]
    public class AssignmentTitle
    {
        [Key]
        public int AssignmentId { get; set; }
        [Key]
        public int TitleId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Data.Assignment.AssignmentTitle))]
        public virtual Assignment Assignment { get; set; }
    }
}
