/*
 * Holds one record as settable properties with no logic. Five of its six int codes have a matching
 * ServisEnum reference; Ulke has none. Dates, counts, duration and score are all strings, so no
 * range or format is enforced, and a consumer must parse them before comparing or computing.
 */
using System;

namespace Ubys
{
    public partial class DocSanatsalFaalV1
    {
        public int Id { get; set; }
        public string Sid { get; set; }
        public int AnaTur { get; set; }
        public int Kapsam { get; set; }
        public int Tip { get; set; }
        public string EtkinlikAdi { get; set; }
        public string EtkinlikYeri { get; set; }
        public string EtkinlikTuru { get; set; }
        /// <summary>
        /// Both dates are free strings, so a BitTarih earlier than BasTarih is not rejected.
        /// </summary>
        public string BasTarih { get; set; }
        public string BitTarih { get; set; }
        public string Duzenleyenler { get; set; }
        /// <summary>
        /// Ulke is an int code with no ServisEnum reference, unlike AnaTur, Kapsam, Tip,
        /// EtkinlikDili and AktifPasif, so no related object can be reached from it here.
        /// </summary>
        public int Ulke { get; set; }
        public string Sehir { get; set; }
        public int EtkinlikDili { get; set; }
        /// <summary>
        /// KisiSayisi and KisiSirasi are strings, so nothing keeps KisiSirasi within KisiSayisi;
        /// comparing them needs both to be parsed.
        /// </summary>
        public string KisiSayisi { get; set; }
        public string KisiSirasi { get; set; }
        public string EtkinlikSuresi { get; set; }
        public string EtkinlikTuruAd { get; set; }
        public string UnvanId { get; set; }
        public string UnvanAd { get; set; }
        public string KurumId { get; set; }
        public string KurumAd { get; set; }
        public string TesvPuan { get; set; }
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
        public virtual ServisEnum AnaTurNavigation { get; set; }
        public virtual ServisEnum EtkinlikDiliNavigation { get; set; }
        public virtual ServisEnum KapsamNavigation { get; set; }
        public virtual ServisEnum TipNavigation { get; set; }
    }
}
