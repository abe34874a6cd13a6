/*
 * Stores the term calendar setting for one unit in one academic year and term: the date the term
 * starts and how many weeks it lasts.
 */
using System;

namespace Ubys
{
    public partial class OgretimPlaniDersProgramiAyar
    {
        public int Id { get; set; }
        public int BirimId { get; set; }
        public DateTime DonemBaslamaTarihi { get; set; }
        /// <summary>
        /// Plain int count of weeks, with no range checked here.
        /// </summary>
        public int DonemHaftaSayisi { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Birim Birim { get; set; }
    }
}
