/*
 * Maps rows of VClass.VClassTitle that link a VClass to a TitleId, along with CUId and a CDate
 * stored as SQL datetime.
 */
namespace Velvidor.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("VClassTitle", Schema = "VClass")]
    public class VClassTitle
    {
        [Key]
        public int VClassId { get; set; }

        /// <summary>
        /// TitleId carries [Key] together with VClassId, pairing the two columns.
        /// </summary>
        [Key]
        public int TitleId { get; set; }

        public int CUId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }

        [ForeignKey("VClassId")]
        [InverseProperty("VClassTitle")]
        public virtual VClass VClass { get; set; }
    }
}
