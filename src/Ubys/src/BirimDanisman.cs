/*
 * A BirimDanisman row assigns a Personel to a Birim between two required dates and owns a set of
 * OgretimElemaniDanismanKontenjan children, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;
using Ubys;

namespace Ubys
{
    public class BirimDanisman
    {
        public BirimDanisman()
        {
            OgretimElemaniDanismanKontenjans = new HashSet<OgretimElemaniDanismanKontenjan>();
        }

        public int Id { get; set; }
        public int BirimId { get; set; }
        public int PersonelId { get; set; }
        public DateTime BaslamaTarihi { get; set; }
        /// <summary>
        /// BitisTarihi is non-nullable here, unlike in BirimYonetim, so there is no null to mark a
        /// missing end and an unset end reads as default(DateTime).
        /// </summary>
        public DateTime BitisTarihi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Birim Birim { get; set; }
        public virtual Personel Personel { get; set; }
        public virtual ICollection<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjans { get; set; }
    }
}
