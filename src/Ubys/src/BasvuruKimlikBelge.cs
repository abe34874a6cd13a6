using System;

namespace Ubys
{
    /// <summary>
    /// BasvuruKimlikBelge:ögrencinin basvuruyapabilmesi için yüklemesı gereken belgelerin ögrenci temelinde saklanması için kullanılıyor
    /// </summary>
    public class BasvuruKimlikBelge
    {
        /// <summary>
        /// Bakiniz: ValidBasvuruKimlikBelgeId
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Basvuru Kimlik Id
        /// </summary>
        public int BasvuruKimlikId { get; set; }
        /// <summary>
        /// Basvuru Belge Id
        /// </summary>
        public int BasvuruBelgeId { get; set; }
        /// <summary>
        /// Ögrencinin belgesine eriştiğimiz key
        /// </summary>
        public string BelgeKey { get; set; }
        /// <summary>
        /// Belgesin islem durumu 1 eklendi 2 iplan olusturuldu 3 Belge silindi güncellenebilir.
        /// </summary>
        public int IslemDurumTuruId { get; set; }
        /// <summary>
        /// Neden silindigini aciklar
        /// </summary>
        public string Aciklama { get; set; }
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
        /// BasvuruBelge
        /// </summary>
        public virtual BasvuruBelge BasvuruBelge { get; set; }
        /// <summary>
        /// BasvuruKimlik
        /// </summary>
        public virtual BasvuruKimlik BasvuruKimlik { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum IslemDurumTuru { get; set; }
    }
}
