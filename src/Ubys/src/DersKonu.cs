/*
 * Plain data record for one entry of a Ders, holding an int Hafta and several free-text columns.
 * It also holds language, academic year and status ids, each beside its navigation reference, plus
 * audit fields.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DersKonu
    {
        public int Id { get; set; }
        public int DersId { get; set; }
        /// <summary>
        /// Hafta is an unconstrained int: this class accepts any value and holds 0 on a new
        /// instance.
        /// </summary>
        public int Hafta { get; set; }
        public string Konu { get; set; }
        public string OnHazirlik { get; set; }
        public string LaboratuvarCalismasi { get; set; }
        public string DersMalzemeleriKaynaklari { get; set; }
        public int DilTuruId { get; set; }
        public int AkademikYilId { get; set; }
        /// <summary>
        /// The id and the DersKonuDurumTuru reference are separate auto-properties, so changing one
        /// leaves the other as it was.
        /// </summary>
        public int DersKonuDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Der Ders { get; set; }
        public virtual Enum DersKonuDurumTuru { get; set; }
        public virtual Enum DilTuru { get; set; }
    }
}
