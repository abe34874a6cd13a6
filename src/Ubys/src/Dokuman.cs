/*
 * Holds one record with a name, a Guid, text fields and an int type code, and no ServisEnum
 * reference. Unlike its neighbours, KaydetmeTarihi and KaydedenKullaniciId are nullable here.
 */
using System;

namespace Ubys
{
    public partial class Dokuman
    {
        public int Id { get; set; }
        public string Ad { get; set; }
        /// <summary>
        /// GuidAd is a non-nullable Guid, so it holds Guid.Empty until it is set.
        /// </summary>
        public Guid GuidAd { get; set; }
        public string Etiket { get; set; }
        public string Aciklama { get; set; }
        public int DokumanUzantiTuruId { get; set; }
        public DateTime? KaydetmeTarihi { get; set; }
        public int? KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
