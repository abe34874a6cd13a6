/*
 * Plain data record of one row keyed by a string YayinId, holding many text columns, audit fields
 * and eight int codes, seven of which sit beside a ServisEnum reference.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocEditorlukListesi
    {
        public int Id { get; set; }
        public string YayinId { get; set; }
        /// <summary>
        /// KapsamId and EndeksId pair with Kapsam and Endeks. Each other referenced code pairs with
        /// its own name plus Navigation, because a property with that exact name already exists.
        /// </summary>
        public int KapsamId { get; set; }
        public int EditorlukTur { get; set; }
        public int EditorGorev { get; set; }
        public string YayinAdi { get; set; }
        public string YazarAdi { get; set; }
        public string YazarSayisi { get; set; }
        /// <summary>
        /// No reference accompanies Ulke, so it is a bare int here.
        /// </summary>
        public int Ulke { get; set; }
        public string Sehir { get; set; }
        public string YayinEvi { get; set; }
        public int YayinDili { get; set; }
        public int EndeksId { get; set; }
        public string Yil { get; set; }
        /// <summary>
        /// Yil, BasTarih and BitTarih are strings, so this class does no date or year checking.
        /// </summary>
        public string BasTarih { get; set; }
        public string BitTarih { get; set; }
        public string Doi { get; set; }
        public string Issn { get; set; }
        public string Isbn { get; set; }
        public int ErisimTuru { get; set; }
        public string ErisimLinki { get; set; }
        public string AlanBilgisi { get; set; }
        public string AnahtarKelime { get; set; }
        public string YazarId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        /// <summary>
        /// TesvPuan is text, so any numeric use needs parsing first.
        /// </summary>
        public string TesvPuan { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum EditorGorevNavigation { get; set; }
        public virtual ServisEnum EditorlukTurNavigation { get; set; }
        public virtual ServisEnum Endeks { get; set; }
        public virtual ServisEnum ErisimTuruNavigation { get; set; }
        public virtual ServisEnum Kapsam { get; set; }
        public virtual ServisEnum YayinDiliNavigation { get; set; }
    }
}
