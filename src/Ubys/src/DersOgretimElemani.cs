/*
 * Plain data record tying a Personel to a Ders for a language and an academic year. It carries a
 * PersonelTuruTuru id and a status id, each beside its navigation reference, plus audit fields.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DersOgretimElemani
    {
        public int Id { get; set; }
        public int DersId { get; set; }
        /// <summary>
        /// Non-nullable here, unlike PersonelId on DersKoordinatoru, so every row carries a
        /// Personel id, and a new instance starts at 0.
        /// </summary>
        public int PersonelId { get; set; }
        public int PersonelTuruTuruId { get; set; }
        public int DilTuruId { get; set; }
        public int AkademikYilId { get; set; }
        public int DersOgretimElemaniDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Der Ders { get; set; }
        public virtual Enum DersOgretimElemaniDurumTuru { get; set; }
        public virtual Enum DilTuru { get; set; }
        public virtual Personel Personel { get; set; }
        public virtual Enum PersonelTuruTuru { get; set; }
    }
}
