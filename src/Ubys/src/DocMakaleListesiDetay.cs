/*
 * Plain data record of one detailed row keyed by a string YayinId, with many text columns, audit
 * fields and seven int codes, six of which sit beside a ServisEnum reference.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocMakaleListesiDetay
    {
        public int Id { get; set; }
        public string YayinId { get; set; }
        /// <summary>
        /// KapsamId, EndeksId and MakaleTuruId pair with Kapsam, Endeks and MakaleTuru. HakemTur,
        /// ErisimTuru and AktifPasif pair with Navigation-suffixed references, because their plain
        /// names are already taken.
        /// </summary>
        public int KapsamId { get; set; }
        public int HakemTur { get; set; }
        public int EndeksId { get; set; }
        public string MakaleAdi { get; set; }
        public string YazarAdi { get; set; }
        public string YazarSayisi { get; set; }
        public int Ulke { get; set; }
        public string Sehir { get; set; }
        public string DergiAdi { get; set; }
        /// <summary>
        /// YayinDili here is a string kept alongside YayinDiliAdi, with no ServisEnum reference,
        /// whereas on DocBildiriListesiDetay, DocEditorlukListesi and DocKitapListesiDetayV1 it is
        /// an int with a reference.
        /// </summary>
        public string YayinDili { get; set; }
        public string YayinDiliAdi { get; set; }
        /// <summary>
        /// Ay, Yil and the page columns are strings, so no range or date checks apply in this
        /// class.
        /// </summary>
        public string Ay { get; set; }
        public string Yil { get; set; }
        public string Cilt { get; set; }
        public string Sayi { get; set; }
        public string IlkSayfa { get; set; }
        public string SonSayfa { get; set; }
        public string Doi { get; set; }
        public string Issn { get; set; }
        public int ErisimTuru { get; set; }
        public string ErisimLinki { get; set; }
        public string AtifSayisi { get; set; }
        public string AlanBilgisi { get; set; }
        public string AnahtarKelime { get; set; }
        /// <summary>
        /// OzelSayi is a string here, while on DocBildiriListesiDetay it is an int with a
        /// reference.
        /// </summary>
        public string OzelSayi { get; set; }
        public string OzelSayiAd { get; set; }
        public string Sponsor { get; set; }
        public string YazarId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public int MakaleTuruId { get; set; }
        public string TesvPuan { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum Endeks { get; set; }
        public virtual ServisEnum ErisimTuruNavigation { get; set; }
        public virtual ServisEnum HakemTurNavigation { get; set; }
        public virtual ServisEnum Kapsam { get; set; }
        public virtual ServisEnum MakaleTuru { get; set; }
    }
}
