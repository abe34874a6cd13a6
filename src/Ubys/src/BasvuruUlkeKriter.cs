/*
 * A data-only BasvuruUlkeKriter record that ties UlkeId and two type keys to a decimal
 * KontenjanOrani, plus audit fields. No range is enforced on the ratio, so any decimal value is
 * accepted, whether negative or large.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BasvuruUlkeKriter
    {
        public int Id { get; set; }
        public int BasvuruTuruId { get; set; }
        public decimal KontenjanOrani { get; set; }
        public int UlkeId { get; set; }
        public int UlkeKriterDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum BasvuruTuru { get; set; }
        public virtual Ulke Ulke { get; set; }
        public virtual Enum UlkeKriterDurumTuru { get; set; }
    }
}
