/*
 * Stores one score for a single-course exam application, keyed to that application, with the usual
 * audit fields and a soft-delete flag.
 */
using System;

namespace Ubys
{
    public partial class OgrenciTekDersSinavDegerlendirmeDetay
    {
        public int Id { get; set; }
        public int TekDersSinavBasvurusuId { get; set; }
        /// <summary>
        /// The score is a decimal with no range enforced here.
        /// </summary>
        public decimal OgrenciPuan { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual TekDersSinavBasvurusu TekDersSinavBasvurusu { get; set; }
    }
}
