/*
 * Stores advisor details for one staff member, here only a free-text specialty, keyed to a
 * Personel row with audit fields and a soft-delete flag.
 */
using System;

namespace Ubys
{
    public partial class OgretimElemaniDanismanBilgisi
    {
        public int Id { get; set; }
        public int PersonelId { get; set; }
        public string UzmanlikAlani { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Personel Personel { get; set; }
    }
}
