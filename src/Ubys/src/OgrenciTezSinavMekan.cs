/*
 * Schedules one thesis exam for a student: the room, the day and hour, the committee jury, the
 * exam type, the grade type and a status. Each key has a navigation with the matching name.
 */
using System;

namespace Ubys
{
    public partial class OgrenciTezSinavMekan
    {
        public int Id { get; set; }
        public int OgrenciId { get; set; }
        public int DerslikId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// Time of day kept apart from Tarih; the start moment is Tarih.Date + Saat, e.g. a Tarih
        /// at midnight plus 14:30 gives 14:30 on that day.
        /// </summary>
        public TimeSpan Saat { get; set; }
        public int EnstituKomiteJuriId { get; set; }
        public string Aciklama { get; set; }
        public int TezIslemiSinavTuruId { get; set; }
        public int TezIslemiSinavNotuTuruId { get; set; }
        public int OgrenciTezSinavMekanDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Derslik Derslik { get; set; }
        /// <summary>
        /// Named EnstituKomiteJuri but typed KomiteJuri; it pairs with EnstituKomiteJuriId.
        /// </summary>
        public virtual KomiteJuri EnstituKomiteJuri { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        public virtual Enum OgrenciTezSinavMekanDurumTuru { get; set; }
        public virtual Enum TezIslemiSinavNotuTuru { get; set; }
        public virtual Enum TezIslemiSinavTuru { get; set; }
    }
}
