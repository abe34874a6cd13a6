/*
 * Holds one person's identity data: names, parents, birth place and date, nationality, status and
 * documents. Several of its int ids pair with a navigation to Ulke, Il, Ilce or Enum, while
 * IliskiliKisiId and ZenroniaKisiId have no navigation in this class. It also holds the
 * UniversiteDisiPersonel rows that refer to this person.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class Kisi
    {
        public Kisi()
        {
            UniversiteDisiPersonels = new HashSet<UniversiteDisiPersonel>();
        }

        public int Id { get; set; }
        /// <summary>
        /// A long, so numbers past the int range fit. It is nullable, so a person can be stored
        /// without one, for example when only PasaportNumarasi is known.
        /// </summary>
        public long? TckimlikNumarasi { get; set; }
        public string Ad { get; set; }
        public string Soyad { get; set; }
        public int? CinsiyetTuruId { get; set; }
        public string BabaAdi { get; set; }
        public string AnneAdi { get; set; }
        /// <summary>
        /// Pairs with UyrukNavigation, not Uyruk. The string property Uyruk already uses that name,
        /// so the Ulke link needs a different one.
        /// </summary>
        public int? UyrukId { get; set; }
        /// <summary>
        /// A second, optional Ulke id with its own navigation, IkinciUyruk.
        /// </summary>
        public int? IkinciUyrukId { get; set; }
        public DateTime? DogumTarihi { get; set; }
        /// <summary>
        /// The three birth place ids are nullable and separate, so any mix of them may be set.
        /// </summary>
        public int? DogduguUlkeId { get; set; }
        public int? DogduguIlId { get; set; }
        public int? DogduguIlceId { get; set; }
        /// <summary>
        /// Free text stored beside UyrukId; nothing here keeps the two in step.
        /// </summary>
        public string Uyruk { get; set; }
        public string DogumYeri { get; set; }
        public int? MedeniHaliTuruId { get; set; }
        public int? DinTuruId { get; set; }
        public int? KanGrubuTuruId { get; set; }
        public string OncekiSoyad { get; set; }
        public string ResimUrl { get; set; }
        public string PasaportNumarasi { get; set; }
        public string TezkereNumarasi { get; set; }
        /// <summary>
        /// Required, unlike the other Enum-backed ids in this class, so every Kisi must have a
        /// status.
        /// </summary>
        public int KisiDurumTuruId { get; set; }
        /// <summary>
        /// A plain id with no navigation in this class.
        /// </summary>
        public int? IliskiliKisiId { get; set; }
        public int? ZenroniaKisiId { get; set; }
        public string Iban { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        /// <summary>
        /// These navigations are typed Enum, so each one links to a shared Enum row and not to a
        /// separate type.
        /// </summary>
        public virtual Enum CinsiyetTuru { get; set; }
        public virtual Enum DinTuru { get; set; }
        public virtual Il DogduguIl { get; set; }
        public virtual Ilce DogduguIlce { get; set; }
        public virtual Ulke DogduguUlke { get; set; }
        public virtual Ulke IkinciUyruk { get; set; }
        public virtual Enum KanGrubuTuru { get; set; }
        public virtual Enum KisiDurumTuru { get; set; }
        public virtual Enum MedeniHaliTuru { get; set; }
        public virtual Ulke UyrukNavigation { get; set; }
        public virtual ICollection<UniversiteDisiPersonel> UniversiteDisiPersonels { get; set; }
    }
}
