/*
 * Holds one student-enrolment row from the student-list service, filled by System.Text.Json
 * matching each property name to a JSON key exactly.
 */
using Velvidor.Campus.Models;

namespace Velvidor.Campus.Galdarel
{
    public class BrivoviaOgrenci
    {
        public string DERS_HAR_ID { get; set; }
        public string OGR_NO { get; set; }
        /// <summary>
        /// The enrolment mappers hash this value as the password when it has at least five
        /// characters, otherwise OGR_NO under the same rule.
        /// </summary>
        public string TCKIMLIKNO { get; set; }
        public string ADI { get; set; }
        public string SOYADI { get; set; }
        public string FAKULTE { get; set; }
        public string BOLUM { get; set; }
        public string PROGRAM { get; set; }
        public string SINIF { get; set; }
        public string KAYIT_TARIH { get; set; }
        public string OGRENIM_DURUM { get; set; }
        public string DERS_KOD { get; set; }
        public string DERS_AD { get; set; }
        public string SUBE_KOD { get; set; }
        public string TEO_SAAT { get; set; }
        public string UYG_SAAT { get; set; }
        public string LAB_SAAT { get; set; }
        public string DERS_KREDI { get; set; }
        public string DERS_AKTS { get; set; }
        public string OGRETIM_ELEMANI { get; set; }
        /// <summary>
        /// "0" maps to Gender 2 in SStudent and to "M" in StudentImport; any other value, null
        /// included, gives 1 or "F".
        /// </summary>
        public string KIMLIK_CINSIYET_ID { get; set; }
        public string EPOSTA1 { get; set; }
        public string GSM1 { get; set; }
        public string FOTO_URL { get; set; }
    }
}
