using System;

namespace Ubys
{
    /// <summary>
    /// BasvuruSporOzGecmisPuan:ogrencinin spor başarı durumuna ait saklanan bilgidir
    /// </summary>
    public class BasvuruSporOzGecmisPuan
    {
        /// <summary>
        /// BasvuruSporOzGecmisPuan
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// BasvuruSporBransi.
        /// </summary>
        public int BasvuruSporBransiId { get; set; }
        /// <summary>
        /// Ozgecmis
        /// </summary>
        public string Ozgecmis { get; set; }
        /// <summary>
        /// Puan
        /// </summary>
        public decimal Puan { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruSporOzGecmisPuanDurumTuruId { get; set; }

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
        /// BasvuruSporBransi.
        /// </summary>
        public virtual BasvuruSporBransi BasvuruSporBransi { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruSporOzGecmisPuanDurumTuru { get; set; }
    }
}
