/*
 * Plain data record holding a YayinId, a text YoksisGuncellemeTarihi and an int AktifPasif code
 * paired with a ServisEnum reference, plus audit fields.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocKitapListesiV1
    {
        public int Id { get; set; }
        public string YayinId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        /// <summary>
        /// The Navigation suffix on the reference below keeps its name apart from this int
        /// property.
        /// </summary>
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
    }
}
