/*
 * Holds one registration approval record for a student in an academic year and term, with audit
 * fields and a soft-delete flag; this type does not enforce one record per student and term.
 */
using System;

namespace Ubys
{
    public partial class OgrenciYazilmaOnay
    {
        public int Id { get; set; }
        public int OgrenciId { get; set; }
        /// <summary>
        /// AkademikYilId and AkademikDonemTuruId together name the term, and each has its own
        /// navigation.
        /// </summary>
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; }
        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
    }
}
