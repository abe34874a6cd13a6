/*
 * Holds per-tenant switches for the content feature under the name "Content". These cover a master
 * switch, SCORM 1.2 and SCORM 2004 support, beta features and progress tracking, and every flag
 * starts as false. The class also keeps the list of file types that teachers may upload.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor;

namespace Velvidor
{
    public class ContentOptions : TenancyOption
    {
        public override string Name => "Content";
        public override bool IsClientBase => false;

        [Display(Name = "Durum", Description = "Aktif")]
        public bool Enable { get; set; }

        [Display(Name = "Scorm", Description = "Scorm 1.2 açık")]
        public bool Scorm12 { get; set; }

        [Display(Name = "Scorm", Description = "Scorm 2004 açık")]
        public bool Scorm2004 { get; set; }

        [Display(Name = "Beta", Description = "Beta özellikler açık")]
        public bool Experimental { get; set; }

        [Display(Name = "Takip", Description = "İlerleme takibi açık")]
        public bool Tracking { get; set; }

        /// <summary>
        /// The extensions are kept as one string, ".pdf" by default, in the same form as the
        /// assignment settings.
        /// </summary>
        [Display(Name = "Dosya", Description = "Yüklenebilir dosya türleri (Eğitmen)")]
        public string FileTypes { get; set; } = ".pdf";

    }
}
