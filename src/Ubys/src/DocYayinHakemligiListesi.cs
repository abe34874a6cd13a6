/*
 * Holds one record with six int codes, five of which have ServisEnum references; Ulke does not.
 * The counts, year and score are strings, so their values and ranges go unchecked.
 */
using System;

namespace Ubys
{
    public partial class DocYayinHakemligiListesi
    {
        public int Id { get; set; }
        public string YayinId { get; set; }
        /// <summary>
        /// KapsamId and EndeksId pair with references named Kapsam and Endeks, without the
        /// Navigation suffix that the other references use, so the naming pattern cannot be relied
        /// on when searching.
        /// </summary>
        public int KapsamId { get; set; }
        public int HakemlikTuru { get; set; }
        public string YayinYeri { get; set; }
        public string HakemlikSayisi { get; set; }
        public int YayinDili { get; set; }
        /// <summary>
        /// Ulke has no ServisEnum reference, unlike the other int codes in this class.
        /// </summary>
        public int Ulke { get; set; }
        public string Sehir { get; set; }
        public int EndeksId { get; set; }
        public string AlanBilgisi { get; set; }
        public string AnahtarKelime { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        /// <summary>
        /// Yil, HakemlikSayisi and TesvPuan are strings; sorting by Yil as text gives the correct
        /// order only when every value has the same number of digits.
        /// </summary>
        public string Yil { get; set; }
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
        public virtual ServisEnum HakemlikTuruNavigation { get; set; }
        public virtual ServisEnum Kapsam { get; set; }
        public virtual ServisEnum YayinDiliNavigation { get; set; }
    }
}
