/*
 * Maps an e-mail template row in the App schema: a required name and body, an optional subject of
 * up to 500 characters, and an integer Type. The remaining fields record who created and last
 * edited the template, by id and name, with CDate and UDate stored as SQL datetime columns. CUName
 * and UUName are required, so a row cannot be saved without both names set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("MailTemplate", Schema = "App")]
    public partial class MailTemplate
    {
        /// <summary>
        /// TemplateId is the single key; Type uses the numeric codes listed on that property.
        /// </summary>
        [Key]
        public int TemplateId { get; set; }
        [Required]
        [StringLength(50)]
        public string Name { get; set; }
        /// <summary>
        /// 1:registration,2:password,3:system,4:service,5:campaign,6:calendar
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// E-Posta konusu
        /// </summary>
        [StringLength(500)]
        public string Subject { get; set; }
        /// <summary>
        /// E-posta icerigi
        /// </summary>
        [Required]
        public string Body { get; set; }
        /// <summary>
        /// Kullanici_Silindi mi?
        /// </summary>
        public bool Deleted { get; set; }
        /// <summary>
        /// Kullanici_Olusturan_Id
        /// </summary>
        public int CUId { get; set; }
        /// <summary>
        /// Kullanici_Olusturma_Tarihi
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        /// <summary>
        /// Kullanici_Olusturan_Ad
        /// </summary>
        [Required]
        [StringLength(50)]
        public string CUName { get; set; }
        /// <summary>
        /// Kullanici_Duzenleme_Tarihi
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        /// <summary>
        /// Kullanici_Duzenleyen_Id
        /// </summary>
        public int UUId { get; set; }
        /// <summary>
        /// Kullanici_Duzenleyen_Ad
        /// </summary>
        [Required]
        [StringLength(50)]
        public string UUName { get; set; }
    }
}
