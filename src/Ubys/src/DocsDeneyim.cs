/*
 * Holds one record whose dates, ids and names are all strings; AktifPasif is the only int code and
 * the only one with a ServisEnum reference.
 */
using System;

namespace Ubys
{
    public partial class DocsDeneyim
    {
        public int Id { get; set; }
        public string DeneyimId { get; set; }
        public string KurulusAdi { get; set; }
        public string GorevAdi { get; set; }
        /// <summary>
        /// BasTar and BitTar are strings, so their format and their order are not checked.
        /// </summary>
        public string BasTar { get; set; }
        public string BitTar { get; set; }
        public string IsTanimi { get; set; }
        /// <summary>
        /// IsyeriTurId and IsyeriTurAd are both stored here, with no reference object between them,
        /// so a change to one does not update the other.
        /// </summary>
        public string IsyeriTurId { get; set; }
        public string IsyeriTurAd { get; set; }
        public string KurulusId { get; set; }
        public string CalismaDurumu { get; set; }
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
    }
}
