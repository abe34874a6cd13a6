/*
 * Records one course registration of a student for an academic year and term, for either a plan
 * course or a course outside the plan, with an approval status and note, a processing status, an
 * optional summer school fee and a key into the older Zenronia data.
 */
using System;

namespace Ubys
{
    public partial class OgrenciYazilma
    {
        public int Id { get; set; }
        public int OgrenciId { get; set; }
        /// <summary>
        /// The OgretimPlaniDisi keys and YazilmaIslemDurumTuruId are plain keys with no navigation
        /// in this class, while the OgretimPlaniDers and OgretimPlaniDersSube keys each have one.
        /// </summary>
        public int? OgretimPlaniDisiDersSubeId { get; set; }
        public int? OgretimPlaniDisiDersId { get; set; }
        public int? OgretimPlaniDersSubeId { get; set; }
        public int? OgretimPlaniDersId { get; set; }
        public int YazilmaAkademikYilId { get; set; }
        public int YazilmaAkademikDonemTuruId { get; set; }
        public int YazilmaOnayDurumTuruId { get; set; }
        public string YazilmaOnayDurumTuruAciklama { get; set; }
        public int YazilmaIslemDurumTuruId { get; set; }
        /// <summary>
        /// Nullable decimal, so null means no amount is stored.
        /// </summary>
        public decimal? YazilmaYazOkuluUcret { get; set; }
        public int? ZenroniaOgrenciYazilmaId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Ogrenci Ogrenci { get; set; }
        public virtual OgretimPlaniDer OgretimPlaniDers { get; set; }
        public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; }
        public virtual Enum YazilmaAkademikDonemTuru { get; set; }
        public virtual AkademikYil YazilmaAkademikYil { get; set; }
        public virtual Enum YazilmaOnayDurumTuru { get; set; }
    }
}
