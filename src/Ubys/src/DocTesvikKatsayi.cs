/*
 * Holds one record of string-valued settings plus audit fields, with no AktifPasif value and no
 * ServisEnum reference. Every value, including Katsayi and Faaliyetgenelpuan, must be parsed
 * before use in arithmetic.
 */
using System;

namespace Ubys
{
    public partial class DocTesvikKatsayi
    {
        public int Id { get; set; }
        public string Kid { get; set; }
        public string EserTuru { get; set; }
        public string KatkiDuzeyi { get; set; }
        public string Aciklama { get; set; }
        public string Katsayi { get; set; }
        /// <summary>
        /// EndeksIds holds several ids in one string; this class defines no separator or parsing
        /// rule for it.
        /// </summary>
        public string EndeksIds { get; set; }
        public string AlanTur { get; set; }
        public string Faaliyetgenelpuan { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
