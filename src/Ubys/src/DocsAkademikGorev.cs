/*
 * Holds one record of academic position data with no logic. YerId, KadroUnvanId and AktifPasif
 * each pair with a ServisEnum reference, while UlkeId has none. Institution details appear both as
 * ids (UnivId, BirimId) and as free-text names, and nothing here checks that the two agree.
 */
using System;

namespace Ubys
{
    public partial class DocsAkademikGorev
    {
        public int Id { get; set; }
        public string GorevId { get; set; }
        public int YerId { get; set; }
        /// <summary>
        /// Bastar1 and Bittar1 are strings, so neither their format nor their order is enforced.
        /// </summary>
        public string Bastar1 { get; set; }
        public string Bittar1 { get; set; }
        /// <summary>
        /// UlkeId has no ServisEnum reference here, unlike YerId and KadroUnvanId.
        /// </summary>
        public int UlkeId { get; set; }
        public string BilimalanAdi { get; set; }
        public string UzmanlikAlani { get; set; }
        public string UzmanlikAlaniAd { get; set; }
        /// <summary>
        /// DigerUniversite sits beside UnivId, and the class does not decide which of the two is
        /// filled; any consumer must check both.
        /// </summary>
        public string DigerUniversite { get; set; }
        public string UnivId { get; set; }
        public string UnivBirimAdi { get; set; }
        public string BirimId { get; set; }
        public string Fakultebilgisi { get; set; }
        public string Bolumbilgisi { get; set; }
        public string Alanbilgisi { get; set; }
        public int KadroUnvanId { get; set; }
        public string Aciklama { get; set; }
        public string AkademikDurum { get; set; }
        public string AkademikDurumAdi { get; set; }
        public string AkademikBirimAdi { get; set; }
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
        public virtual ServisEnum KadroUnvan { get; set; }
        public virtual ServisEnum Yer { get; set; }
    }
}
