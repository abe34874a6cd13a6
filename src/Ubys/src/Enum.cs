/*
 * Models one record with an integer Id, text in Ad and Aciklama, an optional Sira, a required
 * EnumTuruId with its EnumTuru reference, and a Durum flag. It also carries 203 collection
 * properties that hold objects of other types. The constructor is the only code. It gives every
 * collection an empty HashSet, so a new instance can take Add calls at once without null checks.
 * Nothing validates input or keeps fields in step, and all state is public auto-properties that
 * any caller can read or replace. Inside namespace Ubys the bare name Enum means this class, so
 * framework enum helpers there must be written System.Enum.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public partial class Enum
    {
        /// <summary>
        /// Assigns a fresh, empty HashSet to each of the 203 collection properties, one statement
        /// per property, and does nothing else. The scalars keep their defaults: Id and EnumTuruId
        /// are 0, Durum is false, and Ad, Aciklama and Sira are null. EnumTuru also stays null.
        /// Each set is created per instance, so two Enum objects never share a collection. A
        /// collection property added to the class without a matching line here starts out null, and
        /// calling Add on it throws NullReferenceException.
        /// </summary>
        public Enum()
        {
            // HashSet backs each ICollection, so Add uses the element type's Equals and
            // GetHashCode and keeps one entry per equal object. For example, two Add calls with
            // the same AkademikDonem instance leave Count at 1. Through ICollection<T>.Add the
            // second call returns void and the duplicate is dropped without any signal.
            AkademikDonems = new HashSet<AkademikDonem>();
            // Three separate sets hold AzamiSureSinav objects, told apart only by the suffix after
            // the type name. They are independent instances, so one AzamiSureSinav can sit in one,
            // several or none of them. Removing it from one set leaves the other two unchanged.
            AzamiSureSinavAkademikDonemTurus = new HashSet<AzamiSureSinav>();
            AzamiSureSinavAzamiSureSinavDurumTurus = new HashSet<AzamiSureSinav>();
            AzamiSureSinavAzamiSureSinavTurus = new HashSet<AzamiSureSinav>();
            // Holds AzamiSureSinavBasvurusu, a different element type from the three sets above
            // despite the shared prefix. Properties with a single collection of a type take the
            // type name plus a trailing s, as here.
            AzamiSureSinavBasvurusus = new HashSet<AzamiSureSinavBasvurusu>();
            BankaHarcBorcus = new HashSet<BankaHarcBorcu>();
            // Basvuru objects live in two sets, and membership in one says nothing about the
            // other. Code that needs every Basvuru reachable from this instance must combine both,
            // for example with Concat then Distinct, because one object may appear in both.
            BasvuruAkademikDonemTurus = new HashSet<Basvuru>();
            BasvuruBasvuruTurus = new HashSet<Basvuru>();
            // BasvuruBelge has three sets, each filled independently. Adding a BasvuruBelge to
            // BasvuruBelgeBasvuruBelgeTurus does not place it in BasvuruBelgeBasvuruTurus or
            // BasvuruBelgeBasvuruBelgeDurumTurus.
            BasvuruBelgeBasvuruBelgeDurumTurus = new HashSet<BasvuruBelge>();
            BasvuruBelgeBasvuruBelgeTurus = new HashSet<BasvuruBelge>();
            BasvuruBelgeBasvuruTurus = new HashSet<BasvuruBelge>();
            // BasvuruKimlik has four sets, but they are not contiguous. BasvuruKimlikBelges, which
            // holds BasvuruKimlikBelge, sits between the third set and BasvuruKimlikCinsiyetTurus.
            // Scanning adjacent lines for one element type can therefore miss a set; search by
            // element type instead.
            BasvuruKimlikAskerlikDurumTurus = new HashSet<BasvuruKimlik>();
            BasvuruKimlikBasvuruKimlikTurus = new HashSet<BasvuruKimlik>();
            BasvuruKimlikBasvuruVatandaslikTurus = new HashSet<BasvuruKimlik>();
            BasvuruKimlikBelges = new HashSet<BasvuruKimlikBelge>();
            BasvuruKimlikCinsiyetTurus = new HashSet<BasvuruKimlik>();
            BasvuruKimlikHarcBorcus = new HashSet<BasvuruKimlikHarcBorcu>();
            // BasvuruKontenjan appears in three sets, one for each suffix shown. Any code that
            // copies or clears Enum data must handle all three to cover every BasvuruKontenjan
            // linked here.
            BasvuruKontenjanAkademikDonemTurus = new HashSet<BasvuruKontenjan>();
            BasvuruKontenjanCinsiyetTurus = new HashSet<BasvuruKontenjan>();
            BasvuruKontenjanYariyilTurus = new HashSet<BasvuruKontenjan>();
            // BasvuruKullanici has four sets with the same four suffixes as the BasvuruKimlik sets
            // above. The element types differ, though, so a BasvuruKimlik cannot be added to these
            // sets.
            BasvuruKullaniciAskerlikDurumTurus = new HashSet<BasvuruKullanici>();
            BasvuruKullaniciBasvuruKimlikTurus = new HashSet<BasvuruKullanici>();
            BasvuruKullaniciBasvuruVatandaslikTurus = new HashSet<BasvuruKullanici>();
            BasvuruKullaniciCinsiyetTurus = new HashSet<BasvuruKullanici>();
            // BasvuruOlcut has five sets, the largest group among the Basvuru-prefixed types. A
            // change applied to every BasvuruOlcut linked to this instance has to visit all five.
            BasvuruOlcutAkademikDonemTurus = new HashSet<BasvuruOlcut>();
            BasvuruOlcutBasvuruOlcutDurumTurus = new HashSet<BasvuruOlcut>();
            BasvuruOlcutBasvuruOlcutTurus = new HashSet<BasvuruOlcut>();
            BasvuruOlcutBasvuruPuanTurus = new HashSet<BasvuruOlcut>();
            BasvuruOlcutBasvuruTurus = new HashSet<BasvuruOlcut>();
            // Two BasvuruSporBransi sets come first. The two lines after them hold the separate
            // types BasvuruSporOzGecmisPuan and BasvuruSporYilPuan, one set each.
            BasvuruSporBransiBasvuruSporBransiDurumTurus = new HashSet<BasvuruSporBransi>();
            BasvuruSporBransiBasvuruSporBransiTurus = new HashSet<BasvuruSporBransi>();
            BasvuruSporOzGecmisPuans = new HashSet<BasvuruSporOzGecmisPuan>();
            BasvuruSporYilPuans = new HashSet<BasvuruSporYilPuan>();
            BasvuruTakvims = new HashSet<BasvuruTakvim>();
            // BasvuruTercihBasvuruListeTurus and BasvuruTercihBasvuruYedekListeTurus are distinct
            // sets of the same type. Moving a BasvuruTercih from one to the other takes a Remove
            // on the first and an Add on the second, because nothing here links them.
            BasvuruTercihBasvuruListeTurus = new HashSet<BasvuruTercih>();
            BasvuruTercihBasvuruYedekListeTurus = new HashSet<BasvuruTercih>();
            // BasvuruUlkeKriter appears in two sets, one ending in BasvuruTurus and one in
            // UlkeKriterDurumTurus.
            BasvuruUlkeKriterBasvuruTurus = new HashSet<BasvuruUlkeKriter>();
            BasvuruUlkeKriterUlkeKriterDurumTurus = new HashSet<BasvuruUlkeKriter>();
            Binas = new HashSet<Bina>();
            // BirimCap and, a few lines down, BirimYanDal each have one set ending in
            // AkademikDonemTurus and one ending in IslemDurumTurus. The element types differ, so
            // the sets are not interchangeable.
            BirimCapAkademikDonemTurus = new HashSet<BirimCap>();
            BirimCapIslemDurumTurus = new HashSet<BirimCap>();
            // BirimDetay objects go into two sets, BirimDetayAcilmaTurus and
            // BirimDetayZorunluHazirlikTurus.
            BirimDetayAcilmaTurus = new HashSet<BirimDetay>();
            BirimDetayZorunluHazirlikTurus = new HashSet<BirimDetay>();
            // Birim has two sets that are split apart: BirimHarekets, a set of BirimHareket, lies
            // between BirimEbsGoruntulenmeDurumTurus and BirimIdariBirimTurus.
            BirimEbsGoruntulenmeDurumTurus = new HashSet<Birim>();
            BirimHarekets = new HashSet<BirimHareket>();
            BirimIdariBirimTurus = new HashSet<Birim>();
            BirimYanDalAkademikDonemTurus = new HashSet<BirimYanDal>();
            BirimYanDalIslemDurumTurus = new HashSet<BirimYanDal>();
            // Two BirimYonetim sets, one for GorevlendirmeTurus and one for YoneticiGorevTurus. An
            // object may be in either or both.
            BirimYonetimGorevlendirmeTurus = new HashSet<BirimYonetim>();
            BirimYonetimYoneticiGorevTurus = new HashSet<BirimYonetim>();
            // BolumBilgisi has three sets. BolumBilgisiDilTurus is one of ten collections here
            // whose names end in DilTurus, each with a different element type.
            BolumBilgisiBolumBilgisiDurumTurus = new HashSet<BolumBilgisi>();
            BolumBilgisiDilTurus = new HashSet<BolumBilgisi>();
            BolumBilgisiEbsBolumIcerikTurus = new HashSet<BolumBilgisi>();
            // Degerlendirme has four sets, but DegerlendirmeYayinDurumTurus comes after the
            // DegerlendirmeGrup and DegerlendirmeOdevProje sets rather than beside the other
            // three.
            DegerlendirmeDegerlendirmeDurumTurus = new HashSet<Degerlendirme>();
            DegerlendirmeDegerlendirmeSinavTurus = new HashSet<Degerlendirme>();
            DegerlendirmeDegerlendirmeSoruTurus = new HashSet<Degerlendirme>();
            DegerlendirmeGrupAkademikDonemTurus = new HashSet<DegerlendirmeGrup>();
            DegerlendirmeGrupDegerlendirmeTurus = new HashSet<DegerlendirmeGrup>();
            DegerlendirmeOdevProjeOdevIslemTurus = new HashSet<DegerlendirmeOdevProje>();
            DegerlendirmeOdevProjeOdevTeslimTurus = new HashSet<DegerlendirmeOdevProje>();
            DegerlendirmeYayinDurumTurus = new HashSet<Degerlendirme>();
            // Der has five sets, from DerDersDurumTurus to DerDersTurus. The element type Der is
            // distinct from the many types whose names start with Ders below.
            DerDersDurumTurus = new HashSet<Der>();
            DerDersKrediTurus = new HashSet<Der>();
            DerDersTanimTurus = new HashSet<Der>();
            DerDersTemelTanimTurus = new HashSet<Der>();
            DerDersTurus = new HashSet<Der>();
            // DersAktsIsYukuEtkinlikTuru has two sets. DersAktsIsYukus on the next line but one
            // holds the separate type DersAktsIsYuku.
            DersAktsIsYukuEtkinlikTuruDersAktsIsYukuEtkinlikTuruDurumTurus = new HashSet<DersAktsIsYukuEtkinlikTuru>();
            DersAktsIsYukuEtkinlikTuruDilTurus = new HashSet<DersAktsIsYukuEtkinlikTuru>();
            DersAktsIsYukus = new HashSet<DersAktsIsYuku>();
            DersBilgisiDersBilgisiDurumTurus = new HashSet<DersBilgisi>();
            DersBilgisiDilTurus = new HashSet<DersBilgisi>();
            // Three related types follow. DersDegerlendirmeOlcutu has three sets,
            // DersDegerlendirmeOlcutuEtkinlikTuru has four and DersDegerlendirmeTemelOlcutuTuru
            // has three. Several suffixes recur across these types, so check the element type in
            // the declaration rather than relying on the suffix alone.
            DersDegerlendirmeOlcutuDegerlendirmeOlcutuEtkinlikTurus = new HashSet<DersDegerlendirmeOlcutu>();
            DersDegerlendirmeOlcutuDegerlendirmeTemelOlcutuTurus = new HashSet<DersDegerlendirmeOlcutu>();
            DersDegerlendirmeOlcutuDersDegerlendirmeOlcutuDurumTurus = new HashSet<DersDegerlendirmeOlcutu>();
            DersDegerlendirmeOlcutuEtkinlikTuruDegerlendirmeOlcutuEtkinlikTurus = new HashSet<DersDegerlendirmeOlcutuEtkinlikTuru>();
            DersDegerlendirmeOlcutuEtkinlikTuruDegerlendirmeTemelOlcutuTurus = new HashSet<DersDegerlendirmeOlcutuEtkinlikTuru>();
            DersDegerlendirmeOlcutuEtkinlikTuruDersDegerlendirmeOlcutuEtkinlikTuruDurumTurus = new HashSet<DersDegerlendirmeOlcutuEtkinlikTuru>();
            DersDegerlendirmeOlcutuEtkinlikTuruDilTurus = new HashSet<DersDegerlendirmeOlcutuEtkinlikTuru>();
            DersDegerlendirmeTemelOlcutuTuruDegerlendirmeTemelOlcutuTurus = new HashSet<DersDegerlendirmeTemelOlcutuTuru>();
            DersDegerlendirmeTemelOlcutuTuruDersDegerlendirmeTemelOlcutuTuruDurumTurus = new HashSet<DersDegerlendirmeTemelOlcutuTuru>();
            DersDegerlendirmeTemelOlcutuTuruDilTurus = new HashSet<DersDegerlendirmeTemelOlcutuTuru>();
            DersDokumanDersDokumanTurus = new HashSet<DersDokuman>();
            DersDokumanDilTurus = new HashSet<DersDokuman>();
            // DersHarfNotu has two sets, one ending in BasariHarfNotuTurus and one ending in
            // DersHarfNotuDurumTurus.
            DersHarfNotuBasariHarfNotuTurus = new HashSet<DersHarfNotu>();
            DersHarfNotuDersHarfNotuDurumTurus = new HashSet<DersHarfNotu>();
            // DersIntibak has three sets. A DersIntibak added to one of them is not visible
            // through the others.
            DersIntibakDersIntibakTurus = new HashSet<DersIntibak>();
            DersIntibakIslemDurumTurus = new HashSet<DersIntibak>();
            DersIntibakYariyilTurus = new HashSet<DersIntibak>();
            DersKategorisiDersKategorisiTurus = new HashSet<DersKategorisi>();
            DersKategorisiDilTurus = new HashSet<DersKategorisi>();
            DersKonuDersKonuDurumTurus = new HashSet<DersKonu>();
            DersKonuDilTurus = new HashSet<DersKonu>();
            // Three different element types follow, each with a single set:
            // DersOgrenmeCiktisiOgretimYontemi, DersOgrenmeCiktisiOlcmeYontemi and
            // DersOgrenmeCiktisi.
            DersOgrenmeCiktisiOgretimYontemis = new HashSet<DersOgrenmeCiktisiOgretimYontemi>();
            DersOgrenmeCiktisiOlcmeYontemis = new HashSet<DersOgrenmeCiktisiOlcmeYontemi>();
            DersOgrenmeCiktisis = new HashSet<DersOgrenmeCiktisi>();
            // DersOgretimElemani has three sets, covering DersOgretimElemaniDurumTurus, DilTurus
            // and PersonelTuruTurus.
            DersOgretimElemaniDersOgretimElemaniDurumTurus = new HashSet<DersOgretimElemani>();
            DersOgretimElemaniDilTurus = new HashSet<DersOgretimElemani>();
            DersOgretimElemaniPersonelTuruTurus = new HashSet<DersOgretimElemani>();
            DersProgramOgrenmeCiktisiKatkisis = new HashSet<DersProgramOgrenmeCiktisiKatkisi>();
            Dersliks = new HashSet<Derslik>();
            DonemlikHarcMiktaris = new HashSet<DonemlikHarcMiktari>();
            // Kampus holds Kampu and KisiAdres holds KisiAdre. The trailing s is appended to the
            // type name, so a property name alone does not give the element type's spelling.
            Kampus = new HashSet<Kampu>();
            KisiAdres = new HashSet<KisiAdre>();
            // Kisi has five sets. Code that needs all Kisi objects tied to this instance must read
            // every one of them, and a Kisi may appear in more than one.
            KisiCinsiyetTurus = new HashSet<Kisi>();
            KisiDinTurus = new HashSet<Kisi>();
            KisiKanGrubuTurus = new HashSet<Kisi>();
            KisiKisiDurumTurus = new HashSet<Kisi>();
            KisiMedeniHaliTurus = new HashSet<Kisi>();
            KisiTelefons = new HashSet<KisiTelefon>();
            KomiteJuriUyes = new HashSet<KomiteJuriUye>();
            KomiteJuris = new HashSet<KomiteJuri>();
            // MazeretSinav has two sets, here and MazeretSinavMazeretSinavDurumTurus, with the
            // three MazeretSinavBasvurusu sets placed between them.
            MazeretSinavAkademikDonemTurus = new HashSet<MazeretSinav>();
            MazeretSinavBasvurusuIslemDurumTurus = new HashSet<MazeretSinavBasvurusu>();
            MazeretSinavBasvurusuMazeretNedeniTurus = new HashSet<MazeretSinavBasvurusu>();
            MazeretSinavBasvurusuMazeretSinavBasvurusuDurumTurus = new HashSet<MazeretSinavBasvurusu>();
            MazeretSinavMazeretSinavDurumTurus = new HashSet<MazeretSinav>();
            // OgrenciArsiv has two sets, OgrenciArsivOgrenciArsivIptalTurus and
            // OgrenciArsivOgrenciArsivTurus.
            OgrenciArsivOgrenciArsivIptalTurus = new HashSet<OgrenciArsiv>();
            OgrenciArsivOgrenciArsivTurus = new HashSet<OgrenciArsiv>();
            OgrenciAskerlikBilgisis = new HashSet<OgrenciAskerlikBilgisi>();
            // OgrenciAskerlikTalepBilgisi has two sets, while OgrenciAskerlikBilgisi just above is
            // a separate type with a single set.
            OgrenciAskerlikTalepBilgisiAskerlikErtelemeIslemTurus = new HashSet<OgrenciAskerlikTalepBilgisi>();
            OgrenciAskerlikTalepBilgisiIslemTurus = new HashSet<OgrenciAskerlikTalepBilgisi>();
            OgrenciBirimDuyuruAkademikDonemTurus = new HashSet<OgrenciBirimDuyuru>();
            OgrenciBirimDuyuruDuyuruTurus = new HashSet<OgrenciBirimDuyuru>();
            OgrenciDanismanOgrenciDanismanDurumTurus = new HashSet<OgrenciDanisman>();
            OgrenciDanismanOgrenciDanismanTurus = new HashSet<OgrenciDanisman>();
            OgrenciDanismanTercihAkademikDonemTurus = new HashSet<OgrenciDanismanTercih>();
            OgrenciDanismanTercihOgrenciDanismanlikDurumTurus = new HashSet<OgrenciDanismanTercih>();
            OgrenciDegerlendirmeDetays = new HashSet<OgrenciDegerlendirmeDetay>();
            OgrenciDegisimProgramiBilgisis = new HashSet<OgrenciDegisimProgramiBilgisi>();
            OgrenciDersDuyurus = new HashSet<OgrenciDersDuyuru>();
            OgrenciDersSubeDokumanDersDokumanTurus = new HashSet<OgrenciDersSubeDokuman>();
            OgrenciDersSubeDokumanDersSubeDuyuruTurus = new HashSet<OgrenciDersSubeDokuman>();
            OgrenciDevamListesis = new HashSet<OgrenciDevamListesi>();
            OgrenciDevamsizlikListesis = new HashSet<OgrenciDevamsizlikListesi>();
            OgrenciDiplomas = new HashSet<OgrenciDiploma>();
            OgrenciDisiplinCezaBilgisiAkademikDonemTurus = new HashSet<OgrenciDisiplinCezaBilgisi>();
            OgrenciDisiplinCezaBilgisiIslemTurus = new HashSet<OgrenciDisiplinCezaBilgisi>();
            OgrenciDurumTanimBilgisis = new HashSet<OgrenciDurumTanimBilgisi>();
            OgrenciEngelBilgisis = new HashSet<OgrenciEngelBilgisi>();
            // OgrenciHarcBorcu and OgrenciIptalHarcBorcu are different types, each with its own
            // AkademikDonemTurus and HarcBorcuTurus set. An object of one type cannot be added to
            // the other's sets.
            OgrenciHarcBorcuAkademikDonemTurus = new HashSet<OgrenciHarcBorcu>();
            OgrenciHarcBorcuHarcBorcuTurus = new HashSet<OgrenciHarcBorcu>();
            // OgrenciHarcOdemesi has two sets, AitOlduguAkademikDonemTurus and AkademikDonemTurus.
            // They are separate collections, so the same payment object can be in both or in only
            // one.
            OgrenciHarcOdemesiAitOlduguAkademikDonemTurus = new HashSet<OgrenciHarcOdemesi>();
            OgrenciHarcOdemesiAkademikDonemTurus = new HashSet<OgrenciHarcOdemesi>();
            OgrenciHazirlikBilgisiAkademikDonemTurus = new HashSet<OgrenciHazirlikBilgisi>();
            OgrenciHazirlikBilgisiIslemTurus = new HashSet<OgrenciHazirlikBilgisi>();
            // The OgrenciIptalHarcOdemesi sets pair AkademikDonemTurus with HarcIptalTurus, unlike
            // the HarcBorcuTurus suffix on the OgrenciIptalHarcBorcu sets above.
            OgrenciIptalHarcBorcuAkademikDonemTurus = new HashSet<OgrenciIptalHarcBorcu>();
            OgrenciIptalHarcBorcuHarcBorcuTurus = new HashSet<OgrenciIptalHarcBorcu>();
            OgrenciIptalHarcOdemesiAkademikDonemTurus = new HashSet<OgrenciIptalHarcOdemesi>();
            OgrenciIptalHarcOdemesiHarcIptalTurus = new HashSet<OgrenciIptalHarcOdemesi>();
            OgrenciKayitDondurmaBilgisiAkademikDonemTurus = new HashSet<OgrenciKayitDondurmaBilgisi>();
            OgrenciKayitDondurmaBilgisiIslemTurus = new HashSet<OgrenciKayitDondurmaBilgisi>();
            OgrenciMesajs = new HashSet<OgrenciMesaj>();
            // OgrenciNot has four sets. OgrenciNotNotDokumuGosterimDurumTurus shares its suffix
            // with OgretimPlaniDerNotDokumuGosterimDurumTurus further down, but the element types
            // differ.
            OgrenciNotNotBasariDurumTurus = new HashSet<OgrenciNot>();
            OgrenciNotNotDokumuGosterimDurumTurus = new HashSet<OgrenciNot>();
            OgrenciNotOgrenciNotDurumTurus = new HashSet<OgrenciNot>();
            OgrenciNotSinavTurus = new HashSet<OgrenciNot>();
            OgrenciOgretimPlaniDersIntibakIslems = new HashSet<OgrenciOgretimPlaniDersIntibakIslem>();
            // OgrenciOgretimPlani has two sets. OgrenciOgretimPlaniDersIntibakIslems above holds
            // the separate type OgrenciOgretimPlaniDersIntibakIslem.
            OgrenciOgretimPlaniOgrenciOgretimPlaniDurumTurus = new HashSet<OgrenciOgretimPlani>();
            OgrenciOgretimPlaniYariyilTurus = new HashSet<OgrenciOgretimPlani>();
            // OgrenciSosyalTranskript has three sets, ending in IslemDurumTurus, EtkinlikTurus and
            // GorevTanimTurus.
            OgrenciSosyalTranskriptIslemDurumTurus = new HashSet<OgrenciSosyalTranskript>();
            OgrenciSosyalTranskriptOgrenciSosyalTranskriptEtkinlikTurus = new HashSet<OgrenciSosyalTranskript>();
            OgrenciSosyalTranskriptOgrenciSosyalTranskriptGorevTanimTurus = new HashSet<OgrenciSosyalTranskript>();
            // OgrenciTezKonusu has two sets and OgrenciTezSinavMekan has three. These are two
            // distinct element types.
            OgrenciTezKonusuEnstituTezKonusuCalismaTurus = new HashSet<OgrenciTezKonusu>();
            OgrenciTezKonusuOgrenciTezKonusuDurumTurus = new HashSet<OgrenciTezKonusu>();
            OgrenciTezSinavMekanOgrenciTezSinavMekanDurumTurus = new HashSet<OgrenciTezSinavMekan>();
            OgrenciTezSinavMekanTezIslemiSinavNotuTurus = new HashSet<OgrenciTezSinavMekan>();
            OgrenciTezSinavMekanTezIslemiSinavTurus = new HashSet<OgrenciTezSinavMekan>();
            // OgrenciYazilmaOnays holds OgrenciYazilmaOnay, while the next two sets hold
            // OgrenciYazilma. Do not mix the two types when adding.
            OgrenciYazilmaOnays = new HashSet<OgrenciYazilmaOnay>();
            OgrenciYazilmaYazilmaAkademikDonemTurus = new HashSet<OgrenciYazilma>();
            OgrenciYazilmaYazilmaOnayDurumTurus = new HashSet<OgrenciYazilma>();
            // OgretimElemaniDanismanKontenjan has three sets.
            OgretimElemaniDanismanKontenjanAkademikDonemTurus = new HashSet<OgretimElemaniDanismanKontenjan>();
            OgretimElemaniDanismanKontenjanEnstituOgretimElemaniDanismanKontenjanTurus = new HashSet<OgretimElemaniDanismanKontenjan>();
            OgretimElemaniDanismanKontenjanIslemDurumTurus = new HashSet<OgretimElemaniDanismanKontenjan>();
            // OgretimPlaniDer has seven sets, the largest group for one element type in this
            // class. A full sweep of the OgretimPlaniDer objects linked here must read all seven.
            OgretimPlaniDerAkademikDonemTurus = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerDegerlendirmeNotTurus = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerDegerlendirmeTurus = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerDersOrtalamayaKatilimTurus = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerNotDokumuGosterimDurumTurus = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerOgretimPlaniDersDurumTurus = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerYariyilTurus = new HashSet<OgretimPlaniDer>();
            // OgretimPlaniDersDersIntibakIslem and OgretimPlaniDersProgrami are separate types,
            // each with a single set.
            OgretimPlaniDersDersIntibakIslems = new HashSet<OgretimPlaniDersDersIntibakIslem>();
            OgretimPlaniDersProgramis = new HashSet<OgretimPlaniDersProgrami>();
            // OgretimPlaniDersSube has five sets. OgretimPlaniDersSubeOgretimElemanis, which holds
            // OgretimPlaniDersSubeOgretimElemani, sits among them.
            OgretimPlaniDersSubeAkademikDonemTurus = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniDersSubeDilTurus = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniDersSubeOgrenimTurus = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniDersSubeOgretimElemanis = new HashSet<OgretimPlaniDersSubeOgretimElemani>();
            OgretimPlaniDersSubeOgretimPlaniDersSubeDurumTurus = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniDersSubeSubeDersProgramiTamamlanmaDurumTurus = new HashSet<OgretimPlaniDersSube>();
            // OgretimPlaniGrupDers holds OgretimPlaniGrupDer. Like Kampus and KisiAdres, the name
            // is the element type plus s, and OgretimPlaniGrupDersDetays on the next line holds a
            // different type.
            OgretimPlaniGrupDers = new HashSet<OgretimPlaniGrupDer>();
            OgretimPlaniGrupDersDetays = new HashSet<OgretimPlaniGrupDersDetay>();
            // OgretimPlani has two sets, ending in OgretimPlaniDurumTurus and OgretimPlaniTurus.
            OgretimPlaniOgretimPlaniDurumTurus = new HashSet<OgretimPlani>();
            OgretimPlaniOgretimPlaniTurus = new HashSet<OgretimPlani>();
            OnKayitKontenjanKosuls = new HashSet<OnKayitKontenjanKosul>();
            OnKayitKontenjans = new HashSet<OnKayitKontenjan>();
            ProgramOgrenmeCiktisiKategoris = new HashSet<ProgramOgrenmeCiktisiKategori>();
            ProgramOgrenmeCiktisis = new HashSet<ProgramOgrenmeCiktisi>();
            // Two TekDersSinav sets and two TekDersSinavBasvurusu sets are interleaved. The
            // element type of each line has to be read from its declaration.
            TekDersSinavAkademikDonemTurus = new HashSet<TekDersSinav>();
            TekDersSinavBasvurusuIslemDurumTurus = new HashSet<TekDersSinavBasvurusu>();
            TekDersSinavBasvurusuTekDersSinavBasvurusuDurumTurus = new HashSet<TekDersSinavBasvurusu>();
            TekDersSinavTekDersSinavDurumTurus = new HashSet<TekDersSinav>();
            UniversiteDisiPersonels = new HashSet<UniversiteDisiPersonel>();
            YariYilBilgisiOlays = new HashSet<YariYilBilgisiOlay>();
            // Last assignment in the constructor. Every collection is set by this point, and no
            // scalar or EnumTuru is assigned.
            YosHarcMiktaris = new HashSet<YosHarcMiktari>();
        }

        /// <summary>
        /// Holds 0 on a new instance because the constructor does not set it. No code here checks
        /// that it is positive or unique.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Ad and Aciklama start as null and accept any string, including empty ones. Nothing here
        /// trims or limits their length.
        /// </summary>
        public string Ad { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Nullable, so a record may have no Sira. Sorting with LINQ OrderBy on this property puts
        /// nulls first: values 2, null and 1 come out as null, 1, 2.
        /// </summary>
        public int? Sira { get; set; }
        /// <summary>
        /// A non-nullable int that defaults to 0. It is a separate property from the EnumTuru
        /// reference, and nothing in this class copies one into the other. Setting EnumTuru to an
        /// object with Id 5 leaves EnumTuruId unchanged until a caller sets it.
        /// </summary>
        public int EnumTuruId { get; set; }
        /// <summary>
        /// Defaults to false on a new instance. Any code that treats Durum true as the normal state
        /// must set it explicitly after construction.
        /// </summary>
        public bool Durum { get; set; }

        /// <summary>
        /// The only single-object reference here. The constructor does not create it, so it is null
        /// until assigned, and code must null-check it before reading its members.
        /// </summary>
        public virtual EnumTuru EnumTuru { get; set; }
        /// <summary>
        /// Every collection property is virtual with a public setter, so derived types can override
        /// them and any caller can swap in another ICollection. Assigning a List in place of the
        /// HashSet removes the duplicate filtering: two Add calls with one object then give Count
        /// 2.
        /// </summary>
        public virtual ICollection<AkademikDonem> AkademikDonems { get; set; }
        public virtual ICollection<AzamiSureSinav> AzamiSureSinavAkademikDonemTurus { get; set; }
        public virtual ICollection<AzamiSureSinav> AzamiSureSinavAzamiSureSinavDurumTurus { get; set; }
        public virtual ICollection<AzamiSureSinav> AzamiSureSinavAzamiSureSinavTurus { get; set; }
        public virtual ICollection<AzamiSureSinavBasvurusu> AzamiSureSinavBasvurusus { get; set; }
        public virtual ICollection<BankaHarcBorcu> BankaHarcBorcus { get; set; }
        public virtual ICollection<Basvuru> BasvuruAkademikDonemTurus { get; set; }
        public virtual ICollection<Basvuru> BasvuruBasvuruTurus { get; set; }
        public virtual ICollection<BasvuruBelge> BasvuruBelgeBasvuruBelgeDurumTurus { get; set; }
        public virtual ICollection<BasvuruBelge> BasvuruBelgeBasvuruBelgeTurus { get; set; }
        public virtual ICollection<BasvuruBelge> BasvuruBelgeBasvuruTurus { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimlikAskerlikDurumTurus { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimlikBasvuruKimlikTurus { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimlikBasvuruVatandaslikTurus { get; set; }
        public virtual ICollection<BasvuruKimlikBelge> BasvuruKimlikBelges { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimlikCinsiyetTurus { get; set; }
        public virtual ICollection<BasvuruKimlikHarcBorcu> BasvuruKimlikHarcBorcus { get; set; }
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjanAkademikDonemTurus { get; set; }
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjanCinsiyetTurus { get; set; }
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjanYariyilTurus { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciAskerlikDurumTurus { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciBasvuruKimlikTurus { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciBasvuruVatandaslikTurus { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciCinsiyetTurus { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcutAkademikDonemTurus { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcutBasvuruOlcutDurumTurus { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcutBasvuruOlcutTurus { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcutBasvuruPuanTurus { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcutBasvuruTurus { get; set; }
        public virtual ICollection<BasvuruSporBransi> BasvuruSporBransiBasvuruSporBransiDurumTurus { get; set; }
        public virtual ICollection<BasvuruSporBransi> BasvuruSporBransiBasvuruSporBransiTurus { get; set; }
        public virtual ICollection<BasvuruSporOzGecmisPuan> BasvuruSporOzGecmisPuans { get; set; }
        public virtual ICollection<BasvuruSporYilPuan> BasvuruSporYilPuans { get; set; }
        public virtual ICollection<BasvuruTakvim> BasvuruTakvims { get; set; }
        public virtual ICollection<BasvuruTercih> BasvuruTercihBasvuruListeTurus { get; set; }
        public virtual ICollection<BasvuruTercih> BasvuruTercihBasvuruYedekListeTurus { get; set; }
        public virtual ICollection<BasvuruUlkeKriter> BasvuruUlkeKriterBasvuruTurus { get; set; }
        public virtual ICollection<BasvuruUlkeKriter> BasvuruUlkeKriterUlkeKriterDurumTurus { get; set; }
        /// <summary>
        /// HashSet keeps no defined enumeration order. Code that lists Binas or any other set here
        /// for display or comparison needs an explicit OrderBy.
        /// </summary>
        public virtual ICollection<Bina> Binas { get; set; }
        public virtual ICollection<BirimCap> BirimCapAkademikDonemTurus { get; set; }
        public virtual ICollection<BirimCap> BirimCapIslemDurumTurus { get; set; }
        public virtual ICollection<BirimDetay> BirimDetayAcilmaTurus { get; set; }
        public virtual ICollection<BirimDetay> BirimDetayZorunluHazirlikTurus { get; set; }
        public virtual ICollection<Birim> BirimEbsGoruntulenmeDurumTurus { get; set; }
        public virtual ICollection<BirimHareket> BirimHarekets { get; set; }
        public virtual ICollection<Birim> BirimIdariBirimTurus { get; set; }
        public virtual ICollection<BirimYanDal> BirimYanDalAkademikDonemTurus { get; set; }
        public virtual ICollection<BirimYanDal> BirimYanDalIslemDurumTurus { get; set; }
        public virtual ICollection<BirimYonetim> BirimYonetimGorevlendirmeTurus { get; set; }
        public virtual ICollection<BirimYonetim> BirimYonetimYoneticiGorevTurus { get; set; }
        public virtual ICollection<BolumBilgisi> BolumBilgisiBolumBilgisiDurumTurus { get; set; }
        public virtual ICollection<BolumBilgisi> BolumBilgisiDilTurus { get; set; }
        public virtual ICollection<BolumBilgisi> BolumBilgisiEbsBolumIcerikTurus { get; set; }
        public virtual ICollection<Degerlendirme> DegerlendirmeDegerlendirmeDurumTurus { get; set; }
        public virtual ICollection<Degerlendirme> DegerlendirmeDegerlendirmeSinavTurus { get; set; }
        public virtual ICollection<Degerlendirme> DegerlendirmeDegerlendirmeSoruTurus { get; set; }
        public virtual ICollection<DegerlendirmeGrup> DegerlendirmeGrupAkademikDonemTurus { get; set; }
        public virtual ICollection<DegerlendirmeGrup> DegerlendirmeGrupDegerlendirmeTurus { get; set; }
        public virtual ICollection<DegerlendirmeOdevProje> DegerlendirmeOdevProjeOdevIslemTurus { get; set; }
        public virtual ICollection<DegerlendirmeOdevProje> DegerlendirmeOdevProjeOdevTeslimTurus { get; set; }
        public virtual ICollection<Degerlendirme> DegerlendirmeYayinDurumTurus { get; set; }
        public virtual ICollection<Der> DerDersDurumTurus { get; set; }
        public virtual ICollection<Der> DerDersKrediTurus { get; set; }
        public virtual ICollection<Der> DerDersTanimTurus { get; set; }
        public virtual ICollection<Der> DerDersTemelTanimTurus { get; set; }
        public virtual ICollection<Der> DerDersTurus { get; set; }
        public virtual ICollection<DersAktsIsYukuEtkinlikTuru> DersAktsIsYukuEtkinlikTuruDersAktsIsYukuEtkinlikTuruDurumTurus { get; set; }
        public virtual ICollection<DersAktsIsYukuEtkinlikTuru> DersAktsIsYukuEtkinlikTuruDilTurus { get; set; }
        public virtual ICollection<DersAktsIsYuku> DersAktsIsYukus { get; set; }
        public virtual ICollection<DersBilgisi> DersBilgisiDersBilgisiDurumTurus { get; set; }
        public virtual ICollection<DersBilgisi> DersBilgisiDilTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutu> DersDegerlendirmeOlcutuDegerlendirmeOlcutuEtkinlikTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutu> DersDegerlendirmeOlcutuDegerlendirmeTemelOlcutuTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutu> DersDegerlendirmeOlcutuDersDegerlendirmeOlcutuDurumTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutuEtkinlikTuru> DersDegerlendirmeOlcutuEtkinlikTuruDegerlendirmeOlcutuEtkinlikTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutuEtkinlikTuru> DersDegerlendirmeOlcutuEtkinlikTuruDegerlendirmeTemelOlcutuTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutuEtkinlikTuru> DersDegerlendirmeOlcutuEtkinlikTuruDersDegerlendirmeOlcutuEtkinlikTuruDurumTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutuEtkinlikTuru> DersDegerlendirmeOlcutuEtkinlikTuruDilTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeTemelOlcutuTuru> DersDegerlendirmeTemelOlcutuTuruDegerlendirmeTemelOlcutuTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeTemelOlcutuTuru> DersDegerlendirmeTemelOlcutuTuruDersDegerlendirmeTemelOlcutuTuruDurumTurus { get; set; }
        public virtual ICollection<DersDegerlendirmeTemelOlcutuTuru> DersDegerlendirmeTemelOlcutuTuruDilTurus { get; set; }
        public virtual ICollection<DersDokuman> DersDokumanDersDokumanTurus { get; set; }
        public virtual ICollection<DersDokuman> DersDokumanDilTurus { get; set; }
        public virtual ICollection<DersHarfNotu> DersHarfNotuBasariHarfNotuTurus { get; set; }
        public virtual ICollection<DersHarfNotu> DersHarfNotuDersHarfNotuDurumTurus { get; set; }
        public virtual ICollection<DersIntibak> DersIntibakDersIntibakTurus { get; set; }
        public virtual ICollection<DersIntibak> DersIntibakIslemDurumTurus { get; set; }
        public virtual ICollection<DersIntibak> DersIntibakYariyilTurus { get; set; }
        public virtual ICollection<DersKategorisi> DersKategorisiDersKategorisiTurus { get; set; }
        public virtual ICollection<DersKategorisi> DersKategorisiDilTurus { get; set; }
        public virtual ICollection<DersKonu> DersKonuDersKonuDurumTurus { get; set; }
        public virtual ICollection<DersKonu> DersKonuDilTurus { get; set; }
        public virtual ICollection<DersOgrenmeCiktisiOgretimYontemi> DersOgrenmeCiktisiOgretimYontemis { get; set; }
        public virtual ICollection<DersOgrenmeCiktisiOlcmeYontemi> DersOgrenmeCiktisiOlcmeYontemis { get; set; }
        public virtual ICollection<DersOgrenmeCiktisi> DersOgrenmeCiktisis { get; set; }
        public virtual ICollection<DersOgretimElemani> DersOgretimElemaniDersOgretimElemaniDurumTurus { get; set; }
        public virtual ICollection<DersOgretimElemani> DersOgretimElemaniDilTurus { get; set; }
        public virtual ICollection<DersOgretimElemani> DersOgretimElemaniPersonelTuruTurus { get; set; }
        public virtual ICollection<DersProgramOgrenmeCiktisiKatkisi> DersProgramOgrenmeCiktisiKatkisis { get; set; }
        public virtual ICollection<Derslik> Dersliks { get; set; }
        public virtual ICollection<DonemlikHarcMiktari> DonemlikHarcMiktaris { get; set; }
        /// <summary>
        /// Calling Remove on one of these sets with an object it does not contain returns false and
        /// does not throw. Callers that must know whether anything was removed should check that
        /// result.
        /// </summary>
        public virtual ICollection<Kampu> Kampus { get; set; }
        public virtual ICollection<KisiAdre> KisiAdres { get; set; }
        public virtual ICollection<Kisi> KisiCinsiyetTurus { get; set; }
        public virtual ICollection<Kisi> KisiDinTurus { get; set; }
        public virtual ICollection<Kisi> KisiKanGrubuTurus { get; set; }
        public virtual ICollection<Kisi> KisiKisiDurumTurus { get; set; }
        public virtual ICollection<Kisi> KisiMedeniHaliTurus { get; set; }
        public virtual ICollection<KisiTelefon> KisiTelefons { get; set; }
        public virtual ICollection<KomiteJuriUye> KomiteJuriUyes { get; set; }
        public virtual ICollection<KomiteJuri> KomiteJuris { get; set; }
        public virtual ICollection<MazeretSinav> MazeretSinavAkademikDonemTurus { get; set; }
        public virtual ICollection<MazeretSinavBasvurusu> MazeretSinavBasvurusuIslemDurumTurus { get; set; }
        public virtual ICollection<MazeretSinavBasvurusu> MazeretSinavBasvurusuMazeretNedeniTurus { get; set; }
        public virtual ICollection<MazeretSinavBasvurusu> MazeretSinavBasvurusuMazeretSinavBasvurusuDurumTurus { get; set; }
        public virtual ICollection<MazeretSinav> MazeretSinavMazeretSinavDurumTurus { get; set; }
        public virtual ICollection<OgrenciArsiv> OgrenciArsivOgrenciArsivIptalTurus { get; set; }
        public virtual ICollection<OgrenciArsiv> OgrenciArsivOgrenciArsivTurus { get; set; }
        public virtual ICollection<OgrenciAskerlikBilgisi> OgrenciAskerlikBilgisis { get; set; }
        public virtual ICollection<OgrenciAskerlikTalepBilgisi> OgrenciAskerlikTalepBilgisiAskerlikErtelemeIslemTurus { get; set; }
        public virtual ICollection<OgrenciAskerlikTalepBilgisi> OgrenciAskerlikTalepBilgisiIslemTurus { get; set; }
        public virtual ICollection<OgrenciBirimDuyuru> OgrenciBirimDuyuruAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciBirimDuyuru> OgrenciBirimDuyuruDuyuruTurus { get; set; }
        public virtual ICollection<OgrenciDanisman> OgrenciDanismanOgrenciDanismanDurumTurus { get; set; }
        public virtual ICollection<OgrenciDanisman> OgrenciDanismanOgrenciDanismanTurus { get; set; }
        public virtual ICollection<OgrenciDanismanTercih> OgrenciDanismanTercihAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciDanismanTercih> OgrenciDanismanTercihOgrenciDanismanlikDurumTurus { get; set; }
        public virtual ICollection<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetays { get; set; }
        public virtual ICollection<OgrenciDegisimProgramiBilgisi> OgrenciDegisimProgramiBilgisis { get; set; }
        public virtual ICollection<OgrenciDersDuyuru> OgrenciDersDuyurus { get; set; }
        public virtual ICollection<OgrenciDersSubeDokuman> OgrenciDersSubeDokumanDersDokumanTurus { get; set; }
        public virtual ICollection<OgrenciDersSubeDokuman> OgrenciDersSubeDokumanDersSubeDuyuruTurus { get; set; }
        public virtual ICollection<OgrenciDevamListesi> OgrenciDevamListesis { get; set; }
        public virtual ICollection<OgrenciDevamsizlikListesi> OgrenciDevamsizlikListesis { get; set; }
        public virtual ICollection<OgrenciDiploma> OgrenciDiplomas { get; set; }
        public virtual ICollection<OgrenciDisiplinCezaBilgisi> OgrenciDisiplinCezaBilgisiAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciDisiplinCezaBilgisi> OgrenciDisiplinCezaBilgisiIslemTurus { get; set; }
        public virtual ICollection<OgrenciDurumTanimBilgisi> OgrenciDurumTanimBilgisis { get; set; }
        public virtual ICollection<OgrenciEngelBilgisi> OgrenciEngelBilgisis { get; set; }
        public virtual ICollection<OgrenciHarcBorcu> OgrenciHarcBorcuAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciHarcBorcu> OgrenciHarcBorcuHarcBorcuTurus { get; set; }
        public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesiAitOlduguAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesiAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciHazirlikBilgisi> OgrenciHazirlikBilgisiAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciHazirlikBilgisi> OgrenciHazirlikBilgisiIslemTurus { get; set; }
        public virtual ICollection<OgrenciIptalHarcBorcu> OgrenciIptalHarcBorcuAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciIptalHarcBorcu> OgrenciIptalHarcBorcuHarcBorcuTurus { get; set; }
        public virtual ICollection<OgrenciIptalHarcOdemesi> OgrenciIptalHarcOdemesiAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciIptalHarcOdemesi> OgrenciIptalHarcOdemesiHarcIptalTurus { get; set; }
        public virtual ICollection<OgrenciKayitDondurmaBilgisi> OgrenciKayitDondurmaBilgisiAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciKayitDondurmaBilgisi> OgrenciKayitDondurmaBilgisiIslemTurus { get; set; }
        public virtual ICollection<OgrenciMesaj> OgrenciMesajs { get; set; }
        /// <summary>
        /// Clear on one set empties only that set. The same OgrenciNot objects stay in the other
        /// three OgrenciNot sets until each is cleared separately.
        /// </summary>
        public virtual ICollection<OgrenciNot> OgrenciNotNotBasariDurumTurus { get; set; }
        public virtual ICollection<OgrenciNot> OgrenciNotNotDokumuGosterimDurumTurus { get; set; }
        public virtual ICollection<OgrenciNot> OgrenciNotOgrenciNotDurumTurus { get; set; }
        public virtual ICollection<OgrenciNot> OgrenciNotSinavTurus { get; set; }
        public virtual ICollection<OgrenciOgretimPlaniDersIntibakIslem> OgrenciOgretimPlaniDersIntibakIslems { get; set; }
        public virtual ICollection<OgrenciOgretimPlani> OgrenciOgretimPlaniOgrenciOgretimPlaniDurumTurus { get; set; }
        public virtual ICollection<OgrenciOgretimPlani> OgrenciOgretimPlaniYariyilTurus { get; set; }
        public virtual ICollection<OgrenciSosyalTranskript> OgrenciSosyalTranskriptIslemDurumTurus { get; set; }
        public virtual ICollection<OgrenciSosyalTranskript> OgrenciSosyalTranskriptOgrenciSosyalTranskriptEtkinlikTurus { get; set; }
        public virtual ICollection<OgrenciSosyalTranskript> OgrenciSosyalTranskriptOgrenciSosyalTranskriptGorevTanimTurus { get; set; }
        public virtual ICollection<OgrenciTezKonusu> OgrenciTezKonusuEnstituTezKonusuCalismaTurus { get; set; }
        public virtual ICollection<OgrenciTezKonusu> OgrenciTezKonusuOgrenciTezKonusuDurumTurus { get; set; }
        public virtual ICollection<OgrenciTezSinavMekan> OgrenciTezSinavMekanOgrenciTezSinavMekanDurumTurus { get; set; }
        public virtual ICollection<OgrenciTezSinavMekan> OgrenciTezSinavMekanTezIslemiSinavNotuTurus { get; set; }
        public virtual ICollection<OgrenciTezSinavMekan> OgrenciTezSinavMekanTezIslemiSinavTurus { get; set; }
        public virtual ICollection<OgrenciYazilmaOnay> OgrenciYazilmaOnays { get; set; }
        public virtual ICollection<OgrenciYazilma> OgrenciYazilmaYazilmaAkademikDonemTurus { get; set; }
        public virtual ICollection<OgrenciYazilma> OgrenciYazilmaYazilmaOnayDurumTurus { get; set; }
        public virtual ICollection<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjanAkademikDonemTurus { get; set; }
        public virtual ICollection<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjanEnstituOgretimElemaniDanismanKontenjanTurus { get; set; }
        public virtual ICollection<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjanIslemDurumTurus { get; set; }
        /// <summary>
        /// These seven OgretimPlaniDer properties expose the seven sets created in the constructor.
        /// Replacing one through its setter does not change the other six.
        /// </summary>
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerAkademikDonemTurus { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerDegerlendirmeNotTurus { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerDegerlendirmeTurus { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerDersOrtalamayaKatilimTurus { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerNotDokumuGosterimDurumTurus { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerOgretimPlaniDersDurumTurus { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerYariyilTurus { get; set; }
        public virtual ICollection<OgretimPlaniDersDersIntibakIslem> OgretimPlaniDersDersIntibakIslems { get; set; }
        public virtual ICollection<OgretimPlaniDersProgrami> OgretimPlaniDersProgramis { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeAkademikDonemTurus { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeDilTurus { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeOgrenimTurus { get; set; }
        public virtual ICollection<OgretimPlaniDersSubeOgretimElemani> OgretimPlaniDersSubeOgretimElemanis { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeOgretimPlaniDersSubeDurumTurus { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubeSubeDersProgramiTamamlanmaDurumTurus { get; set; }
        public virtual ICollection<OgretimPlaniGrupDer> OgretimPlaniGrupDers { get; set; }
        public virtual ICollection<OgretimPlaniGrupDersDetay> OgretimPlaniGrupDersDetays { get; set; }
        public virtual ICollection<OgretimPlani> OgretimPlaniOgretimPlaniDurumTurus { get; set; }
        public virtual ICollection<OgretimPlani> OgretimPlaniOgretimPlaniTurus { get; set; }
        public virtual ICollection<OnKayitKontenjanKosul> OnKayitKontenjanKosuls { get; set; }
        public virtual ICollection<OnKayitKontenjan> OnKayitKontenjans { get; set; }
        public virtual ICollection<ProgramOgrenmeCiktisiKategori> ProgramOgrenmeCiktisiKategoris { get; set; }
        public virtual ICollection<ProgramOgrenmeCiktisi> ProgramOgrenmeCiktisis { get; set; }
        public virtual ICollection<TekDersSinav> TekDersSinavAkademikDonemTurus { get; set; }
        public virtual ICollection<TekDersSinavBasvurusu> TekDersSinavBasvurusuIslemDurumTurus { get; set; }
        public virtual ICollection<TekDersSinavBasvurusu> TekDersSinavBasvurusuTekDersSinavBasvurusuDurumTurus { get; set; }
        public virtual ICollection<TekDersSinav> TekDersSinavTekDersSinavDurumTurus { get; set; }
        public virtual ICollection<UniversiteDisiPersonel> UniversiteDisiPersonels { get; set; }
        public virtual ICollection<YariYilBilgisiOlay> YariYilBilgisiOlays { get; set; }
        /// <summary>
        /// The property type allows a null assignment, after which enumerating or adding throws.
        /// The constructor's non-null guarantee covers only the state right after construction.
        /// </summary>
        public virtual ICollection<YosHarcMiktari> YosHarcMiktaris { get; set; }
    }
}
