/*
 * Birim is the widest record here: identity and code fields, names in two languages, many optional
 * type and location keys, hierarchy strings and group Guids, audit fields, and navigation
 * properties. BirimCap, BirimDanisman, BirimDetay, BirimHareket, BirimYanDal, BirimYonetim and
 * BolumBilgisi each hold a Birim reference back to it, and it exposes inverse collections, several
 * of them in pairs of the same element type. It carries no logic; the constructor only prepares
 * empty collections.
 */
using System;
using System.Collections.Generic;
using Ubys;

namespace Ubys
{
    public class Birim
    {
        public Birim()
        {
            // Each of the 32 collection properties below gets an empty HashSet here, so a new
            // Birim can have children added without null checks; a setter may still replace any of
            // them later.
            AzamiSureSinavs = new HashSet<AzamiSureSinav>();
            BankaHarcBorcus = new HashSet<BankaHarcBorcu>();
            BasvuruKontenjans = new HashSet<BasvuruKontenjan>();
            BasvuruOlcuts = new HashSet<BasvuruOlcut>();
            // The two BirimCap sets are named after BirimCap's AnaDalBirim and CapBirim
            // references, but the classes do not link a set to a reference. Adding a BirimCap here
            // therefore sets neither of its Birim properties nor its ids.
            BirimCapAnaDalBirims = new HashSet<BirimCap>();
            BirimCapCapBirims = new HashSet<BirimCap>();
            BirimDanismen = new HashSet<BirimDanisman>();
            BirimDetays = new HashSet<BirimDetay>();
            BirimHarekets = new HashSet<BirimHareket>();
            // These follow the same two-sided pattern as the BirimCap sets, named after
            // BirimYanDal's AnaDalBirim and YanDalBirim; items added here still need their own
            // keys and references set.
            BirimYanDalAnaDalBirims = new HashSet<BirimYanDal>();
            BirimYanDalYanDalBirims = new HashSet<BirimYanDal>();
            BirimYonetims = new HashSet<BirimYonetim>();
            BolumBilgisis = new HashSet<BolumBilgisi>();
            // Der, OgretimPlaniDersSube and Personel also get two sets each, and this class gives
            // no rule for which set an item belongs in, so callers pick the set that matches the
            // key they filled.
            DerBirims = new HashSet<Der>();
            DerUstBirims = new HashSet<Der>();
            DersHarfNotus = new HashSet<DersHarfNotu>();
            DonemlikHarcMiktaris = new HashSet<DonemlikHarcMiktari>();
            MazeretSinavs = new HashSet<MazeretSinav>();
            MuhendislikTamamlamaDers = new HashSet<MuhendislikTamamlamaDer>();
            OgrenciDiplomas = new HashSet<OgrenciDiploma>();
            OgretimPlaniDersProgramiAyars = new HashSet<OgretimPlaniDersProgramiAyar>();
            OgretimPlaniDersSubeAcilanBirims = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniDersSubeUcretBirims = new HashSet<OgretimPlaniDersSube>();
            OgretimPlanis = new HashSet<OgretimPlani>();
            OnKayitKontenjans = new HashSet<OnKayitKontenjan>();
            PersonelGorevBirims = new HashSet<Personel>();
            PersonelGorevUstBirims = new HashSet<Personel>();
            ProgramOgrenmeCiktisis = new HashSet<ProgramOgrenmeCiktisi>();
            TekDersSinavs = new HashSet<TekDersSinav>();
            YazOkuluDers = new HashSet<YazOkuluDer>();
            YazOkuluHarcMiktaris = new HashSet<YazOkuluHarcMiktari>();
            YosHarcMiktaris = new HashSet<YosHarcMiktari>();
        }

