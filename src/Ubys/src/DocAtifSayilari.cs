/*
 * Plain data record of one row whose content columns are all strings, with no navigation
 * references, plus typed audit fields.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DocAtifSayilari
    {
        public int Id { get; set; }
        public string Aid { get; set; }
        public string Donem { get; set; }
        public string Tur { get; set; }
        public string TurAd { get; set; }
        public string EserTuru { get; set; }
        public string EserId { get; set; }
        /// <summary>
        /// These columns and TesvPuan are strings, so any arithmetic on them needs parsing first,
        /// and whoever reads them must handle empty or non-numeric text.
        /// </summary>
        public string UluslarKitAtf { get; set; }
        public string UlusalKitAtf { get; set; }
        public string SsciIndeksAtf { get; set; }
        public string AlanIndeksAtf { get; set; }
        public string DigerAtif { get; set; }
        public string TesvPuan { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public string Esci { get; set; }
        public string BesteciEser { get; set; }
        public string Gzlsntulsl { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
