/*
 * A BolumBilgisi row stores one Icerik text for a Birim, keyed by content type, language type and
 * academic year, with its own state key and audit fields.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BolumBilgisi
    {
        public int Id { get; set; }
        public int BirimId { get; set; }
        public int EbsBolumIcerikTuruId { get; set; }
        /// <summary>
        /// Icerik is a free string with no length or format check here; each row holds one
        /// DilTuruId, so the same content in several languages takes several rows.
        /// </summary>
        public string Icerik { get; set; }
        public int DilTuruId { get; set; }
        public int AkademikYilId { get; set; }
        public int BolumBilgisiDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Birim Birim { get; set; }
        public virtual Enum BolumBilgisiDurumTuru { get; set; }
        public virtual Enum DilTuru { get; set; }
        public virtual Enum EbsBolumIcerikTuru { get; set; }
    }
}
