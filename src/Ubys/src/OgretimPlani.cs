/*
 * Models a study plan for one unit: name, note, plan type, status and an optional Guid, plus
 * collections of the plan's course entries, course sections, semester info and course adaptations.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public partial class OgretimPlani
    {
        /// <summary>
        /// Starts every collection as an empty HashSet so callers can add to or enumerate a new
        /// plan without null checks.
        /// </summary>
        public OgretimPlani()
        {
            DersIntibaks = new HashSet<DersIntibak>();
            OgretimPlaniDers = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDersSubes = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniYariYilBilgisis = new HashSet<OgretimPlaniYariYilBilgisi>();
        }

        public int Id { get; set; }
        public int BirimId { get; set; }
        public string Ad { get; set; }
        public string Aciklama { get; set; }
        public int OgretimPlaniTuruId { get; set; }
        public int OgretimPlaniDurumTuruId { get; set; }
        /// <summary>
        /// Nullable Guid, like the one on OgretimPlaniDer and OgretimPlaniDersProgrami; null means
        /// none was set.
        /// </summary>
        public Guid? IslemGuid { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Birim Birim { get; set; }
        public virtual Enum OgretimPlaniDurumTuru { get; set; }
        public virtual Enum OgretimPlaniTuru { get; set; }
        public virtual ICollection<DersIntibak> DersIntibaks { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDers { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubes { get; set; }
        public virtual ICollection<OgretimPlaniYariYilBilgisi> OgretimPlaniYariYilBilgisis { get; set; }
    }
}