        public int Id { get; set; }
        public int? YoksisId { get; set; }
        /// <summary>
        /// UstBirimId and the two Eslestirme keys are nullable ints with no navigation property in
        /// this class, so turning them into a Birim is left to the caller; null means no value is
        /// set.
        /// </summary>
        public int? UstBirimId { get; set; }
        public int? EslestirmeBirimId { get; set; }
        public int? EslestirmeUstBirimId { get; set; }
        public string Ad { get; set; }
        public string AdEng { get; set; }
        public string KisaAd { get; set; }
        public string KisaAdEng { get; set; }
        public int BirimTuruId { get; set; }
        public int? AkademikBirimTuruId { get; set; }
        public int? IdariBirimTuruId { get; set; }
        public int? OgrenimDiliTuruId { get; set; }
        public int? OgrenimTuruId { get; set; }
        public int? OgrenimSuresiTuruId { get; set; }
        public int? OsymKilavuzKodu { get; set; }
        /// <summary>
        /// The four code fields are short?, so they only hold values from -32768 to 32767, and null
        /// is distinct from 0.
        /// </summary>
        public short? UniversiteKodu { get; set; }
        public short? FakulteKodu { get; set; }
        public short? BolumKodu { get; set; }
        public short? ProgramKodu { get; set; }
        public int? UlkeId { get; set; }
        public int? IlId { get; set; }
        public int? IlceId { get; set; }
        public string Adres { get; set; }
        public int? FakulteId { get; set; }
        /// <summary>
        /// Hiyerarsi and EslestirmeHiyerarsi are free strings that nothing here derives from
        /// UstBirimId, so they change only when set directly.
        /// </summary>
        public string Hiyerarsi { get; set; }
        public string EslestirmeHiyerarsi { get; set; }
        public string TamAdi { get; set; }
        public string TamAdiEng { get; set; }
        public string BaskiAdi { get; set; }
        public string BaskiAdiEng { get; set; }
        public string DiplomaUnvan { get; set; }
        public string DiplomaUnvanEng { get; set; }
        public int BirimDurumTuruId { get; set; }
        /// <summary>
        /// These are two nullable Guid values that nothing in the class assigns, so a new Birim
        /// starts with both of them null.
        /// </summary>
        public Guid? BirimOgretimPlanGrupGuid { get; set; }
        public Guid? BirimDersPlanGrupGuid { get; set; }
        public int? ZenroniaBirimId { get; set; }
        public int? EbsGoruntulenmeDurumTuruId { get; set; }
        /// <summary>
        /// The save fields are non-nullable while the update fields are nullable, so a record with
        /// no update values keeps null there next to its save values.
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum EbsGoruntulenmeDurumTuru { get; set; }
        public virtual Enum IdariBirimTuru { get; set; }
        public virtual Il Il { get; set; }
        public virtual Ilce Ilce { get; set; }
        public virtual Ulke Ulke { get; set; }
        public virtual ICollection<AzamiSureSinav> AzamiSureSinavs { get; set; }
        public virtual ICollection<BankaHarcBorcu> BankaHarcBorcus { get; set; }
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjans { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcuts { get; set; }
        public virtual ICollection<BirimCap> BirimCapAnaDalBirims { get; set; }
        public virtual ICollection<BirimCap> BirimCapCapBirims { get; set; }
        public virtual ICollection<BirimDanisman> BirimDanismen { get; set; }
        public virtual ICollection<BirimDetay> BirimDetays { get; set; }
        public virtual ICollection<BirimHareket> BirimHarekets { get; set; }
        public virtual ICollection<BirimYanDal> BirimYanDalAnaDalBirims { get; set; }
        public virtual ICollection<BirimYanDal> BirimYanDalYanDalBirims { get; set; }
        public virtual ICollection<BirimYonetim> BirimYonetims { get; set; }
        public virtual ICollection<BolumBilgisi> BolumBilgisis { get; set; }
        public virtual ICollection<Der> DerBirims { get; set; }
        public virtual ICollection<Der> DerUstBirims { get; set; }
        public virtual ICollection<DersHarfNotu> DersHarfNotus { get; set; }
        public virtual ICollection<DonemlikHarcMiktari> DonemlikHarcMiktaris { get; set; }
        public virtual ICollection<MazeretSinav> MazeretSinavs { get; set; }
        public virtual ICollection<MuhendislikTamamlamaDer> MuhendislikTamamlamaDers { get; set; }
        public virtual ICollection<OgrenciDiploma> OgrenciDiplomas { get; set; }
        public virtual ICollection<OgretimPlaniDersProgramiAyar> OgretimPlaniDersProgramiAyars { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeAcilanBirims { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeUcretBirims { get; set; }
        public virtual ICollection<OgretimPlani> OgretimPlanis { get; set; }
        public virtual ICollection<OnKayitKontenjan> OnKayitKontenjans { get; set; }
        public virtual ICollection<Personel> PersonelGorevBirims { get; set; }
        public virtual ICollection<Personel> PersonelGorevUstBirims { get; set; }
        public virtual ICollection<ProgramOgrenmeCiktisi> ProgramOgrenmeCiktisis { get; set; }
        public virtual ICollection<TekDersSinav> TekDersSinavs { get; set; }
        public virtual ICollection<YazOkuluDer> YazOkuluDers { get; set; }
        public virtual ICollection<YazOkuluHarcMiktari> YazOkuluHarcMiktaris { get; set; }
        public virtual ICollection<YosHarcMiktari> YosHarcMiktaris { get; set; }
    }
}
