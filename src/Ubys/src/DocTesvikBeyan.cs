/*
 * Holds one record whose ids, type codes and their names are all strings, with audit fields.
 * Unlike most neighbouring classes, it has no AktifPasif value and no ServisEnum reference.
 */
using System;

namespace Ubys
{
    public partial class DocTesvikBeyan
    {
        public int Id { get; set; }
        public string FbId { get; set; }
        public string Tur { get; set; }
        public string TurAd { get; set; }
        public string EserTur { get; set; }
        public string EserTurAd { get; set; }
        public string EserId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        /// <summary>
        /// TesvikKuralId is a string with no reference object, so no link to a matching rule record
        /// is checked here.
        /// </summary>
        public string TesvikKuralId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
