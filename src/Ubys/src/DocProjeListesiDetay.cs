/*
 * Holds a detailed record as plain settable properties with no behaviour. Each of its six int
 * codes (ProjeDurumuId, ProjeTuruId, ParaBirimiId, AktifPasif, Kapsam, UnvanId) has its own
 * ServisEnum reference, but the class keeps no pair in step. Dates and amounts are stored as
 * strings.
 */
using System;

namespace Ubys
{
    public partial class DocProjeListesiDetay
    {
        public int Id { get; set; }
        public string ProjeId { get; set; }
        public string ProjeAd { get; set; }
        public string ProjeKonusu { get; set; }
        public int ProjeDurumuId { get; set; }
        /// <summary>
        /// BasTar and BitTar are strings, so their format is never checked here, and ordering or
        /// comparing them needs a parse first.
        /// </summary>
        public string BasTar { get; set; }
        public string BitTar { get; set; }
        /// <summary>
        /// Butce and TesvPuan are strings, so any arithmetic needs a parse, and the caller must
        /// handle an empty or non-numeric value.
        /// </summary>
        public string Butce { get; set; }
        public string ProjeKonumuId { get; set; }
        public string ProjeKonumuAd { get; set; }
        public int ProjeTuruId { get; set; }
        public int ParaBirimiId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public int Kapsam { get; set; }
        public int UnvanId { get; set; }
        public string KurumId { get; set; }
        public string KurumAd { get; set; }
        public string TesvPuan { get; set; }
        /// <summary>
        /// This ProjeFormId is a string, while DocProjeEkipListesi declares ProjeFormId as an int,
        /// so matching the two records needs a conversion.
        /// </summary>
        public string ProjeFormId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum KapsamNavigation { get; set; }
        public virtual ServisEnum ParaBirimi { get; set; }
        public virtual ServisEnum ProjeDurumu { get; set; }
        public virtual ServisEnum ProjeTuru { get; set; }
        public virtual ServisEnum Unvan { get; set; }
    }
}
