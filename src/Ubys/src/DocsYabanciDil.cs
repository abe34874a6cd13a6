/*
 * Holds one record with three int codes (DilId, DonemId, AktifPasif), each paired with a
 * ServisEnum reference, plus string exam id/name, scores, year and an extra flag-like string.
 */
using System;

namespace Ubys
{
    public partial class DocsYabanciDil
    {
        public int Id { get; set; }
        public string Yid { get; set; }
        public int DilId { get; set; }
        public string DilSinavId { get; set; }
        public string DilSinavAd { get; set; }
        /// <summary>
        /// Puan and Esdegerpuan are strings, so comparing scores needs a parse, and a missing or
        /// non-numeric value must be handled by the caller.
        /// </summary>
        public string Puan { get; set; }
        public string Esdegerpuan { get; set; }
        public string Yil { get; set; }
        public int DonemId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        /// <summary>
        /// Sinavbilgisiyok is a string, not a bool, so its accepted values are not defined here.
        /// </summary>
        public string Sinavbilgisiyok { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum Dil { get; set; }
        public virtual ServisEnum Donem { get; set; }
    }
}
