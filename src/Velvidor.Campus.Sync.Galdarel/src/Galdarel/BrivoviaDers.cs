/*
 * Holds one lesson row from the lesson-list service, filled by System.Text.Json, which matches
 * each property name to a JSON key exactly and case-sensitively, so renaming a property leaves it
 * null.
 */
using Velvidor.Campus.Models;

namespace Velvidor.Campus.Galdarel
{
    public class BrivoviaDers
    {
        public string DERS_HAR_ID { get; set; }
        public string DONEM_AD { get; set; }
        public string DONEM_ID { get; set; }
        public string DERS_KODU { get; set; }
        public string DERS_ADI { get; set; }
        public string DERS_ADI_EN { get; set; }
        /// <summary>
        /// Every field is a string, numeric ones included; LessonAsync and TeacherAsync copy most
        /// of them unchanged, converting only SINIF and KREDI with ToInt.
        /// </summary>
        public string DERS_YUKU_TEORIK { get; set; }
        public string DERS_YUKU_UYGULAMA { get; set; }
        public string FAK_KOD { get; set; }
        public string FAK_AD { get; set; }
        public string FAK_AD_EN { get; set; }
        public string BOL_AD { get; set; }
        public string BOL_AD_EN { get; set; }
        public string PROG_ID { get; set; }
        public string PROG_AD { get; set; }
        public string PROG_AD_EN { get; set; }
        public string DERS_SUBE_KOD { get; set; }
        public string AKTS { get; set; }
        public string KREDI { get; set; }
        public string SINIF { get; set; }
        public string PROG_TIP { get; set; }
        public string OGRETIM_ELEMANI { get; set; }
        public string OGRETIM_ELEMANI_TC { get; set; }
    }
}
