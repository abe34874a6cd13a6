/*
 * Holds one record with a main id/name pair, a second id/name pair, and exactly three numbered
 * keyword id/name pairs, all stored as strings, plus AktifPasif with its ServisEnum reference and
 * audit fields. No logic is defined.
 */
using System;

namespace Ubys
{
    public partial class DocTemelAlan
    {
        public int Id { get; set; }
        public string TuakId { get; set; }
        public string TemelAlanId { get; set; }
        public string TemelAlanAd { get; set; }
        public string BilimAlanId { get; set; }
        public string BilimAlanAd { get; set; }
        /// <summary>
        /// The three keyword slots are fixed properties, so a fourth keyword needs a new pair of
        /// properties and every mapping that reads them must change.
        /// </summary>
        public string Anahtarkelime1Id { get; set; }
        public string Anahtarkelime1Ad { get; set; }
        public string Anahtarkelime2Id { get; set; }
        public string Anahtarkelime2Ad { get; set; }
        public string Anahtarkelime3Id { get; set; }
        public string Anahtarkelime3Ad { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
    }
}
