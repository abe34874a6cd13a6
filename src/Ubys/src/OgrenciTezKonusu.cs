/*
 * Records a thesis topic for a student, with an optional period, a board decision number, a work
 * type and a status; each type key matches a navigation of the same name without the Id suffix.
 */
using System;

namespace Ubys
{
    public partial class OgrenciTezKonusu
    {
        public int Id { get; set; }
        public int OgrenciId { get; set; }
        public string Konu { get; set; }
        /// <summary>
        /// Both dates are nullable, and this type does not require BitisTarihi to follow
        /// BaslamaTarihi.
        /// </summary>
        public DateTime? BaslamaTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public string YkkararSayisiNumarasi { get; set; }
        public int EnstituTezKonusuCalismaTuruId { get; set; }
        public int OgrenciTezKonusuDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum EnstituTezKonusuCalismaTuru { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        public virtual Enum OgrenciTezKonusuDurumTuru { get; set; }
    }
}
