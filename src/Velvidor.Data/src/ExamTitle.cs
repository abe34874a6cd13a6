/*
 * Entity for Exam.ExamTitle linking an exam to a title number, with both ExamId and TitleId marked
 * as key, plus CUId and a datetime CDate. ExamId also joins to Exam.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    /// <summary>
    /// عناوین ازمون
    /// </summary>
    [Table("ExamTitle", Schema = "Exam")]
    public class ExamTitle
    {
        /// <summary>
        /// شماره آزمون
        /// </summary>
        [Key]
        public int ExamId { get; set; }
        /// <summary>
        /// شماره عنوان
        ///
        /// </summary>
        [Key]
        public int TitleId { get; set; }
        public int CUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }

        /// <summary>
        /// ForeignKey names the ExamId property as a string, so renaming either side breaks the
        /// join.
        /// </summary>
        [ForeignKey("ExamId")]
        [InverseProperty("ExamTitle")]
        public virtual Exam Exam { get; set; } = null!;
    }
}
