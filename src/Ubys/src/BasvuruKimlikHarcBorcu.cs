using System;
using System.Collections.Generic;

namespace Ubys
{
    /// <summary>
    /// BasvuruKimlikHarcBorcu:ogrencinin basvuru yapabilmesi icin harc ödemesinden muaf mı degil mi durum tespit bunun için kullanılır.Servis ile istek gönderilir.2020 2021 sonrası bu bilgi baskannlıktan gönderiliyor.Lisanstan baskana başvuran öğrenciler yanlız bu servisi baskanlıktan alırlar
    /// </summary>
    public class BasvuruKimlikHarcBorcu
    {
        /// <summary>
        /// The tuition-debt record is keyed by TckimlikNumarasi rather than by an applicant
        /// identity row, so the link to preferences is kept through this collection, which starts
        /// empty.
        /// </summary>
        public BasvuruKimlikHarcBorcu()
        {
            // Preferences that depend on this debt record are gathered here; an empty set means no
            // preference has yet been tied to this debt entry.
            BasvuruTercihs = new HashSet<BasvuruTercih>();
        }

        /// <summary>
        /// BasvuruKimlikHarcBorcu
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// TCKimlikNumarasi
        /// </summary>
        public long TckimlikNumarasi { get; set; }
        /// <summary>
        /// OgrenciId
        /// </summary>
        public int? OgrenciId { get; set; }
        /// <summary>
        /// OgrenciNumarasi
        /// </summary>
        public string OgrenciNumarasi { get; set; }
        /// <summary>
        /// OgrenciAd
        /// </summary>
        public string OgrenciAd { get; set; }
        /// <summary>
        /// OgrenciSoyad
        /// </summary>
        public string OgrenciSoyad { get; set; }
        /// <summary>
        /// BirimId
        /// </summary>
        public int BirimId { get; set; }
        /// <summary>
        /// AkademikYil.
        /// </summary>
        public int AkademikYilId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// miktar
        /// </summary>
        public decimal? Miktar { get; set; }
        /// <summary>
        /// bu alan ogrenciye ait ödeme tablosundan eksi degerdeki odenen miktar alanına kaydediliyor.Harc için bu alanı kullanılıp logıc kuruyoruz öğrenci borcu varmı yokmu
        /// </summary>
        public decimal? OdemeMiktari { get; set; }
        /// <summary>
        /// ödenen tarih
        /// </summary>
        public DateTime IslemTarihi { get; set; }
        /// <summary>
        /// borcun yansımasının bitiş tarihi
        /// </summary>
        public DateTime? SonOdemeTarihi { get; set; }
        /// <summary>
        /// BankaHarcOdemesi.
        /// </summary>
        public int? BankaHarcOdemesiId { get; set; }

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
        /// Enum.
        /// </summary>
        public virtual Enum AkademikDonemTuru { get; set; }
        /// <summary>
        /// AkademikYil.
        /// </summary>
        public virtual AkademikYil AkademikYil { get; set; }
        /// <summary>
        /// BankaHarcOdemesi.
        /// </summary>
        public virtual BankaHarcOdemesi BankaHarcOdemesi { get; set; }
        /// <summary>
        /// Ogrenci.
        /// </summary>
        public virtual Ogrenci Ogrenci { get; set; }
        /// <summary>
        /// Preferences tied to this debt record; the Turkish description on OdemeMiktari says the
        /// debt check is built on that amount, so this collection alone does not show whether the
        /// applicant owes anything.
        /// </summary>
        public virtual ICollection<BasvuruTercih> BasvuruTercihs { get; set; }
    }
}
