using System;

namespace Ubys
{
    /// <summary>
    /// BasvuruDurum:sistemde ögrencinin hangi zamana kadar basvuru kaydını tamamladıgının bilgisini tutar
    /// </summary>
    public class BasvuruDurum
    {
        /// <summary>
        /// BasvuruDurum
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Basvuru.
        /// </summary>
        public string BasvuruId { get; set; }
        /// <summary>
        /// Serviceenum.
        /// </summary>
        public int DonemId { get; set; }
        /// <summary>
        /// BasvuruTarihi
        /// </summary>
        public string BasvuruTarihi { get; set; }
        /// <summary>
        /// SonIslemTarihi
        /// </summary>
        public string SonIslemTarihi { get; set; }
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
        /// Serviceenum.
        /// </summary>
        public virtual ServisEnum Donem { get; set; }
    }
}
