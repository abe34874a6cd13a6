/*
 * A flat record of a decimal Oran with an optional Tarih, the user and IP that saved it and last
 * updated it, and a Silindimi flag.
 */
using System;

namespace Ubys
{
    public class HarcFaiz
    {
        public int Id { get; set; }
        public decimal Oran { get; set; }
        /// <summary>
        /// Nullable, unlike KaydetmeTarihi, so a row can exist before any Tarih is known.
        /// </summary>
        public DateTime? Tarih { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
