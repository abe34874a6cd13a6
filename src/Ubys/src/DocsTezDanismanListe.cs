/*
 * Holds one record with three int codes (YerId, TurId, AktifPasif), each paired with a ServisEnum
 * reference. All other values are strings, including year, order and names, so their format is not
 * checked.
 */
using System;

namespace Ubys
{
    public partial class DocsTezDanismanListe
    {
        public int Id { get; set; }
        public string Verikaynak { get; set; }
        public int YerId { get; set; }
        /// <summary>
        /// Ulke is a string in this class, while several neighbouring records store Ulke or UlkeId
        /// as an int, so a shared lookup needs a conversion.
        /// </summary>
        public string Ulke { get; set; }
        public string KayitId { get; set; }
        public string Yil { get; set; }
        public int TurId { get; set; }
        public string TezAdi { get; set; }
        public string DurumAdi { get; set; }
        public string YazarAdi { get; set; }
        public string YazarSoyadi { get; set; }
        public string UniversiteAd { get; set; }
        public string EnstituAd { get; set; }
        public string AbdAd { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        /// <summary>
        /// DanismanSirasi is a string, so sorting on it as text puts "10" before "2".
        /// </summary>
        public string DanismanSirasi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum Tur { get; set; }
        public virtual ServisEnum Yer { get; set; }
    }
}
