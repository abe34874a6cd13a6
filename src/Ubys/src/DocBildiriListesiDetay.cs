/*
 * Plain data record of one detailed row keyed by a string YayinId, with many text columns, audit
 * fields and seven int codes. Six of those codes sit beside a ServisEnum reference, and no logic
 * here keeps a code and its reference in step.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocBildiriListesiDetay
    {
        public int Id { get; set; }
        public string YayinId { get; set; }
        /// <summary>
        /// KapsamId pairs with the Kapsam reference, while BasimTuru, BildiriSunumTuru, OzelSayi,
        /// YayinDili and AktifPasif pair with references suffixed Navigation, because a second
        /// member cannot share their names.
        /// </summary>
        public int KapsamId { get; set; }
        /// <summary>
        /// BildiriTurId is a string rather than an int and has no reference beside it, unlike the
        /// int codes in this class.
        /// </summary>
        public string BildiriTurId { get; set; }
        public string BildiriTur { get; set; }
        public string BildiriAdi { get; set; }
        public string YazarAdi { get; set; }
        public string YazarSayisi { get; set; }
        /// <summary>
        /// Ulke is an int with no reference in this class, while Sehir next to it is free text.
        /// </summary>
        public int Ulke { get; set; }
        public string Sehir { get; set; }
        public string EtkinlikAdi { get; set; }
        public int YayinDili { get; set; }
        /// <summary>
        /// Dates, page numbers, counts and TesvPuan are all strings, so parsing and validation are
        /// left to the reader.
        /// </summary>
        public string EtkinlikBasTarihi { get; set; }
        public string EtkinlikBitTarihi { get; set; }
        public string YayinDurumu { get; set; }
        public string BasimTarihi { get; set; }
        public string Cilt { get; set; }
        public string Sayi { get; set; }
        public string IlkSayfa { get; set; }
        public string SonSayfa { get; set; }
        public string Doi { get; set; }
        public string Issn { get; set; }
        public string PrintIsbn { get; set; }
        public string Sponsor { get; set; }
        public int BasimTuru { get; set; }
        public string ErisimLinki { get; set; }
        public string AtifSayisi { get; set; }
        public string AlanBilgisi { get; set; }
        public string AnahtarKelime { get; set; }
        public int OzelSayi { get; set; }
        public string YazarId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public string TesvPuan { get; set; }
        public int BildiriSunumTuru { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum BasimTuruNavigation { get; set; }
        public virtual ServisEnum BildiriSunumTuruNavigation { get; set; }
        public virtual ServisEnum Kapsam { get; set; }
        public virtual ServisEnum OzelSayiNavigation { get; set; }
        public virtual ServisEnum YayinDiliNavigation { get; set; }
    }
}
