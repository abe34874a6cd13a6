/*
 * Declares the Student tenancy option set. Each of its six flags turns one home page section on or
 * off, and all default to enabled. Every flag shares the Display Name "Anasayfa" and differs only
 * by Description. IsClientBase is overridden to false.
 */
using System.ComponentModel.DataAnnotations;

namespace Velvidor
{
    public class StudentOptions : TenancyOption
    {
        public override string Name => "Student";

        [Display(Name = "Anasayfa", Description = "Yakşalan Etkinlikler")]
        public bool ActivityNext { get; set; } = true;

        [Display(Name = "Anasayfa", Description = "Son Girişler")]
        public bool ActivityLast { get; set; } = true;

        [Display(Name = "Anasayfa", Description = "Aktif Sınavlar")]
        public bool ExamList { get; set; } = true;

        [Display(Name = "Anasayfa", Description = "İstatistikler")]
        public bool Stats { get; set; } = true;

        [Display(Name = "Anasayfa", Description = "Eğitimler")]
        public bool CourseList { get; set; } = true;

        [Display(Name = "Anasayfa", Description = "Duyurular")]
        public bool AnnounceList { get; set; } = true;

        public override bool IsClientBase => false;
    }
}
