using System;
using System.Collections.Generic;

namespace Ubys
{
    /// <summary>
    /// BasvuruKimlikEgitim:ögrencinin basvuruyapabilmesi için yüklemesı gereken egitimsel belgelere ait bilgilerini saklıyor
    /// </summary>
    public class BasvuruKimlikEgitim
    {
        /// <summary>
        /// Starts the preference collection empty, so a freshly built education record can take
        /// preferences at once and loops over it run zero times rather than throwing.
        /// </summary>
        public BasvuruKimlikEgitim()
        {
            // Each BasvuruTercih linked here points back to this education record; the set holds
            // each instance once, so adding the same object again has no effect.
            BasvuruTercihs = new HashSet<BasvuruTercih>();
        }

        /// <summary>
        /// BasvuruKimlikEgitim
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// BasvuruKimlik.
        /// </summary>
        public int BasvuruKimlikId { get; set; }
        /// <summary>
        /// 10% durum
        /// </summary>
        public bool? YuzdeOnDurumu { get; set; }
        /// <summary>
        /// Mezuniyet Tarihi
        /// </summary>
        public DateTime? LiseMezuniyetTarihi { get; set; }
        /// <summary>
        /// Mezuniyet okulu
        /// </summary>
        public string LiseMezuniyetOkulu { get; set; }
        /// <summary>
        /// Lise
        /// </summary>
        public decimal? LiseMezuniyetPuani { get; set; }
        /// <summary>
        /// Ols
        /// </summary>
        public int? BasvuruOlcutId { get; set; }
        /// <summary>
        /// Basvuru kosullarına göre ogrencinin aldıgı puan
        /// </summary>
        public decimal? BasvuruOlcutPuani { get; set; }
        /// <summary>
        /// Puan
        /// </summary>
        public decimal? OzelYetenekPuani { get; set; }
        /// <summary>
        /// Obp
        /// </summary>
        public decimal? Obp { get; set; }
        /// <summary>
        /// Okulkod
        /// </summary>
        public int? OkulKod { get; set; }
        /// <summary>
        /// Okultur
        /// </summary>
        public int? OkulTur { get; set; }
        /// <summary>
        /// AlanKolBolum
        /// </summary>
        public int? AlanKolBolum { get; set; }
        /// <summary>
        /// LiseBaslamaTarihi
        /// </summary>
        public DateTime? LiseBaslamaTarihi { get; set; }
        /// <summary>
        /// LiseBitisTarihi
        /// </summary>
        public DateTime? LiseBitisTarihi { get; set; }
        /// <summary>
        /// OgretmenlikYGSSirasi
        /// </summary>
        public int? OgretmenlikYgssirasi { get; set; }
        /// <summary>
        /// YGSEnIyiSira
        /// </summary>
        public int? YgsenIyiSira { get; set; }
        /// <summary>
        /// EnYuksekYgs
        /// </summary>
        public decimal? EnYuksekYgs { get; set; }
        /// <summary>
        /// BirOncekiSeneYerlesmeDurumu
        /// </summary>
        public bool? BirOncekiSeneYerlesmeDurumu { get; set; }
        /// <summary>
        /// SporMezunuDurumu
        /// </summary>
        public bool? SporMezunuDurumu { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? BasvuruSporBransiTuruId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? BasvuruSporYiliTuruId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? BasvuruSporOzGecmisPuanId { get; set; }
        /// <summary>
        /// SporUygulamaPuani
        /// </summary>
        public decimal? SporUygulamaPuani { get; set; }
        /// <summary>
        /// MilliSporcuDurumu
        /// </summary>
        public bool? MilliSporcuDurumu { get; set; }
        /// <summary>
        /// BirimYoksisId
        /// </summary>
        public int? LisansBirimYoksisId { get; set; }
        /// <summary>
        /// LisansBirimUzunAd
        /// </summary>
        public string LisansBirimUzunAd { get; set; }
        /// <summary>
        /// LisansMezuniyetTarihi
        /// </summary>
        public string LisansMezuniyetYil { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? LisansOrtalamaTuru { get; set; }
        /// <summary>
        /// LisansOrtalama
        /// </summary>
        public decimal? LisansOrtalama { get; set; }
        /// <summary>
        /// LisansDortlukOrtalama
        /// </summary>
        public decimal? LisansDortlukOrtalama { get; set; }
        /// <summary>
        /// YuksekLisansBirimYoksisId
        /// </summary>
        public int? YuksekLisansBirimYoksisId { get; set; }
        /// <summary>
        /// YuksekLisansBirimUzunAd
        /// </summary>
        public string YuksekLisansBirimUzunAd { get; set; }
        /// <summary>
        /// YuksekLisansMezuniyetYil
        /// </summary>
        public string YuksekLisansMezuniyetYil { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? YuksekLisansOrtalamaTuru { get; set; }
        /// <summary>
        /// YuksekLisansOrtalama
        /// </summary>
        public decimal? YuksekLisansOrtalama { get; set; }
        /// <summary>
        /// YuksekLisansDortlukOrtalama
        /// </summary>
        public decimal? YuksekLisansDortlukOrtalama { get; set; }
        /// <summary>
        /// AlesTuru
        /// </summary>
        public int? AlesTuru { get; set; }
        /// <summary>
        /// AlesSayisal
        /// </summary>
        public decimal? AlesSayisal { get; set; }
        /// <summary>
        /// AlesSozel
        /// </summary>
        public decimal? AlesSozel { get; set; }
        /// <summary>
        /// AlesEsitAgirlik
        /// </summary>
        public decimal? AlesEsitAgirlik { get; set; }
        /// <summary>
        /// DortlukAlesSayisal
        /// </summary>
        public decimal? DortlukAlesSayisal { get; set; }
        /// <summary>
        /// DortlukAlesSozel
        /// </summary>
        public decimal? DortlukAlesSozel { get; set; }
        /// <summary>
        /// DortlukAlesEsitAgirlik
        /// </summary>
        public decimal? DortlukAlesEsitAgirlik { get; set; }
        /// <summary>
        /// YabanciDilTuru
        /// </summary>
        public int? YabanaciDilTuru { get; set; }
        /// <summary>
        /// Yabancidilsinavturu
        /// </summary>
        public int? YabanaciDilSinavTuru { get; set; }
        /// <summary>
        /// YabanaciDilPuani
        /// </summary>
        public decimal? YabanaciDilPuani { get; set; }
        /// <summary>
        /// YabanaciDilDortlukPuani
        /// </summary>
        public decimal? YabanaciDilDortlukPuani { get; set; }

        /// <summary>
        /// Kaydın eklendiği tarihtir
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int KaydedenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın eklenildiği ip adresidir
        /// </summary>
        public string KaydedenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın güncellendiği tarihtir
        /// </summary>
        public DateTime? GuncellemeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int? GuncelleyenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın güncellendiği ip adresidir
        /// </summary>
        public string GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın silinip silinmediğini belirten ibire bilgisi tutar.
        /// </summary>
        public bool Silindimi { get; set; }

        /// <summary>
        /// BasvuruKimlik
        /// </summary>
        public virtual BasvuruKimlik BasvuruKimlik { get; set; }
        /// <summary>
        /// BasvuruOlcut
        /// </summary>
        public virtual BasvuruOlcut BasvuruOlcut { get; set; }
        /// <summary>
        /// BasvuruTercih
        /// </summary>
        public virtual ICollection<BasvuruTercih> BasvuruTercihs { get; set; }
    }
}
