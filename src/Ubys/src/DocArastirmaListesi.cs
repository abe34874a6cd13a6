/*
 * Plain data record of one entry with mostly text columns and four int codes, each paired with a
 * ServisEnum reference, plus audit fields. Its date-like and count-like values are kept as
 * strings.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocArastirmaListesi
    {
        public int Id { get; set; }
        public string Sid { get; set; }
        public int TurId { get; set; }
        public string Adi { get; set; }
        public string Icerik { get; set; }
        public string Yer { get; set; }
        /// <summary>
        /// Kapsam is the int, and its reference is KapsamNavigation; the suffix keeps the two
        /// member names apart. AktifPasif follows the same pattern, while TurId and UnvanId sit
        /// beside Tur and Unvan.
        /// </summary>
        public int Kapsam { get; set; }
        public string Sure { get; set; }
        /// <summary>
        /// Bastar, Bittar and YoksisGuncellemeTarihi are strings, so no date checking happens here,
        /// and comparing them as strings need not match date order.
        /// </summary>
        public string Bastar { get; set; }
        public string Bittar { get; set; }
        public int UnvanId { get; set; }
        public string KurumAd { get; set; }
        public string KurumId { get; set; }
        public string KisiSayisi { get; set; }
        public string UlkeSehir { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public string TesvPuan { get; set; }
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum KapsamNavigation { get; set; }
        public virtual ServisEnum Tur { get; set; }
        public virtual ServisEnum Unvan { get; set; }
    }
}
