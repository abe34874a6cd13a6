/*
 * Links one course-adaptation record (DersIntibak) to one student and, optionally, to a row of
 * that student's study plan, with a status key, free-text status info, audit fields and a
 * soft-delete flag. Each key property pairs with a navigation that must name the same row.
 */
using System;

namespace Ubys
{
    public partial class OgrenciOgretimPlaniDersIntibakIslem
    {
        public int Id { get; set; }
        public int DersIntibakId { get; set; }
        public int OgrenciId { get; set; }
        /// <summary>
        /// Nullable, so a record can exist with no plan row tied to it.
        /// </summary>
        public int? OgrenciOgretimPlaniId { get; set; }
        public int IslemDurumTuruId { get; set; }
        public string IslemDurumBilgisi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual DersIntibak DersIntibak { get; set; }
        public virtual Enum IslemDurumTuru { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        public virtual OgrenciOgretimPlani OgrenciOgretimPlani { get; set; }
    }
}
