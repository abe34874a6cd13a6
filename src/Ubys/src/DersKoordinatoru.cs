/*
 * Plain data record linking a Ders and an academic year to an optional Personel, with audit
 * fields.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DersKoordinatoru
    {
        public int Id { get; set; }
        public int DersId { get; set; }
        /// <summary>
        /// Nullable, unlike the other ids, so a row may exist with no Personel, and the Personel
        /// reference may then be null as well.
        /// </summary>
        public int? PersonelId { get; set; }
        public int AkademikYilId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Der Ders { get; set; }
        public virtual Personel Personel { get; set; }
    }
}
