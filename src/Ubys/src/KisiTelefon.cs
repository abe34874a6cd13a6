/*
 * Holds one phone number, split into country code, area code and number, for an Ogrenci or a
 * Personel. It has a required phone type and a Varsayilanmi flag.
 */
using System;

namespace Ubys
{
    public class KisiTelefon
    {
        public int Id { get; set; }
        /// <summary>
        /// Both owner ids are nullable; nothing here requires exactly one to be set.
        /// </summary>
        public int? OgrenciId { get; set; }
        public int? PersonelId { get; set; }
        /// <summary>
        /// The codes and the number are strings, so leading zeros and signs such as "+" are kept.
        /// </summary>
        public string UlkeKodu { get; set; }
        public string AlanKodu { get; set; }
        public string Numara { get; set; }
        /// <summary>
        /// Required, and it pairs with the TelefonTuru navigation of type Enum.
        /// </summary>
        public int TelefonTuruId { get; set; }
        public bool? Varsayilanmi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Ogrenci Ogrenci { get; set; }
        public virtual Personel Personel { get; set; }
        public virtual Enum TelefonTuru { get; set; }
    }
}
