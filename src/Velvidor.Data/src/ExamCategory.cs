/*
 * Entity Framework Core entity for the Exam.ExamCategory table. Each category belongs to one
 * Course through CourseId, and any number of QuestionCategory rows can point back to it through
 * their Category navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("ExamCategory", Schema = "Exam")]
public class ExamCategory
{
    public int CourseId { get; set; }

    /// <summary>
    /// CategoryId alone is the primary key, so CourseId is a plain foreign key and does not scope
    /// category uniqueness.
    /// </summary>
    [Key]
    public int CategoryId { get; set; }

    [Required]
    [StringLength(100)]
    public string Name { get; set; }

    public int CUId { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CDate { get; set; }

    [Required]
    [StringLength(100)]
    public string CUName { get; set; }

    public int UUId { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime UDate { get; set; }

    [Required]
    [StringLength(100)]
    public string UUName { get; set; }

    [ForeignKey("CourseId")]
    [InverseProperty("ExamCategory")]
    public virtual Course Course { get; set; }

    /// <summary>
    /// Starts as an empty HashSet, so a new category never has a null collection and the same
    /// instance cannot be added twice.
    /// </summary>
    [InverseProperty("Category")]
    public virtual ICollection<QuestionCategory> QuestionCategory { get; set; } = new HashSet<QuestionCategory>();
}
