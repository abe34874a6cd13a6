/*
 * Holds one BasvuruTercih record as plain auto-properties: required keys and ordering fields, a
 * set of optional decimal scores, three-state flags and audit fields, with navigation properties
 * beside their keys. No method checks or derives any value, so scores and orders are stored
 * exactly as callers set them.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BasvuruTercih
    {
        public int Id { get; set; }
        public int BasvuruKullaniciId { get; set; }
        public int? BasvuruKimlikEgitimId { get; set; }
        public int BasvuruKontenjanId { get; set; }
        public int? OgrenciId { get; set; }
        public int TercihSirasi { get; set; }
        /// <summary>
        /// TercihPuani is non-nullable, so an unset score reads as 0m, while the scores below use
        /// decimal? and stay null until assigned.
        /// </summary>
        public decimal TercihPuani { get; set; }
        public int? YerlesmeSirasi { get; set; }
        public decimal? Oysp { get; set; }
        public decimal? Oyspsp { get; set; }
        public decimal? Yp { get; set; }
        public decimal? BilimSinaviPuani { get; set; }
        public decimal? SanatSinaviPuani { get; set; }
        public decimal? YaziliSinavPuani { get; set; }
        public decimal? SozluSinavPuani { get; set; }
        public int IslemDurumTuruId { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// These bool? flags have three states and null is distinct from false, so tests must use
        /// == true or HasValue rather than treating null as false.
        /// </summary>
        public bool? BasvuruSonlanmaDurumu { get; set; }
        public bool? KontrolDurumu { get; set; }
        public bool? CagirilmaDurumu { get; set; }
        public bool? KayitOlmaDurumu { get; set; }
        public int? BasvuruListeTuruId { get; set; }
        public int? BasvuruYedekListeTuruId { get; set; }
        public int? BasvuruKimlikHarcBorcuId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual BasvuruKimlikEgitim BasvuruKimlikEgitim { get; set; }
        public virtual BasvuruKimlikHarcBorcu BasvuruKimlikHarcBorcu { get; set; }
        public virtual BasvuruKontenjan BasvuruKontenjan { get; set; }
        public virtual BasvuruKullanici BasvuruKullanici { get; set; }
        public virtual Enum BasvuruListeTuru { get; set; }
        public virtual Enum BasvuruYedekListeTuru { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
    }
}
