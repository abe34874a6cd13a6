/*
 * Defines an Entity Framework Core context that exposes a long list of entity types as queryable,
 * change-tracked sets and settles its database connection in one of two ways. When a caller builds
 * it with DbContextOptions<TelviviaDb>, those options choose the provider and OnConfiguring adds
 * nothing. When it is created without options, OnConfiguring runs during initialization, finds
 * nothing set and falls back to SQL Server. Because the class is partial, other declarations of
 * TelviviaDb can add members to the same type.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Ubys;

namespace Velvidor.Campus.Sync.Telvivia;

public partial class TelviviaDb : DbContext
{
    /// <summary>
    /// The parameterless constructor leaves all configuration to OnConfiguring. An instance created
    /// with new TelviviaDb() therefore always targets SQL Server through the TelviviaUbys
    /// connection string. Design-time tooling that cannot reach the application's service container
    /// also depends on this path.
    /// </summary>
    public TelviviaDb()
    {
    }

    /// <summary>
    /// Takes options prepared elsewhere, for example by AddDbContext&lt;TelviviaDb&gt; or by a test
    /// that builds them with DbContextOptionsBuilder&lt;TelviviaDb&gt;. The generic parameter ties
    /// the options to this context type, so options built for a different context do not compile
    /// here. Whatever these options set takes precedence. OnConfiguring still runs afterwards, but
    /// its fallback is skipped. An instance holds one change tracker and connection, and EF Core
    /// throws if a second operation starts on it before the first completes, so concurrent work
    /// needs separate instances.
    /// </summary>
    public TelviviaDb(DbContextOptions<TelviviaDb> options)
        : base(options)
    {
    }

    /// <summary>
    /// DbContext finds every public DbSet property with a setter while an instance is being
    /// constructed and assigns it a set for its entity type, so these properties hold a set even
    /// though nothing here assigns one. LINQ over a set is translated to SQL and runs only when
    /// enumerated, and returned entities stay tracked by this instance until SaveChanges or
    /// disposal. Unless the model maps a type explicitly, the table name defaults to the property
    /// name, so AkademikDonems maps to a table named AkademikDonems. The properties are virtual,
    /// which lets a subclass or a mocking library override them.
    /// </summary>
    public virtual DbSet<AkademikDonem> AkademikDonems { get; set; }

    public virtual DbSet<AkademikTakvimOlay> AkademikTakvimOlays { get; set; }

    public virtual DbSet<AkademikYil> AkademikYils { get; set; }

    public virtual DbSet<AzamiSureSinav> AzamiSureSinavs { get; set; }

    public virtual DbSet<AzamiSureSinavBasvurusu> AzamiSureSinavBasvurusus { get; set; }

    public virtual DbSet<BankaHarcBorcu> BankaHarcBorcus { get; set; }

    public virtual DbSet<BankaHarcOdemesi> BankaHarcOdemesis { get; set; }

    public virtual DbSet<BankaIptalHarcOdemesi> BankaIptalHarcOdemesis { get; set; }

    public virtual DbSet<BankaMutabakat> BankaMutabakats { get; set; }

    public virtual DbSet<Basvuru> Basvurus { get; set; }

    public virtual DbSet<BasvuruBelge> BasvuruBelges { get; set; }

    public virtual DbSet<BasvuruDurum> BasvuruDurums { get; set; }

    public virtual DbSet<BasvuruKimlik> BasvuruKimliks { get; set; }

    public virtual DbSet<BasvuruKimlikBelge> BasvuruKimlikBelges { get; set; }

    public virtual DbSet<BasvuruKimlikEgitim> BasvuruKimlikEgitims { get; set; }

    public virtual DbSet<BasvuruKimlikHarcBorcu> BasvuruKimlikHarcBorcus { get; set; }

    public virtual DbSet<BasvuruKontenjan> BasvuruKontenjans { get; set; }

    public virtual DbSet<BasvuruKontenjanDetay> BasvuruKontenjanDetays { get; set; }

    public virtual DbSet<BasvuruKullanici> BasvuruKullanicis { get; set; }

    public virtual DbSet<BasvuruOlcut> BasvuruOlcuts { get; set; }

    public virtual DbSet<BasvuruSporBransi> BasvuruSporBransis { get; set; }

    public virtual DbSet<BasvuruSporOzGecmisPuan> BasvuruSporOzGecmisPuans { get; set; }

    public virtual DbSet<BasvuruSporYilPuan> BasvuruSporYilPuans { get; set; }

    public virtual DbSet<BasvuruTakvim> BasvuruTakvims { get; set; }

    public virtual DbSet<BasvuruTercih> BasvuruTercihs { get; set; }

    public virtual DbSet<BasvuruUlkeKriter> BasvuruUlkeKriters { get; set; }

    public virtual DbSet<Bina> Binas { get; set; }

    public virtual DbSet<Birim> Birims { get; set; }

    public virtual DbSet<BirimCap> BirimCaps { get; set; }

    public virtual DbSet<BirimCapDer> BirimCapDers { get; set; }

    public virtual DbSet<BirimDanisman> BirimDanismen { get; set; }

    public virtual DbSet<BirimDetay> BirimDetays { get; set; }

    public virtual DbSet<BirimHareket> BirimHarekets { get; set; }

    public virtual DbSet<BirimYanDal> BirimYanDals { get; set; }

    public virtual DbSet<BirimYanDalDer> BirimYanDalDers { get; set; }

    public virtual DbSet<BirimYonetim> BirimYonetims { get; set; }

    public virtual DbSet<BolumBilgisi> BolumBilgisis { get; set; }

    public virtual DbSet<Degerlendirme> Degerlendirmes { get; set; }

    public virtual DbSet<DegerlendirmeGrup> DegerlendirmeGrups { get; set; }

    public virtual DbSet<DegerlendirmeOdevProje> DegerlendirmeOdevProjes { get; set; }

    public virtual DbSet<DegerlendirmeSinav> DegerlendirmeSinavs { get; set; }

    public virtual DbSet<DegerlendirmeSinavOgrenmeCiktisi> DegerlendirmeSinavOgrenmeCiktisis { get; set; }

    public virtual DbSet<DegerlendirmeSinavProgramCiktisi> DegerlendirmeSinavProgramCiktisis { get; set; }

    /// <summary>
    /// Written as Ubys.Der so that the set binds to the entity type in the Ubys namespace. Under
    /// the naming convention, the property name Ders is also the default table name for this set.
    /// </summary>
    public virtual DbSet<Ubys.Der> Ders { get; set; }

    public virtual DbSet<DersAktsIsYuku> DersAktsIsYukus { get; set; }

    public virtual DbSet<DersAktsIsYukuEtkinlikTuru> DersAktsIsYukuEtkinlikTurus { get; set; }

    public virtual DbSet<DersBilgisi> DersBilgisis { get; set; }

    public virtual DbSet<DersDegerlendirmeOlcutu> DersDegerlendirmeOlcutus { get; set; }

    public virtual DbSet<DersDegerlendirmeOlcutuEtkinlikTuru> DersDegerlendirmeOlcutuEtkinlikTurus { get; set; }

    public virtual DbSet<DersDegerlendirmeTemelOlcutuTuru> DersDegerlendirmeTemelOlcutuTurus { get; set; }

    /// <summary>
    /// Property names such as DersDokumen are what callers compile against and, by convention, the
    /// default table names. Renaming one changes both unless that type's table is mapped
    /// explicitly.
    /// </summary>
    public virtual DbSet<DersDokuman> DersDokumen { get; set; }

    public virtual DbSet<DersHarfNotu> DersHarfNotus { get; set; }

    public virtual DbSet<DersIntibak> DersIntibaks { get; set; }

    public virtual DbSet<DersKategorisi> DersKategorisis { get; set; }

    public virtual DbSet<DersKonu> DersKonus { get; set; }

    public virtual DbSet<DersKoordinatoru> DersKoordinatorus { get; set; }

    public virtual DbSet<DersOgrenmeCiktisi> DersOgrenmeCiktisis { get; set; }

    public virtual DbSet<DersOgrenmeCiktisiOgretimYontemi> DersOgrenmeCiktisiOgretimYontemis { get; set; }

    public virtual DbSet<DersOgrenmeCiktisiOlcmeYontemi> DersOgrenmeCiktisiOlcmeYontemis { get; set; }

    public virtual DbSet<DersOgretimElemani> DersOgretimElemanis { get; set; }

    public virtual DbSet<DersProgramOgrenmeCiktisiKatkisi> DersProgramOgrenmeCiktisiKatkisis { get; set; }

    public virtual DbSet<Derslik> Dersliks { get; set; }

    /// <summary>
    /// The order and shared prefixes of these properties have no effect on the model. EF builds
    /// relationships from navigation properties and configuration, not from the sequence of the
    /// sets.
    /// </summary>
    public virtual DbSet<DocArastirmaListesi> DocArastirmaListesis { get; set; }

    public virtual DbSet<DocAtifSayilari> DocAtifSayilaris { get; set; }

    public virtual DbSet<DocBildiriListesi> DocBildiriListesis { get; set; }

    public virtual DbSet<DocBildiriListesiDetay> DocBildiriListesiDetays { get; set; }

    public virtual DbSet<DocEditorlukListesi> DocEditorlukListesis { get; set; }

    public virtual DbSet<DocIletisimPersonel> DocIletisimPersonels { get; set; }

    public virtual DbSet<DocKitapListesiDetayV1> DocKitapListesiDetayV1s { get; set; }

    public virtual DbSet<DocKitapListesiV1> DocKitapListesiV1s { get; set; }

    public virtual DbSet<DocMakaleListesi> DocMakaleListesis { get; set; }

    public virtual DbSet<DocMakaleListesiDetay> DocMakaleListesiDetays { get; set; }

    public virtual DbSet<DocProjeEkipListesi> DocProjeEkipListesis { get; set; }

    public virtual DbSet<DocProjeListesi> DocProjeListesis { get; set; }

    public virtual DbSet<DocProjeListesiDetay> DocProjeListesiDetays { get; set; }

    public virtual DbSet<DocSanatsalFaalV1> DocSanatsalFaalV1s { get; set; }

    public virtual DbSet<DocTemelAlan> DocTemelAlans { get; set; }

    public virtual DbSet<DocTesvikBeyan> DocTesvikBeyans { get; set; }

    public virtual DbSet<DocTesvikKatsayi> DocTesvikKatsayis { get; set; }

    public virtual DbSet<DocUyeListesi> DocUyeListesis { get; set; }

    public virtual DbSet<DocYayinHakemligiListesi> DocYayinHakemligiListesis { get; set; }

    public virtual DbSet<DocsAkademikGorev> DocsAkademikGorevs { get; set; }

    public virtual DbSet<DocsDeneyim> DocsDeneyims { get; set; }

    public virtual DbSet<DocsDersListe> DocsDersListes { get; set; }

    public virtual DbSet<DocsIdariGorev> DocsIdariGorevs { get; set; }

    public virtual DbSet<DocsOdulListeV1> DocsOdulListeV1s { get; set; }

    public virtual DbSet<DocsOgrenimBilgisi> DocsOgrenimBilgisis { get; set; }

    public virtual DbSet<DocsPatentListesiDetayV1> DocsPatentListesiDetayV1s { get; set; }

    public virtual DbSet<DocsPatentListesiV1> DocsPatentListesiV1s { get; set; }

    public virtual DbSet<DocsTezDanismanListe> DocsTezDanismanListes { get; set; }

    public virtual DbSet<DocsYabanciDil> DocsYabanciDils { get; set; }

    public virtual DbSet<Dokuman> Dokumen { get; set; }

    public virtual DbSet<DokumanUzantiTuru> DokumanUzantiTurus { get; set; }

    public virtual DbSet<DonemlikHarcMiktari> DonemlikHarcMiktaris { get; set; }

    /// <summary>
    /// Enum must be qualified here. With using System and using Ubys both in scope, a bare Enum
    /// would be ambiguous between System.Enum and Ubys.Enum and would not compile. The set holds
    /// Ubys.Enum entities, not .NET enum types.
    /// </summary>
    public virtual DbSet<Ubys.Enum> Enums { get; set; }

    public virtual DbSet<EnumTuru> EnumTurus { get; set; }

    public virtual DbSet<HarcFaiz> HarcFaizs { get; set; }

    public virtual DbSet<HarcMuafiyet> HarcMuafiyets { get; set; }

    public virtual DbSet<Il> Ils { get; set; }

    public virtual DbSet<Ilce> Ilces { get; set; }

    public virtual DbSet<Kampu> Kampus { get; set; }

    public virtual DbSet<Kisi> Kisis { get; set; }

    public virtual DbSet<KisiAdre> KisiAdres { get; set; }

    public virtual DbSet<KisiKimlik> KisiKimliks { get; set; }

    public virtual DbSet<KisiTelefon> KisiTelefons { get; set; }

    public virtual DbSet<KomiteJuri> KomiteJuris { get; set; }

    public virtual DbSet<KomiteJuriUye> KomiteJuriUyes { get; set; }

    public virtual DbSet<Kullanici> Kullanicis { get; set; }

    public virtual DbSet<MazeretSinav> MazeretSinavs { get; set; }

    public virtual DbSet<MazeretSinavBasvurusu> MazeretSinavBasvurusus { get; set; }

    public virtual DbSet<MuhendislikTamamlamaDer> MuhendislikTamamlamaDers { get; set; }

    /// <summary>
    /// Only types exposed here, or reachable from them through navigations or model configuration,
    /// become part of the model. An entity class with no set and no such link is not mapped, and
    /// Set&lt;T&gt;() for it throws.
    /// </summary>
    public virtual DbSet<Ogrenci> Ogrencis { get; set; }

    public virtual DbSet<OgrenciArsiv> OgrenciArsivs { get; set; }

    public virtual DbSet<OgrenciAskerlikBilgisi> OgrenciAskerlikBilgisis { get; set; }

    public virtual DbSet<OgrenciAskerlikTalepBilgisi> OgrenciAskerlikTalepBilgisis { get; set; }

    public virtual DbSet<OgrenciBakiye> OgrenciBakiyes { get; set; }

    public virtual DbSet<OgrenciBirimDuyuru> OgrenciBirimDuyurus { get; set; }

    public virtual DbSet<OgrenciDanisman> OgrenciDanismen { get; set; }

    public virtual DbSet<OgrenciDanismanTercih> OgrenciDanismanTercihs { get; set; }

    public virtual DbSet<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetays { get; set; }

    public virtual DbSet<OgrenciDegisimProgramiBilgisi> OgrenciDegisimProgramiBilgisis { get; set; }

    public virtual DbSet<OgrenciDersDuyuru> OgrenciDersDuyurus { get; set; }

    public virtual DbSet<OgrenciDersSubeDokuman> OgrenciDersSubeDokumen { get; set; }

    public virtual DbSet<OgrenciDetay> OgrenciDetays { get; set; }

    public virtual DbSet<OgrenciDevamListesi> OgrenciDevamListesis { get; set; }

    public virtual DbSet<OgrenciDevamsizlikListesi> OgrenciDevamsizlikListesis { get; set; }

    public virtual DbSet<OgrenciDiploma> OgrenciDiplomas { get; set; }

    public virtual DbSet<OgrenciDisiplinCezaBilgisi> OgrenciDisiplinCezaBilgisis { get; set; }

    public virtual DbSet<OgrenciDurumTanimBilgisi> OgrenciDurumTanimBilgisis { get; set; }

    public virtual DbSet<OgrenciEgitimBilgisi> OgrenciEgitimBilgisis { get; set; }

    public virtual DbSet<OgrenciEngelBilgisi> OgrenciEngelBilgisis { get; set; }

    public virtual DbSet<OgrenciHarcBorcu> OgrenciHarcBorcus { get; set; }

    public virtual DbSet<OgrenciHarcMuafiyet> OgrenciHarcMuafiyets { get; set; }

    public virtual DbSet<OgrenciHarcOdemesi> OgrenciHarcOdemesis { get; set; }

    public virtual DbSet<OgrenciHazirlikBilgisi> OgrenciHazirlikBilgisis { get; set; }

    public virtual DbSet<OgrenciIptalHarcBorcu> OgrenciIptalHarcBorcus { get; set; }

    public virtual DbSet<OgrenciIptalHarcOdemesi> OgrenciIptalHarcOdemesis { get; set; }

    public virtual DbSet<OgrenciKayitDondurmaBilgisi> OgrenciKayitDondurmaBilgisis { get; set; }

    public virtual DbSet<OgrenciMesaj> OgrenciMesajs { get; set; }

    public virtual DbSet<OgrenciNot> OgrenciNots { get; set; }

    public virtual DbSet<OgrenciOgretimPlani> OgrenciOgretimPlanis { get; set; }

    public virtual DbSet<OgrenciOgretimPlaniDersIntibakIslem> OgrenciOgretimPlaniDersIntibakIslems { get; set; }

    public virtual DbSet<OgrenciSosyalTranskript> OgrenciSosyalTranskripts { get; set; }

    public virtual DbSet<OgrenciTekDersSinavDegerlendirmeDetay> OgrenciTekDersSinavDegerlendirmeDetays { get; set; }

    public virtual DbSet<OgrenciTezKonusu> OgrenciTezKonusus { get; set; }

    public virtual DbSet<OgrenciTezSinavMekan> OgrenciTezSinavMekans { get; set; }

    public virtual DbSet<OgrenciYazilma> OgrenciYazilmas { get; set; }

    public virtual DbSet<OgrenciYazilmaOnay> OgrenciYazilmaOnays { get; set; }

    public virtual DbSet<OgretimElemaniDanismanBilgisi> OgretimElemaniDanismanBilgisis { get; set; }

    public virtual DbSet<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjans { get; set; }

    public virtual DbSet<OgretimPlani> OgretimPlanis { get; set; }

    public virtual DbSet<OgretimPlaniDer> OgretimPlaniDers { get; set; }

    public virtual DbSet<OgretimPlaniDersDersIntibakIslem> OgretimPlaniDersDersIntibakIslems { get; set; }

    public virtual DbSet<OgretimPlaniDersProgrami> OgretimPlaniDersProgramis { get; set; }

    public virtual DbSet<OgretimPlaniDersProgramiAyar> OgretimPlaniDersProgramiAyars { get; set; }

    public virtual DbSet<OgretimPlaniDersSube> OgretimPlaniDersSubes { get; set; }

    public virtual DbSet<OgretimPlaniDersSubeOgretimElemani> OgretimPlaniDersSubeOgretimElemanis { get; set; }

    public virtual DbSet<OgretimPlaniGrupDer> OgretimPlaniGrupDers { get; set; }

    public virtual DbSet<OgretimPlaniGrupDersDetay> OgretimPlaniGrupDersDetays { get; set; }

    public virtual DbSet<OgretimPlaniYariYilBilgisi> OgretimPlaniYariYilBilgisis { get; set; }

    public virtual DbSet<OnKayitKontenjan> OnKayitKontenjans { get; set; }

    public virtual DbSet<OnKayitKontenjanKosul> OnKayitKontenjanKosuls { get; set; }

    public virtual DbSet<Personel> Personels { get; set; }

    public virtual DbSet<ProgramOgrenmeCiktisi> ProgramOgrenmeCiktisis { get; set; }

    public virtual DbSet<ProgramOgrenmeCiktisiKategori> ProgramOgrenmeCiktisiKategoris { get; set; }

    public virtual DbSet<ServisEnum> ServisEnums { get; set; }

    public virtual DbSet<ServisEnumTuru> ServisEnumTurus { get; set; }

    public virtual DbSet<ServisLog> ServisLogs { get; set; }

    public virtual DbSet<ServisTuru> ServisTurus { get; set; }

    public virtual DbSet<TakvimOlay> TakvimOlays { get; set; }

    public virtual DbSet<TasarimListesi> TasarimListesis { get; set; }

    public virtual DbSet<TekDersSinav> TekDersSinavs { get; set; }

    public virtual DbSet<TekDersSinavBasvurusu> TekDersSinavBasvurusus { get; set; }

    public virtual DbSet<Ulke> Ulkes { get; set; }

    /// <summary>
    /// Ulke and Ulke1 are two distinct entity types with separate sets, Ulkes and Ulkes1. A query
    /// against one never yields instances of the other, and entities loaded through each are
    /// tracked as separate types.
    /// </summary>
    public virtual DbSet<Ulke1> Ulkes1 { get; set; }

    public virtual DbSet<UniversiteDisiPersonel> UniversiteDisiPersonels { get; set; }

    public virtual DbSet<Uygulama> Uygulamas { get; set; }

    public virtual DbSet<YariYilBilgisiOlay> YariYilBilgisiOlays { get; set; }

    public virtual DbSet<YazOkuluDer> YazOkuluDers { get; set; }

    public virtual DbSet<YazOkuluHarcMiktari> YazOkuluHarcMiktaris { get; set; }

    public virtual DbSet<YazarListesi> YazarListesis { get; set; }

    public virtual DbSet<YerlestirmeVeri> YerlestirmeVeris { get; set; }

    public virtual DbSet<YoksisBirim> YoksisBirims { get; set; }

    /// <summary>
    /// A new entity is exposed by adding a set like these. A table matching its mapping must
    /// already exist in the database, since EF Core does not create tables when a query first runs.
    /// </summary>
    public virtual DbSet<YosHarcMiktari> YosHarcMiktaris { get; set; }

    /// <summary>
    /// EF Core calls this for each new instance during initialization. It runs after the
    /// constructor and before the first query or save, with a builder that already holds any
    /// options passed to the constructor. It runs once per instance, not per query, so the
    /// connection choice made here stays fixed for the life of that instance.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
{
    // IsConfigured reports whether any option at all has been set, not whether a database provider
    // was chosen. Options that only enable logging therefore also skip this block, and an instance
    // built that way has no provider and throws when first used. Options that name a provider keep
    // their own connection, and this SQL Server fallback never replaces it.
    if (!optionsBuilder.IsConfigured)
    {
        // The "Name=" form is not a literal connection string. EF Core resolves it at runtime
        // against the application's IConfiguration under the key ConnectionStrings:TelviviaUbys.
        // If that key is missing, or no configuration is reachable from the service provider,
        // opening a connection throws instead of quietly using a default server. Renaming the key
        // in settings therefore requires changing this string too.
        optionsBuilder.UseSqlServer("Name=ConnectionStrings:TelviviaUbys");
    }
}


}
