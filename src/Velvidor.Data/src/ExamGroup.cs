/*
 * Entity Framework Core entity for the Exam.ExamGroup table that pairs one Exam with one Group. It
 * also carries a set of integer counters for that pair. Both ids are marked as keys, and each is
 * also the foreign key of its own navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

/// <summary>
/// The four indexes cover ExamId alone, GroupId alone and the pair in both column orders, so
/// lookups by either id or by both can be served by an index.
/// </summary>
[Table("ExamGroup", Schema = "Exam")]
[Index("ExamId", "GroupId", Name = "_dta_index_ExamGroup_10_888390234__K1_K2")]
[Index("GroupId", Name = "_dta_index_ExamGroup_10_888390234__K2")]
[Index("GroupId", "ExamId", Name = "_dta_index_ExamGroup_10_888390234__K2_K1_6_7_8_9_10_11_15")]
[Index("ExamId", Name = "_dta_index_ExamGroup_5_109347554__K1")]
public class ExamGroup
{
    [Key]
    public int ExamId { get; set; }

    [Key]
    public int GroupId { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CDate { get; set; }

    public int CUId { get; set; }

    [Required]
    [StringLength(100)]
    public string CUName { get; set; }

    /// <summary>
    /// None of the counters has a default set here, so a new instance starts every one at 0.
    /// </summary>
    public int SCount { get; set; }

    public int ACount { get; set; }

    public int RCount { get; set; }

    public int WCount { get; set; }

    public int ECount { get; set; }

    public int CCount { get; set; }

    public int NoneCount { get; set; }

    public int ViewCount { get; set; }

    public int CompletedCount { get; set; }

    public int SNewCount { get; set; }

    /// <summary>
    /// InverseProperty ties this navigation and the Group one to the ExamGroup collections on Exam
    /// and Group respectively, which keeps the two relationships from being paired up wrongly.
    /// </summary>
    [ForeignKey("ExamId")]
    [InverseProperty("ExamGroup")]
    public virtual Exam Exam { get; set; }

    [ForeignKey("GroupId")]
    [InverseProperty("ExamGroup")]
    public virtual Group Group { get; set; }
}
