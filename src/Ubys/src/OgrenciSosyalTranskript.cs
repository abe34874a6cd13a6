/*
 * Holds one activity entry of a student's social transcript: the activity type and name, an
 * optional period, document and degree links kept as strings, a role type, and optional review
 * data naming a staff member, a status, a date and a note. Keys and navigations come in pairs that
 * must name the same row.
 */
using System;

namespace Ubys
{
    public partial class OgrenciSosyalTranskript
    {
        public int Id { get; set; }
        public int OgrenciId { get; set; }
        public int OgrenciSosyalTranskriptEtkinlikTuruId { get; set; }
        public string EtkinlikAdi { get; set; }
        public DateTime? BaslamaTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public string DokumanUrl { get; set; }
        public string DereceAciklama { get; set; }
        public string DereceDokumanUrl { get; set; }
        public int OgrenciSosyalTranskriptGorevTanimTuruId { get; set; }
        /// <summary>
        /// IslemPersonelId, IslemDurumTuruId and the other Islem fields are all nullable, so an
        /// entry can be stored with no review data.
        /// </summary>
        public int? IslemPersonelId { get; set; }
        public int? IslemDurumTuruId { get; set; }
        /// <summary>
        /// Kept as a string, not a DateTime, so this type applies no date check or format.
        /// </summary>
        public string IslemTarihi { get; set; }
        public string IslemAciklama { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum IslemDurumTuru { get; set; }
        public virtual Personel IslemPersonel { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        public virtual Enum OgrenciSosyalTranskriptEtkinlikTuru { get; set; }
        public virtual Enum OgrenciSosyalTranskriptGorevTanimTuru { get; set; }
    }
}
