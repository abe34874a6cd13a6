/*
 * Holds one education record with no logic and no string record id of its own, only Id. YerId,
 * TezAsamasi and AktifPasif pair with ServisEnum references, but UlkeId has none. Institution,
 * programme, thesis and advisor details are strings, some as id/name pairs, so dates, numbers and
 * the consistency between ids and names are not checked.
 */
using System;

namespace Ubys
{
    public partial class DocsOgrenimBilgisi
    {
        public int Id { get; set; }
        public int YerId { get; set; }
        public string Bastar1 { get; set; }
        public string Bittar1 { get; set; }
        /// <summary>
        /// UlkeId has no ServisEnum reference in this class.
        /// </summary>
        public int UlkeId { get; set; }
        public string DigerAlan { get; set; }
        public string BirimYok { get; set; }
        public string ProgramId { get; set; }
        public string ProgramAdi { get; set; }
        public string DigerUniversite { get; set; }
        /// <summary>
        /// TezAsamasi is an int with the reference TezAsamasiNavigation; as with every pair,
        /// setting one leaves the other unchanged.
        /// </summary>
        public int TezAsamasi { get; set; }
        public string UnivId { get; set; }
        public string UnvBirimAdi { get; set; }
        public string AkademikBirimId { get; set; }
        public string AkademikBirimAdi { get; set; }
        public string Fakultebilgisi { get; set; }
        public string Bolumbilgisi { get; set; }
        public string Alanbilgisi { get; set; }
        public string DiplomaNo { get; set; }
        public string DiplomadenklikTarihSayi { get; set; }
        /// <summary>
        /// DanismanTc is a string, so leading zeros are kept, and its length or digits are not
        /// checked here.
        /// </summary>
        public string DanismanTc { get; set; }
        public string TezAdi { get; set; }
        /// <summary>
        /// TezBasTar and TezBitTar are strings, like Bastar1 and Bittar1, so no date order is
        /// enforced.
        /// </summary>
        public string TezBasTar { get; set; }
        public string TezBitTar { get; set; }
        public string DanismanAdSoyad { get; set; }
        public int AktifPasif { get; set; }
        /// <summary>
        /// CbirimId and CbirimAd are stored as an id/name pair of strings with no reference object
        /// between them.
        /// </summary>
        public string CbirimId { get; set; }
        public string CbirimAd { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum TezAsamasiNavigation { get; set; }
        public virtual ServisEnum Yer { get; set; }
    }
}
