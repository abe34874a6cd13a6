using System;
using System.Collections.Generic;

namespace Ubys
{
    /// <summary>
    /// BasvuruKimlik: Basvuru yapan ögrencinin temel tc kimlik ve pasaport bilgileri
    /// </summary>
    public class BasvuruKimlik
    {
        /// <summary>
        /// Creates the entity with empty child collections, so code that adds documents or
        /// education records to a new applicant can call Add without first checking for null.
        /// </summary>
        public BasvuruKimlik()
        {
            // HashSet keeps a single reference to each document record; adding the same
            // BasvuruKimlikBelge instance twice leaves one entry, while two distinct instances
            // with equal keys are both kept.
            BasvuruKimlikBelges = new HashSet<BasvuruKimlikBelge>();
            // Education records for this identity start empty, not null; an applicant with no
            // education rows still gives an empty collection after construction, though a later
            // assignment can replace it with null.
            BasvuruKimlikEgitims = new HashSet<BasvuruKimlikEgitim>();
        }

        /// <summary>
        /// BasvuruKimlik
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Basvuru.
        /// </summary>
        public int BasvuruId { get; set; }
        /// <summary>
        /// BasvuruKullanici.
        /// </summary>
        public int BasvuruKullaniciId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruKimlikTuruId { get; set; }
        /// <summary>
        /// KimlikNumarasi
        /// </summary>
        public long? KimlikNumarasi { get; set; }
        /// <summary>
        /// PasaportNumarasi
        /// </summary>
        public string PasaportNumarasi { get; set; }
        /// <summary>
        /// TezkereNumarasi
        /// </summary>
        public string TezkereNumarasi { get; set; }
        /// <summary>
        /// Ad
        /// </summary>
        public string Ad { get; set; }
        /// <summary>
        /// Soyad
        /// </summary>
        public string Soyad { get; set; }
        /// <summary>
        /// DogumTarihi
        /// </summary>
        public DateTime DogumTarihi { get; set; }
        /// <summary>
        /// DogumYeri
        /// </summary>
        public string DogumYeri { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int CinsiyetTuruId { get; set; }
        /// <summary>
        /// BabaAdi
        /// </summary>
        public string BabaAdi { get; set; }
        /// <summary>
        /// AnneAdi
        /// </summary>
        public string AnneAdi { get; set; }
        /// <summary>
        /// Ulke.
        /// </summary>
        public int UyrukId { get; set; }
        /// <summary>
        /// Adres
        /// </summary>
        public string Adres { get; set; }
        /// <summary>
        /// Ulke.
        /// </summary>
        public int? AdresUlkeId { get; set; }
        /// <summary>
        /// Il.
        /// </summary>
        public int? AdresIlId { get; set; }
        /// <summary>
        /// Ilce.
        /// </summary>
        public int? AdresIlceId { get; set; }
        /// <summary>
        /// IsAdres
        /// </summary>
        public string IsAdres { get; set; }
        /// <summary>
        /// Ulke.
        /// </summary>
        public int? IsAdresiUlkeId { get; set; }
        /// <summary>
        /// Il.
        /// </summary>
        public int? IsAdresiIlId { get; set; }
        /// <summary>
        /// Ilce.
        /// </summary>
        public int? IsAdresiIlceId { get; set; }
        /// <summary>
        /// EvTelefonuUlkeKodu
        /// </summary>
        public string EvTelefonuUlkeKodu { get; set; }
        /// <summary>
        /// EvTelefonuAlanKodu
        /// </summary>
        public string EvTelefonuAlanKodu { get; set; }
        /// <summary>
        /// EvTelefonuNumara
        /// </summary>
        public string EvTelefonuNumara { get; set; }
        /// <summary>
        /// CepTelefonuUlkeKodu
        /// </summary>
        public string CepTelefonuUlkeKodu { get; set; }
        /// <summary>
        /// CepTelefonuAlanKodu
        /// </summary>
        public string CepTelefonuAlanKodu { get; set; }
        /// <summary>
        /// CepTelefonuNumara
        /// </summary>
        public string CepTelefonuNumara { get; set; }
        /// <summary>
        /// IsTelefonuUlkeKodu
        /// </summary>
        public string IsTelefonuUlkeKodu { get; set; }
        /// <summary>
        /// IsTelefonuAlanKodu
        /// </summary>
        public string IsTelefonuAlanKodu { get; set; }
        /// <summary>
        /// IsTelefonuNumara
        /// </summary>
        public string IsTelefonuNumara { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? AskerlikDurumTuruId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? BasvuruVatandaslikTuruId { get; set; }
        /// <summary>
        /// EngelDurumu
        /// </summary>
        public bool? EngelDurumu { get; set; }
        /// <summary>
        /// ArastirmaGorevlisiDurumu
        /// </summary>
        public bool? ArastirmaGorevlisiDurumu { get; set; }
        /// <summary>
        /// ResimUrl
        /// </summary>
        public string ResimUrl { get; set; }
        /// <summary>
        /// HesKodu
        /// </summary>
        public string HesKodu { get; set; }
        /// <summary>
        /// Iban
        /// </summary>
        public string Iban { get; set; }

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
        /// Ilce.
        /// </summary>
        public virtual Ilce AdresIlce { get; set; }
        /// <summary>
        /// Ulke.
        /// </summary>
        public virtual Ulke AdresUlke { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum AskerlikDurumTuru { get; set; }
        /// <summary>
        /// Basvuru.
        /// </summary>
        public virtual Basvuru Basvuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruKimlikTuru { get; set; }
        /// <summary>
        /// BasvuruKullanici.
        /// </summary>
        public virtual BasvuruKullanici BasvuruKullanici { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruVatandaslikTuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum CinsiyetTuru { get; set; }
        /// <summary>
        /// Il.
        /// </summary>
        public virtual Il IsAdresiIl { get; set; }
        /// <summary>
        /// Ilce.
        /// </summary>
        public virtual Ilce IsAdresiIlce { get; set; }
        /// <summary>
        /// Ulke.
        /// </summary>
        public virtual Ulke IsAdresiUlke { get; set; }
        /// <summary>
        /// Ulke.
        /// </summary>
        public virtual Ulke Uyruk { get; set; }
        /// <summary>
        /// BasvuruKimlikBelge
        /// </summary>
        public virtual ICollection<BasvuruKimlikBelge> BasvuruKimlikBelges { get; set; }
        /// <summary>
        /// BasvuruKimlikEgitim
        /// </summary>
        public virtual ICollection<BasvuruKimlikEgitim> BasvuruKimlikEgitims { get; set; }
    }
}
