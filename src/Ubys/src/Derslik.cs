/*
 * Plain data record with a code, a name, an optional Bina and a status id, plus audit fields. It
 * owns six collections of related rows, and the constructor creates all of them empty so a new
 * instance can be filled directly.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Ubys
{
    public partial class Derslik
    {
        /// <summary>
        /// Two of the six sets hold the same type, BasvuruKontenjanDetay, but they are separate
        /// HashSet instances, so adding a detail to one does not place it in the other.
        /// </summary>
        public Derslik()
        {
            AzamiSureSinavs = new HashSet<AzamiSureSinav>();
            BasvuruKontenjanDetaySozluSinavDerslikNavigations = new HashSet<BasvuruKontenjanDetay>();
            BasvuruKontenjanDetayYaziliSinavDerslikNavigations = new HashSet<BasvuruKontenjanDetay>();
            MazeretSinavs = new HashSet<MazeretSinav>();
            OgrenciTezSinavMekans = new HashSet<OgrenciTezSinavMekan>();
            TekDersSinavs = new HashSet<TekDersSinav>();
        }

        public int Id { get; set; }
        public string Kod { get; set; }
        public string Ad { get; set; }
        /// <summary>
        /// Nullable, so a Derslik can exist with no Bina, and the Bina reference may then be null.
        /// </summary>
        public int? BinaId { get; set; }
        public int DerslikDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Bina Bina { get; set; }
        public virtual Enum DerslikDurumTuru { get; set; }
        public virtual ICollection<AzamiSureSinav> AzamiSureSinavs { get; set; }
        public virtual ICollection<BasvuruKontenjanDetay> BasvuruKontenjanDetaySozluSinavDerslikNavigations { get; set; }
        public virtual ICollection<BasvuruKontenjanDetay> BasvuruKontenjanDetayYaziliSinavDerslikNavigations { get; set; }
        public virtual ICollection<MazeretSinav> MazeretSinavs { get; set; }
        public virtual ICollection<OgrenciTezSinavMekan> OgrenciTezSinavMekans { get; set; }
        public virtual ICollection<TekDersSinav> TekDersSinavs { get; set; }
    }
}
