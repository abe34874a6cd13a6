/*
 * Holds one record with three int codes: OdulTurId and PunvanId have ServisEnum references, but
 * UlkeId has none. Unlike most neighbouring classes, it has no AktifPasif value. Two sets of
 * institution fields are kept side by side, one prefixed with P and one without.
 */
using System;

namespace Ubys
{
    public partial class DocsOdulListeV1
    {
        public int Id { get; set; }
        public string OdulId { get; set; }
        public string OdulAdi { get; set; }
        public string OdulTarih { get; set; }
        public string FaalDetayId { get; set; }
        public string FaalDetayAdi { get; set; }
        public int OdulTurId { get; set; }
        public string KurulusAdi { get; set; }
        /// <summary>
        /// PunvanId is an int with a reference named Punvan, while PkurumId and PkurumAd are plain
        /// strings with no reference.
        /// </summary>
        public int PunvanId { get; set; }
        public string PkurumId { get; set; }
        public string PkurumAd { get; set; }
        public string IsyeriTuruId { get; set; }
        public string IsyeriTuruAdi { get; set; }
        /// <summary>
        /// KurumAdi and KurumId are separate from PkurumId and PkurumAd, and nothing here copies
        /// values between the two sets.
        /// </summary>
        public string KurumAdi { get; set; }
        public string KurumId { get; set; }
        public int UlkeId { get; set; }
        public string OdulAciklama { get; set; }
        /// <summary>
        /// KisiSayisi, OdulKisiSira and TesvPuan are strings and must be parsed before they can be
        /// compared or used in arithmetic.
        /// </summary>
        public string KisiSayisi { get; set; }
        public string OdulKisiSira { get; set; }
        public string TesvPuan { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum OdulTur { get; set; }
        public virtual ServisEnum Punvan { get; set; }
    }
}
