/*
 * Holds one scheduled lesson of a course section: the date, start and end times, a room, a
 * lesson-hour type and an optional Guid, together with the attendance lists taken for it.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public partial class OgretimPlaniDersProgrami
    {
        public OgretimPlaniDersProgrami()
        {
            OgrenciDevamListesis = new HashSet<OgrenciDevamListesi>();
        }

        public int Id { get; set; }
        public int OgretimPlaniDersSubeId { get; set; }
        public DateTime Tarih { get; set; }
        /// <summary>
        /// Start and end are times of day, so the lesson length is BitisSaati - BaslamaSaati, e.g.
        /// 10:30 - 09:00 = 1:30.
        /// </summary>
        public TimeSpan BaslamaSaati { get; set; }
        public TimeSpan BitisSaati { get; set; }
        /// <summary>
        /// Gun, Hafta and Ay are nullable ints kept beside Tarih, and this type does not derive
        /// them from it.
        /// </summary>
        public int? Gun { get; set; }
        public int? Hafta { get; set; }
        public int? Ay { get; set; }
        public int DerslikId { get; set; }
        public int DersSaatiTuruId { get; set; }
        public Guid? IslemGuid { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum DersSaatiTuru { get; set; }
        public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; }
        public virtual ICollection<OgrenciDevamListesi> OgrenciDevamListesis { get; set; }
    }
}
