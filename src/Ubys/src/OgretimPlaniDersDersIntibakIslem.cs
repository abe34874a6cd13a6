/*
 * Ties a course-adaptation record to a course entry of a study plan, with a processing status key,
 * free-text status info, audit fields and a soft-delete flag.
 */
using System;

namespace Ubys
{
    public partial class OgretimPlaniDersDersIntibakIslem
    {
        public int Id { get; set; }
        public int DersIntibakId { get; set; }
        /// <summary>
        /// Nullable, so the record can name no plan course at all.
        /// </summary>
        public int? OgretimPlaniDersId { get; set; }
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
        public virtual OgretimPlaniDer OgretimPlaniDers { get; set; }
    }
}
