/*
 * Holds one record with three int codes (AkademikYilId, DilId, AktifPasif), each paired with a
 * ServisEnum reference whose name is not always the code name plus Navigation.
 */
using System;

namespace Ubys
{
    public partial class DocsDersListe
    {
        public int Id { get; set; }
        public string DersId { get; set; }
        public string DersAdi { get; set; }
        public string OgrenimId { get; set; }
        public string OgrenimAdi { get; set; }
        public int AkademikYilId { get; set; }
        public int DilId { get; set; }
        public string DersSaati { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        /// <summary>
        /// EklemeTarihi is a string, while KaydetmeTarihi below is a DateTime, so the two cannot be
        /// compared without parsing EklemeTarihi.
        /// </summary>
        public string EklemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AkademikYil { get; set; }
        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum Dil { get; set; }
    }
}
