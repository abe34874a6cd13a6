/*
 * Holds the per-tenant settings for the assignment feature as a TenancyOption named "Assignment".
 * It has a master switch, teacher permissions, and separate file upload rules for teachers and for
 * students. Each setting carries DataAnnotations Display metadata with a group name and a
 * description.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor;

namespace Velvidor
{
    public class AssignmentOptions : TenancyOption
    {
        public override string Name => "Assignment";
        /// <summary>
        /// Marks this option set as not client-based, as the other option classes in this module
        /// also do.
        /// </summary>
        public override bool IsClientBase => false;

        [Display(Name = "Durum", Description = "Aktif")]
        public bool Enable { get; set; }

        [Display(Name = "Yetki", Description = "Eğitmen ödev ekleyebilir")]
        public bool TeacherAdding { get; set; }

        [Display(Name = "Yükleme", Description = "Eğitmen dosya boyutu limitini düzenleyebilir")]
        public bool TeacherFileSizeEdit { get; set; }

        [Display(Name = "Dosya", Description = "Eğitmen dosya yükleyebilir")]
        public bool FileEnable { get; set; } = true;

        [Display(Name = "Dosya", Description = "Dosya boyutu limiti (Eğitmen) (MB)")]
        public int FileSizeLimit { get; set; } = 50;

        [Display(Name = "Dosya", Description = "Dosya sayısı limiti (Eğitmen)")]
        public int FileCountLimit { get; set; } = 2;

        [Display(Name = "Dosya", Description = "Yüklenebilir dosya türleri (Eğitmen)")]
        public string FileTypes { get; set; } = ".pdf";

        [Display(Name = "Dosya", Description = "Öğrenci dosya yükleyebilir")]
        public bool StudentFileEnable { get; set; } = true;

        [Display(Name = "Yükleme", Description = "Dosya boyutu limiti (Öğrenci) (MB)")]
        public int StudentFileSizeLimit { get; set; } = 5;

        [Display(Name = "Dosya", Description = "Dosya sayısı limiti (Öğrenci)")]
        public int StudentFileCountLimit { get; set; } = 2;

        [Display(Name = "Dosya", Description = "Yüklenebilir dosya türleri (Öğrenci)")]
        public string StudentFileTypes { get; set; } = ".pdf";

    }
}
