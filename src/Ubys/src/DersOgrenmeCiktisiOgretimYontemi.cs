/*
 * Plain data record linking one DersOgrenmeCiktisi to one OgretimYontemiTuru value, with audit
 * fields; its type is the element type of the matching collection on DersOgrenmeCiktisi.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DersOgrenmeCiktisiOgretimYontemi
    {
        public int Id { get; set; }
        public int DersOgrenmeCiktisiId { get; set; }
        /// <summary>
        /// The int and the OgretimYontemiTuru reference are independent properties, so setting one
        /// does not update the other.
        /// </summary>
        public int OgretimYontemiTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual DersOgrenmeCiktisi DersOgrenmeCiktisi { get; set; }
        public virtual Enum OgretimYontemiTuru { get; set; }
    }
}
