/*
 * A BirimYonetim row places a Personel in a Birim under a YoneticiGorevTuru and a
 * GorevlendirmeTuru from a start date, with an optional end date, a note, an image link and audit
 * fields.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BirimYonetim
    {
        public int Id { get; set; }
        public int BirimId { get; set; }
        public int PersonelId { get; set; }
        public int YoneticiGorevTuruId { get; set; }
        public int GorevlendirmeTuruId { get; set; }
        public DateTime BaslamaTarihi { get; set; }
        /// <summary>
        /// BitisTarihi is nullable here, so null can mark a post with no end set, unlike the
        /// required end date in BirimDanisman.
        /// </summary>
        public DateTime? BitisTarihi { get; set; }
        public string Aciklama { get; set; }
        public string ResimUrl { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Birim Birim { get; set; }
        public virtual Enum GorevlendirmeTuru { get; set; }
        public virtual Personel Personel { get; set; }
        public virtual Enum YoneticiGorevTuru { get; set; }
    }
}
