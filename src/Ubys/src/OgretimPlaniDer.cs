/*
 * Describes one course as it sits in a study plan: the course, the plan, an optional group and its
 * order in it, the semester and term, the academic years it starts and ends, grading and
 * transcript settings, and a status. Its collections gather the records that point back at this
 * course entry, such as student plans, registrations, sections, adaptations, and double-major and
 * minor links.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public partial class OgretimPlaniDer
    {
        /// <summary>
        /// Fills all ten collections with empty HashSets, so a new entry never has a null
        /// collection.
        /// </summary>
        public OgretimPlaniDer()
        {
            BirimCapDerAnaDalOgretimPlaniDers = new HashSet<BirimCapDer>();
            BirimCapDerCapOgretimPlaniDers = new HashSet<BirimCapDer>();
            BirimYanDalDers = new HashSet<BirimYanDalDer>();
            DersIntibaks = new HashSet<DersIntibak>();
            MuhendislikTamamlamaDers = new HashSet<MuhendislikTamamlamaDer>();
            OgrenciOgretimPlanis = new HashSet<OgrenciOgretimPlani>();
            OgrenciYazilmas = new HashSet<OgrenciYazilma>();
            OgretimPlaniDersDersIntibakIslems = new HashSet<OgretimPlaniDersDersIntibakIslem>();
            OgretimPlaniDersSubes = new HashSet<OgretimPlaniDersSube>();
            YazOkuluDers = new HashSet<YazOkuluDer>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Nullable key to another course entry with no navigation in this class; null means none
        /// is linked.
        /// </summary>
        public int? OrtakOgretimPlaniDersId { get; set; }
        public int OgretimPlaniId { get; set; }
        /// <summary>
        /// Optional group key; OgretimPlaniGrupDersSira holds this entry's order within the group
        /// and is nullable too.
        /// </summary>
        public int? OgretimPlaniGrupDersId { get; set; }
        public int DersId { get; set; }
        public int? AkademikDonemTuruId { get; set; }
        public int YariyilTuruId { get; set; }
        /// <summary>
        /// The start year is required and the end year nullable, so a null BitisAkademikYilId
        /// leaves the range open; each year has its own navigation to an AkademikYil row.
        /// </summary>
        public int BaslangicAkademikYilId { get; set; }
        public int? BitisAkademikYilId { get; set; }
        public int? DersOrtalamayaKatilimTuruId { get; set; }
        public int DegerlendirmeTuruId { get; set; }
        public int DegerlendirmeNotTuruId { get; set; }
        public int NotDokumuGosterimDurumTuruId { get; set; }
        public int OgretimPlaniDersDurumTuruId { get; set; }
        /// <summary>
        /// Both flags are bool?, so each has three states: true, false and null.
        /// </summary>
        public bool? EbsYayinDurumTuru { get; set; }
        public bool? OgrenciOgretimPlaniOlusturmaDurumTuru { get; set; }
        public int? OgretimPlaniGrupDersSira { get; set; }
        public string Aciklama { get; set; }
        public Guid? IslemGuid { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; }
        public virtual AkademikYil BaslangicAkademikYil { get; set; }
        public virtual AkademikYil BitisAkademikYil { get; set; }
        public virtual Enum DegerlendirmeNotTuru { get; set; }
        public virtual Enum DegerlendirmeTuru { get; set; }
        public virtual Der Ders { get; set; }
        public virtual Enum DersOrtalamayaKatilimTuru { get; set; }
        public virtual Enum NotDokumuGosterimDurumTuru { get; set; }
        public virtual OgretimPlani OgretimPlani { get; set; }
        public virtual Enum OgretimPlaniDersDurumTuru { get; set; }
        public virtual OgretimPlaniGrupDer OgretimPlaniGrupDers { get; set; }
        public virtual Enum YariyilTuru { get; set; }
        /// <summary>
        /// Two separate collections of BirimCapDer; a row in one is not implied to be in the other,
        /// so code must read the collection that matches the relation it needs.
        /// </summary>
        public virtual ICollection<BirimCapDer> BirimCapDerAnaDalOgretimPlaniDers { get; set; }
        public virtual ICollection<BirimCapDer> BirimCapDerCapOgretimPlaniDers { get; set; }
        public virtual ICollection<BirimYanDalDer> BirimYanDalDers { get; set; }
        public virtual ICollection<DersIntibak> DersIntibaks { get; set; }
        public virtual ICollection<MuhendislikTamamlamaDer> MuhendislikTamamlamaDers { get; set; }
        public virtual ICollection<OgrenciOgretimPlani> OgrenciOgretimPlanis { get; set; }
        public virtual ICollection<OgrenciYazilma> OgrenciYazilmas { get; set; }
        public virtual ICollection<OgretimPlaniDersDersIntibakIslem> OgretimPlaniDersDersIntibakIslems { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubes { get; set; }
        public virtual ICollection<YazOkuluDer> YazOkuluDers { get; set; }
    }
}
