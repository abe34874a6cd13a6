/*
 * Plain data record of one row with string columns only and audit fields, and no navigation
 * references.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocIletisimPersonel
    {
        public int Id { get; set; }
        /// <summary>
        /// ArastirmaciId is a string rather than an int, so leading zeros or non-digit characters
        /// are kept exactly as given.
        /// </summary>
        public string ArastirmaciId { get; set; }
        public string KadroUnvanAdi { get; set; }
        public string PersonelAdi { get; set; }
        public string PersonelSoyadi { get; set; }
        public string KadroYeri { get; set; }
        public string YokakademikLink { get; set; }
        public string PersonelResimLink { get; set; }
        public string Orcid { get; set; }
        public string ResearcherId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
