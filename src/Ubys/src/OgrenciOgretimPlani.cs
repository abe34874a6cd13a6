using System;
using System.Collections.Generic;

namespace Ubys
{
    public partial class OgrenciOgretimPlani
    {
        /// <summary>
        /// Record of one course in a student's own study plan, with optional links to an
        /// out-of-institution course and to rows in the older "Zenronia" data. Properties ending in
        /// Id hold keys and the virtual properties are the navigations to the same rows, so the two
        /// must name the same record.
        /// </summary>
        public OgrenciOgretimPlani()
        {
            // Collections start empty so code can add to them or loop over them without a null
            // check on a fresh entity.
            OgrenciNots = new HashSet<OgrenciNot>();
            OgrenciOgretimPlaniDersIntibakIslems = new HashSet<OgrenciOgretimPlaniDersIntibakIslem>();
        }

        public int Id { get; set; }
        public int OgrenciId { get; set; }
        /// <summary>
        /// Nullable, so a plan row may have no course from the study plan; the KurumDisiDers fields
        /// below can describe the course instead.
        /// </summary>
        public int? OgretimPlaniDersId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        public int YariyilTuruId { get; set; }
        public int OgretimPlaniDersDurumTuruId { get; set; }
        public string EbysBarkodNumarasi { get; set; }
        public string YkkararSayisiNumarasi { get; set; }
        /// <summary>
        /// Decision date for the board decision number above; null when no decision has been
        /// recorded.
        /// </summary>
        public DateTime? YkkararTarihi { get; set; }
        public int? KurumDisiDersId { get; set; }
        public int? KurumDisiDersOrtalamayaKatilimTuruId { get; set; }
        public int? KurumDisiDersDegerlendirmeTuruId { get; set; }
        public int? KurumDisiDersDegerlendirmeNotTuruId { get; set; }
        public int? KurumDisiDersNotDokumuGosterimDurumTuruId { get; set; }
        public int OgrenciOgretimPlaniDurumTuruId { get; set; }
        /// <summary>
        /// Nullable keys back to the source data; null means the row has no counterpart there.
        /// </summary>
        public int? ZenroniaOgrOgrenciDersPlanId { get; set; }
        public int? ZenroniaYazilmaId { get; set; }
        public int? ZenroniaOgrenciNotId { get; set; }
        public string Aciklama { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// Soft-delete flag: rows are marked rather than removed, so reads have to filter on it
        /// themselves.
        /// </summary>
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        /// <summary>
        /// Typed as Enum, the same type used for every lookup in these entities, so nothing in the
        /// type ties this navigation to its Id column.
        /// </summary>
        public virtual Enum OgrenciOgretimPlaniDurumTuru { get; set; }
        public virtual OgretimPlaniDer OgretimPlaniDers { get; set; }
        public virtual Enum YariyilTuru { get; set; }
        public virtual ICollection<OgrenciNot> OgrenciNots { get; set; }
        public virtual ICollection<OgrenciOgretimPlaniDersIntibakIslem> OgrenciOgretimPlaniDersIntibakIslems { get; set; }
    }
}
