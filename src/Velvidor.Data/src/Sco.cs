/*
 * Maps Scorm.Sco rows, keyed by ScoId and grouped by the required TrainingId string. Most
 * descriptive columns are optional strings of up to 255 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("Sco", Schema = "Scorm")]
    public class Sco
    {
        [Required]
        [StringLength(255)]
        public string TrainingId { get; set; }
        [Key]
        public int ScoId { get; set; }
        [StringLength(255)]
        public string Identifier { get; set; }
        /// <summary>
        /// ParentId has no [ForeignKey] or navigation here, so any link to another row is left to
        /// the queries that read it.
        /// </summary>
        public int? ParentId { get; set; }
        [StringLength(255)]
        public string IdentifierRef { get; set; }
        [StringLength(255)]
        public string Title { get; set; }
        [StringLength(255)]
        public string ScoType { get; set; }
        public bool? IsVisible { get; set; }
        [StringLength(1000)]
        public string Href { get; set; }
        [StringLength(255)]
        public string ParametersString { get; set; }
        [StringLength(200)]
        public string DataFromLMS { get; set; }
        [StringLength(255)]
        public string PreRequisitesType { get; set; }
        /// <summary>
        /// MasteryScore and MaxTimeAllowed are stored as text, not numbers, so callers must parse
        /// them before comparing or calculating.
        /// </summary>
        [StringLength(255)]
        public string MasteryScore { get; set; }
        [StringLength(255)]
        public string MaxTimeAllowed { get; set; }
        [StringLength(255)]
        public string TimeLimitAction { get; set; }
        public int? Sequence { get; set; }
        public int? TheLevel { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        [Required]
        [StringLength(255)]
        public string CUName { get; set; }
        /// <summary>
        /// Unlike on StorageFile, UDate and UUId are non-nullable and UUName is required, so every
        /// row needs update values even when first inserted.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        [Required]
        [StringLength(255)]
        public string UUName { get; set; }
    }
}
