/*
 * BirimDetay holds optional extra values for one Birim: dates, a decision number and text, a
 * document link, counts and several codes. Every field is nullable except BirimId and the audit
 * save fields.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BirimDetay
    {
        public int Id { get; set; }
        public int BirimId { get; set; }
        public DateTime? AcilmaTarihi { get; set; }
        public int? AcilmaTuruId { get; set; }
        public string YkkararSayisiNumarasi { get; set; }
        public DateTime? YkkararTarihi { get; set; }
        public DateTime? YkkurulTarihi { get; set; }
        public string Ykaciklama { get; set; }
        public string YkdokumanUrl { get; set; }
        public int? Kontenjan { get; set; }
        public int? FoetKodu { get; set; }
        public int? ZorunluHazirlikTuruId { get; set; }
        /// <summary>
        /// IliskiliOlduguBirim is an int? with no navigation property and IliskiliOlduguBirimAd is
        /// a separate string, so the name is not looked up from the id and can differ from it.
        /// </summary>
        public int? IliskiliOlduguBirim { get; set; }
        public string IliskiliOlduguBirimAd { get; set; }
        public int? EskiBirimId { get; set; }
        public int? BidKodu { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AcilmaTuru { get; set; }
        public virtual Birim Birim { get; set; }
        public virtual Enum ZorunluHazirlikTuru { get; set; }
    }
}
