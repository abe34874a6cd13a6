/*
 * Holds one record as plain settable properties. KurulusTuru is an int code with a ServisEnum
 * reference, while UyelikDurumu keeps its code and its display name as two strings.
 */
using System;

namespace Ubys
{
    public partial class DocUyeListesi
    {
        public int Id { get; set; }
        public string UyelikId { get; set; }
        public string KurulusAdi { get; set; }
        public string BasTar { get; set; }
        public string BitTar { get; set; }
        /// <summary>
        /// UyelikDurumuAd is stored beside UyelikDurumu rather than reached through a reference, so
        /// the two can disagree if only one is updated.
        /// </summary>
        public string UyelikDurumu { get; set; }
        public string UyelikDurumuAd { get; set; }
        public int KurulusTuru { get; set; }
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
        public virtual ServisEnum KurulusTuruNavigation { get; set; }
    }
}
