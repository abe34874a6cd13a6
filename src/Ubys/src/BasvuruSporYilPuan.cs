using System;

namespace Ubys
{
    /// <summary>
    /// BasvuruSporYilPuan:ogrencinin spor başarı durumuna ait saklanan bilgidir
    /// </summary>
    public class BasvuruSporYilPuan
    {
        /// <summary>
        /// BasvuruSporYilPuan
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// SporYili
        /// </summary>
        public string SporYili { get; set; }
        /// <summary>
        /// Puan
        /// </summary>
        public decimal Puan { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruSporYilPuanDurumTuruId { get; set; }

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
        public virtual Enum BasvuruSporYilPuanDurumTuru { get; set; }
    }
}
