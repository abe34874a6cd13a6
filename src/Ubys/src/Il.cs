/*
 * Holds one Il with an optional Ulke and codes, plus the save, update and Silindimi fields. Its
 * collections hold the many records in other classes that refer to this Il, such as Ilce, which
 * requires an IlId, and Kampu, Kisi and KisiAdre, where the IlId is optional.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class Il
    {
        public Il()
        {
            // Each collection starts as an empty HashSet, so a new Il never exposes a null
            // collection.
            BasvuruKimliks = new HashSet<BasvuruKimlik>();
            // BasvuruKullanici refers to Il through two separate relations, so each relation gets
            // its own collection here, and one row may appear in both.
            BasvuruKullaniciAdresIls = new HashSet<BasvuruKullanici>();
            BasvuruKullaniciIsAdresiIls = new HashSet<BasvuruKullanici>();
            Birims = new HashSet<Birim>();
            Ilces = new HashSet<Ilce>();
            Kampus = new HashSet<Kampu>();
            KisiAdres = new HashSet<KisiAdre>();
            Kisis = new HashSet<Kisi>();
            OgrenciEgitimBilgisis = new HashSet<OgrenciEgitimBilgisi>();
        }

        public int Id { get; set; }
        public string Ad { get; set; }
        /// <summary>
        /// An int cannot keep leading zeros, while PlakaKodu below is a string and keeps its text
        /// exactly as given.
        /// </summary>
        public int? TelefonKodu { get; set; }
        public string PlakaKodu { get; set; }
        /// <summary>
        /// Nullable, so an Il may have no Ulke; the Ulke navigation below then stays null.
        /// </summary>
        public int? UlkeId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Ulke Ulke { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimliks { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciAdresIls { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciIsAdresiIls { get; set; }
        public virtual ICollection<Birim> Birims { get; set; }
        public virtual ICollection<Ilce> Ilces { get; set; }
        public virtual ICollection<Kampu> Kampus { get; set; }
        public virtual ICollection<KisiAdre> KisiAdres { get; set; }
        public virtual ICollection<Kisi> Kisis { get; set; }
        public virtual ICollection<OgrenciEgitimBilgisi> OgrenciEgitimBilgisis { get; set; }
    }
}
