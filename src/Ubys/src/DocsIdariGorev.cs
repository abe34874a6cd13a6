/*
 * Holds one record with three int codes. YerId and AktifPasif pair with ServisEnum references;
 * UlkeId has none. The remaining values are strings: ids, names, organisational text and both
 * dates.
 */
using System;

namespace Ubys
{
    public partial class DocsIdariGorev
    {
        public int Id { get; set; }
        public string IdgorId { get; set; }
        public int YerId { get; set; }
        /// <summary>
        /// UlkeId has no ServisEnum reference, so only the raw code is available from this class.
        /// </summary>
        public int UlkeId { get; set; }
        public string GorevId { get; set; }
        public string GorevAdi { get; set; }
        public string UnvBirimId { get; set; }
        public string UnvBirimAdi { get; set; }
        public string Fakultemyoenst { get; set; }
        public string Bolum { get; set; }
        public string Abd { get; set; }
        /// <summary>
        /// BasTar and BitTar are strings, so an end date before the start date is not rejected
        /// here.
        /// </summary>
        public string BasTar { get; set; }
        public string BitTar { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum Yer { get; set; }
    }
}
