/*
 * Plain data record of one detailed row keyed by a string YayinId, with many text columns, audit
 * fields and six int codes, five of which sit beside a ServisEnum reference.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocKitapListesiDetayV1
    {
        public int Id { get; set; }
        public string YayinId { get; set; }
        /// <summary>
        /// KapsamId pairs with Kapsam, while KatkiDuzeyi, YayinDili, BasimTuru and AktifPasif pair
        /// with references that carry a Navigation suffix, since each int already takes the plain
        /// name.
        /// </summary>
        public int KapsamId { get; set; }
        /// <summary>
        /// KitapTurId is a string with no reference, unlike the int codes.
        /// </summary>
        public string KitapTurId { get; set; }
        public string KitapTur { get; set; }
        public string KitapAdi { get; set; }
        /// <summary>
        /// Here KatkiDuzeyi has a ServisEnum reference beside it, whereas the int of the same name
        /// on DersProgramOgrenmeCiktisiKatkisi stands alone.
        /// </summary>
        public int KatkiDuzeyi { get; set; }
        public string BolumAdi { get; set; }
        public string YazarAdi { get; set; }
        public string YazarSayisi { get; set; }
        public string EditorAdi { get; set; }
        public int Ulke { get; set; }
        public string Sehir { get; set; }
        public string YayinEvi { get; set; }
        public int YayinDili { get; set; }
        /// <summary>
        /// Yil and the page and count columns are strings, so parsing and validation fall to the
        /// reader.
        /// </summary>
        public string Yil { get; set; }
        public string Isbn { get; set; }
        public string KacinciBasim { get; set; }
        public string SayfaSayisi { get; set; }
        public string BolumIlkSayfa { get; set; }
        public string BolumSonSayfa { get; set; }
        public int BasimTuru { get; set; }
        public string ErisimLinki { get; set; }
        public string AtifSayisi { get; set; }
        public string AlanBilgisi { get; set; }
        public string AnahtarKelime { get; set; }
        public string YazarId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public string TesvPuan { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum BasimTuruNavigation { get; set; }
        public virtual ServisEnum Kapsam { get; set; }
        public virtual ServisEnum KatkiDuzeyiNavigation { get; set; }
        public virtual ServisEnum YayinDiliNavigation { get; set; }
    }
}
