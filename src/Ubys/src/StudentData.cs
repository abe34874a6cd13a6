/*
 * Declares partial entity classes for academic years, terms, calendar events, maximum-duration
 * exams and their applications, bank fee debts, payments, cancellations and reconciliations, and
 * application records with their documents. Each class only holds data: scalar id columns sit
 * beside navigation properties of the referenced type, and collection properties hold the rows
 * that point back. Where a class has collection navigations, its constructor sets each one to an
 * empty HashSet, so a new object can take children at once. Every class carries the same audit
 * block: creation time, user and IP, optional update time, user and IP, and a deletion flag. No
 * class validates or synchronises values, so ids and references agree only if callers keep them
 * so.
 */
namespace Ubys
{
    public partial class AkademikDonem
    {
        /// <summary>
        /// The setter stays public, so the empty set made here can later be replaced, even by null;
        /// the constructor only guarantees a non-null collection at creation.
        /// </summary>
        public AkademikDonem()
        {
            AkademikTakvimOlays = new HashSet<AkademikTakvimOlay>();
        }

        public int Id { get; set; }
        /// <summary>
        /// The null! initializer only silences the nullable warning, so Ad reads as null on a new
        /// object until a caller assigns it, despite its non-nullable type.
        /// </summary>
        public string Ad { get; set; } = null!;
        /// <summary>
        /// No check here ties BaslamaTarihi to BitisTarihi, so an end before the start is stored as
        /// given.
        /// </summary>
        public DateTime BaslamaTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string? KisaAd { get; set; }
        /// <summary>
        /// Each int id mirrors the Id of a navigation property below. Setting one does not change
        /// the other, so AkademikYilId 5 must be paired with an AkademikYil whose Id is 5.
        /// </summary>
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        public string? Aciklama { get; set; }
        /// <summary>
        /// The creation fields are non-nullable, while the update fields that follow are nullable,
        /// so a row that was never edited carries null update time, user and IP.
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// A plain bool that defaults to false; nothing in this class reads it or hides the row
        /// when it is true.
        /// </summary>
        public bool Silindimi { get; set; }

        /// <summary>
        /// Declared virtual, so a derived type can override how this reference is read and written;
        /// the same applies to every navigation property in this namespace.
        /// </summary>
        public virtual Enum AkademikDonemTuru { get; set; } = null!;
        public virtual AkademikYil AkademikYil { get; set; } = null!;
        /// <summary>
        /// Adding an event to this set does not assign that event's AkademikDonemId or
        /// AkademikDonem in this code; both sides must be set separately.
        /// </summary>
        public virtual ICollection<AkademikTakvimOlay> AkademikTakvimOlays { get; set; }
    }
    public partial class AkademikTakvimOlay
    {
        public AkademikTakvimOlay()
        {
            MuhendislikTamamlamaDers = new HashSet<MuhendislikTamamlamaDer>();
        }

        public int Id { get; set; }
        public int TakvimOlayId { get; set; }
        public int AkademikDonemId { get; set; }
        public DateTime BaslamaTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string? KisaAd { get; set; }
        /// <summary>
        /// BirimId has no matching navigation property in this class, so only the raw id is
        /// available here.
        /// </summary>
        public int BirimId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikDonem AkademikDonem { get; set; } = null!;
        public virtual TakvimOlay TakvimOlay { get; set; } = null!;
        /// <summary>
        /// Starts empty from the constructor; the element type is used as named and refers back
        /// through its own properties.
        /// </summary>
        public virtual ICollection<MuhendislikTamamlamaDer> MuhendislikTamamlamaDers { get; set; }
    }
    public partial class AkademikYil
    {
        /// <summary>
        /// Building one year allocates every one of these empty sets, even when the caller needs
        /// none of them.
        /// </summary>
        public AkademikYil()
        {
            AkademikDonems = new HashSet<AkademikDonem>();
            AzamiSureSinavs = new HashSet<AzamiSureSinav>();
            BankaHarcBorcus = new HashSet<BankaHarcBorcu>();
            BasvuruKimlikHarcBorcus = new HashSet<BasvuruKimlikHarcBorcu>();
            BasvuruKontenjans = new HashSet<BasvuruKontenjan>();
            BasvuruOlcuts = new HashSet<BasvuruOlcut>();
            Basvurus = new HashSet<Basvuru>();
            BirimCaps = new HashSet<BirimCap>();
            BirimYanDals = new HashSet<BirimYanDal>();
            BolumBilgisis = new HashSet<BolumBilgisi>();
            DegerlendirmeGrups = new HashSet<DegerlendirmeGrup>();
            Ders = new HashSet<Der>();
            DersAktsIsYukus = new HashSet<DersAktsIsYuku>();
            DersBilgisis = new HashSet<DersBilgisi>();
            DersDegerlendirmeOlcutus = new HashSet<DersDegerlendirmeOlcutu>();
            DersDokumen = new HashSet<DersDokuman>();
            // Two sets share the element type DersHarfNotu, so that type refers to this class
            // through two separate references; the same pattern repeats for OgrenciHarcOdemesi,
            // OgretimPlaniDer, OgretimPlaniGrupDersDetay and YosHarcMiktari.
            DersHarfNotuBaslangicAkademikYils = new HashSet<DersHarfNotu>();
            DersHarfNotuBitisAkademikYils = new HashSet<DersHarfNotu>();
            DersIntibaks = new HashSet<DersIntibak>();
            DersKategorisis = new HashSet<DersKategorisi>();
            DersKonus = new HashSet<DersKonu>();
            DersKoordinatorus = new HashSet<DersKoordinatoru>();
            DersOgrenmeCiktisis = new HashSet<DersOgrenmeCiktisi>();
            DersOgretimElemanis = new HashSet<DersOgretimElemani>();
            DersProgramOgrenmeCiktisiKatkisis = new HashSet<DersProgramOgrenmeCiktisiKatkisi>();
            DonemlikHarcMiktaris = new HashSet<DonemlikHarcMiktari>();
            MazeretSinavs = new HashSet<MazeretSinav>();
            OgrenciBirimDuyurus = new HashSet<OgrenciBirimDuyuru>();
            OgrenciDanismanTercihs = new HashSet<OgrenciDanismanTercih>();
            OgrenciDegerlendirmeDetays = new HashSet<OgrenciDegerlendirmeDetay>();
            OgrenciDevamListesis = new HashSet<OgrenciDevamListesi>();
            OgrenciDevamsizlikListesis = new HashSet<OgrenciDevamsizlikListesi>();
            OgrenciDisiplinCezaBilgisis = new HashSet<OgrenciDisiplinCezaBilgisi>();
            OgrenciHarcBorcus = new HashSet<OgrenciHarcBorcu>();
            OgrenciHarcOdemesiAitOlduguAkademikYils = new HashSet<OgrenciHarcOdemesi>();
            OgrenciHarcOdemesiAkademikYils = new HashSet<OgrenciHarcOdemesi>();
            OgrenciHazirlikBilgisis = new HashSet<OgrenciHazirlikBilgisi>();
            OgrenciIptalHarcBorcus = new HashSet<OgrenciIptalHarcBorcu>();
            OgrenciIptalHarcOdemesis = new HashSet<OgrenciIptalHarcOdemesi>();
            OgrenciKayitDondurmaBilgisis = new HashSet<OgrenciKayitDondurmaBilgisi>();
            OgrenciOgretimPlanis = new HashSet<OgrenciOgretimPlani>();
            OgrenciYazilmaOnays = new HashSet<OgrenciYazilmaOnay>();
            OgrenciYazilmas = new HashSet<OgrenciYazilma>();
            OgretimElemaniDanismanKontenjans = new HashSet<OgretimElemaniDanismanKontenjan>();
            OgretimPlaniDerBaslangicAkademikYils = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDerBitisAkademikYils = new HashSet<OgretimPlaniDer>();
            OgretimPlaniDersSubes = new HashSet<OgretimPlaniDersSube>();
            OgretimPlaniGrupDersDetayBaslangicAkademikYils = new HashSet<OgretimPlaniGrupDersDetay>();
            OgretimPlaniGrupDersDetayBitisAkademikYils = new HashSet<OgretimPlaniGrupDersDetay>();
            OgretimPlaniYariYilBilgisis = new HashSet<OgretimPlaniYariYilBilgisi>();
            OnKayitKontenjans = new HashSet<OnKayitKontenjan>();
            ProgramOgrenmeCiktisis = new HashSet<ProgramOgrenmeCiktisi>();
            TekDersSinavs = new HashSet<TekDersSinav>();
            YazOkuluDers = new HashSet<YazOkuluDer>();
            YazOkuluHarcMiktaris = new HashSet<YazOkuluHarcMiktari>();
            YosHarcMiktariAkademikYils = new HashSet<YosHarcMiktari>();
            YosHarcMiktariKayitAkademikYils = new HashSet<YosHarcMiktari>();
        }

        /// <summary>
        /// Unlike AkademikDonem, this class has no parent reference, only the collections below
        /// that point back to it.
        /// </summary>
        public int Id { get; set; }
        public string Ad { get; set; } = null!;
        public DateTime BaslamaTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string? KisaAd { get; set; }
        public string? Aciklama { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ICollection<AkademikDonem> AkademikDonems { get; set; }
        public virtual ICollection<AzamiSureSinav> AzamiSureSinavs { get; set; }
        public virtual ICollection<BankaHarcBorcu> BankaHarcBorcus { get; set; }
        public virtual ICollection<BasvuruKimlikHarcBorcu> BasvuruKimlikHarcBorcus { get; set; }
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjans { get; set; }
        public virtual ICollection<BasvuruOlcut> BasvuruOlcuts { get; set; }
        public virtual ICollection<Basvuru> Basvurus { get; set; }
        public virtual ICollection<BirimCap> BirimCaps { get; set; }
        public virtual ICollection<BirimYanDal> BirimYanDals { get; set; }
        public virtual ICollection<BolumBilgisi> BolumBilgisis { get; set; }
        public virtual ICollection<DegerlendirmeGrup> DegerlendirmeGrups { get; set; }
        public virtual ICollection<Der> Ders { get; set; }
        public virtual ICollection<DersAktsIsYuku> DersAktsIsYukus { get; set; }
        public virtual ICollection<DersBilgisi> DersBilgisis { get; set; }
        public virtual ICollection<DersDegerlendirmeOlcutu> DersDegerlendirmeOlcutus { get; set; }
        public virtual ICollection<DersDokuman> DersDokumen { get; set; }
        /// <summary>
        /// Membership in one of a paired set of collections depends only on which reference of the
        /// element points here; an element whose two references both point to this year belongs in
        /// both sets.
        /// </summary>
        public virtual ICollection<DersHarfNotu> DersHarfNotuBaslangicAkademikYils { get; set; }
        public virtual ICollection<DersHarfNotu> DersHarfNotuBitisAkademikYils { get; set; }
        public virtual ICollection<DersIntibak> DersIntibaks { get; set; }
        public virtual ICollection<DersKategorisi> DersKategorisis { get; set; }
        public virtual ICollection<DersKonu> DersKonus { get; set; }
        public virtual ICollection<DersKoordinatoru> DersKoordinatorus { get; set; }
        public virtual ICollection<DersOgrenmeCiktisi> DersOgrenmeCiktisis { get; set; }
        public virtual ICollection<DersOgretimElemani> DersOgretimElemanis { get; set; }
        public virtual ICollection<DersProgramOgrenmeCiktisiKatkisi> DersProgramOgrenmeCiktisiKatkisis { get; set; }
        public virtual ICollection<DonemlikHarcMiktari> DonemlikHarcMiktaris { get; set; }
        public virtual ICollection<MazeretSinav> MazeretSinavs { get; set; }
        public virtual ICollection<OgrenciBirimDuyuru> OgrenciBirimDuyurus { get; set; }
        public virtual ICollection<OgrenciDanismanTercih> OgrenciDanismanTercihs { get; set; }
        public virtual ICollection<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetays { get; set; }
        public virtual ICollection<OgrenciDevamListesi> OgrenciDevamListesis { get; set; }
        public virtual ICollection<OgrenciDevamsizlikListesi> OgrenciDevamsizlikListesis { get; set; }
        public virtual ICollection<OgrenciDisiplinCezaBilgisi> OgrenciDisiplinCezaBilgisis { get; set; }
        public virtual ICollection<OgrenciHarcBorcu> OgrenciHarcBorcus { get; set; }
        public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesiAitOlduguAkademikYils { get; set; }
        public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesiAkademikYils { get; set; }
        public virtual ICollection<OgrenciHazirlikBilgisi> OgrenciHazirlikBilgisis { get; set; }
        public virtual ICollection<OgrenciIptalHarcBorcu> OgrenciIptalHarcBorcus { get; set; }
        public virtual ICollection<OgrenciIptalHarcOdemesi> OgrenciIptalHarcOdemesis { get; set; }
        public virtual ICollection<OgrenciKayitDondurmaBilgisi> OgrenciKayitDondurmaBilgisis { get; set; }
        public virtual ICollection<OgrenciOgretimPlani> OgrenciOgretimPlanis { get; set; }
        public virtual ICollection<OgrenciYazilmaOnay> OgrenciYazilmaOnays { get; set; }
        public virtual ICollection<OgrenciYazilma> OgrenciYazilmas { get; set; }
        public virtual ICollection<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjans { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerBaslangicAkademikYils { get; set; }
        public virtual ICollection<OgretimPlaniDer> OgretimPlaniDerBitisAkademikYils { get; set; }
        public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubes { get; set; }
        public virtual ICollection<OgretimPlaniGrupDersDetay> OgretimPlaniGrupDersDetayBaslangicAkademikYils { get; set; }
        public virtual ICollection<OgretimPlaniGrupDersDetay> OgretimPlaniGrupDersDetayBitisAkademikYils { get; set; }
        public virtual ICollection<OgretimPlaniYariYilBilgisi> OgretimPlaniYariYilBilgisis { get; set; }
        public virtual ICollection<OnKayitKontenjan> OnKayitKontenjans { get; set; }
        public virtual ICollection<ProgramOgrenmeCiktisi> ProgramOgrenmeCiktisis { get; set; }
        public virtual ICollection<TekDersSinav> TekDersSinavs { get; set; }
        public virtual ICollection<YazOkuluDer> YazOkuluDers { get; set; }
        public virtual ICollection<YazOkuluHarcMiktari> YazOkuluHarcMiktaris { get; set; }
        public virtual ICollection<YosHarcMiktari> YosHarcMiktariAkademikYils { get; set; }
        public virtual ICollection<YosHarcMiktari> YosHarcMiktariKayitAkademikYils { get; set; }
    }
    public partial class AzamiSureSinav
    {
        public AzamiSureSinav()
        {
            AzamiSureSinavBasvurusus = new HashSet<AzamiSureSinavBasvurusu>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Required link, so every exam row must name a section; AkademikYilId and
        /// AkademikDonemTuruId are stored alongside it rather than read through it.
        /// </summary>
        public int OgretimPlaniDersSubeId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// These three ids may be null, matching the nullable Personel, Birim and Derslik
        /// navigations, so an exam can exist with none of them set.
        /// </summary>
        public int? PersonelId { get; set; }
        public int? BirimId { get; set; }
        public int? DerslikId { get; set; }
        /// <summary>
        /// Date and time are stored apart and either may be null. Combining them takes
        /// Tarih.Value.Date plus Saat.Value: a Tarih at midnight plus a Saat of 14:30:00 gives
        /// 14:30 on that day.
        /// </summary>
        public DateTime? Tarih { get; set; }
        public TimeSpan? Saat { get; set; }
        public string? Aciklama { get; set; }
        /// <summary>
        /// The type id and status id each pair with an Enum navigation below; both are required
        /// ints, so a new row holds 0 until set.
        /// </summary>
        public int AzamiSureSinavTuruId { get; set; }
        public int AzamiSureSinavDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; } = null!;
        public virtual AkademikYil AkademikYil { get; set; } = null!;
        public virtual Enum AzamiSureSinavDurumTuru { get; set; } = null!;
        public virtual Enum AzamiSureSinavTuru { get; set; } = null!;
        public virtual Birim? Birim { get; set; }
        public virtual Derslik? Derslik { get; set; }
        public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; } = null!;
        public virtual Personel? Personel { get; set; }
        /// <summary>
        /// Applications made for this exam; each carries the required AzamiSureSinavId and
        /// OgrenciId.
        /// </summary>
        public virtual ICollection<AzamiSureSinavBasvurusu> AzamiSureSinavBasvurusus { get; set; }
    }
    public partial class AzamiSureSinavBasvurusu
    {
        /// <summary>
        /// With no collection navigations, this class needs no constructor; its three references
        /// all start as null despite their non-nullable types.
        /// </summary>
        public int Id { get; set; }
        public int AzamiSureSinavId { get; set; }
        public int OgrenciId { get; set; }
        public int AzamiSureSinavBasvurusuDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AzamiSureSinav AzamiSureSinav { get; set; } = null!;
        public virtual Enum AzamiSureSinavBasvurusuDurumTuru { get; set; } = null!;
        public virtual Ogrenci Ogrenci { get; set; } = null!;
    }
    public partial class BankaHarcBorcu
    {
        public BankaHarcBorcu()
        {
            BankaHarcOdemesis = new HashSet<BankaHarcOdemesi>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Declared long because the value can exceed int's limit of 2,147,483,647.
        /// </summary>
        public long TckimlikNumarasi { get; set; }
        /// <summary>
        /// OgrenciId is nullable, so a debt can exist with no linked student row; the student
        /// number is kept as a string, which preserves any leading zeros an int would drop.
        /// </summary>
        public int? OgrenciId { get; set; }
        public string? OgrenciNumarasi { get; set; }
        public int BirimId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// Amounts use decimal, which stores base-10 values exactly, so 0.10 plus 0.20 yields
        /// exactly 0.30 with no binary rounding.
        /// </summary>
        public decimal Miktar { get; set; }
        public DateTime SonOdemeTarihi { get; set; }
        /// <summary>
        /// FaturaTuru is typed ServisEnum rather than the Enum type used by the other type
        /// references.
        /// </summary>
        public int FaturaTuruId { get; set; }
        /// <summary>
        /// Optional link to an OgrenciHarcBorcu; null leaves the bank debt standing on its own.
        /// </summary>
        public int? OgrenciHarcBorcuId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        /// <summary>
        /// The creating IP is nullable here, whereas classes such as AkademikDonem require it.
        /// </summary>
        public string? KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; } = null!;
        public virtual AkademikYil AkademikYil { get; set; } = null!;
        public virtual Birim Birim { get; set; } = null!;
        public virtual ServisEnum FaturaTuru { get; set; } = null!;
        public virtual Ogrenci? Ogrenci { get; set; }
        public virtual OgrenciHarcBorcu? OgrenciHarcBorcu { get; set; }
        /// <summary>
        /// Payments recorded against this debt, each pointing back through its required
        /// BankaHarcBorcuId.
        /// </summary>
        public virtual ICollection<BankaHarcOdemesi> BankaHarcOdemesis { get; set; }
    }
    public partial class BankaHarcOdemesi
    {
        public BankaHarcOdemesi()
        {
            BankaIptalHarcOdemesis = new HashSet<BankaIptalHarcOdemesi>();
            BasvuruKimlikHarcBorcus = new HashSet<BasvuruKimlikHarcBorcu>();
            OgrenciHarcOdemesis = new HashSet<OgrenciHarcOdemesi>();
        }

        public int Id { get; set; }
        /// <summary>
        /// These fields repeat values held on the linked debt; both copies are stored and nothing
        /// here keeps them equal, so a payment can disagree with its debt.
        /// </summary>
        public long TckimlikNumarasi { get; set; }
        public int? OgrenciId { get; set; }
        public string? OgrenciNumarasi { get; set; }
        public int BirimId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        public decimal Miktar { get; set; }
        public int FaturaTuruId { get; set; }
        /// <summary>
        /// The reference number is numeric and long, while IslemNumarasi is a required string that
        /// reads as null until assigned.
        /// </summary>
        public long RefersansNumarasi { get; set; }
        public string IslemNumarasi { get; set; } = null!;
        public DateTime IslemTarihi { get; set; }
        /// <summary>
        /// Nullable bool, so it holds three states: null, true or false, and readers must handle
        /// null apart from false.
        /// </summary>
        public bool? AktarimDurumu { get; set; }
        /// <summary>
        /// Stays null until a value is written; this class does not set it when AktarimDurumu
        /// changes.
        /// </summary>
        public DateTime? AktarimIslemTarihi { get; set; }
        /// <summary>
        /// The same string property appears on BankaMutabakat with no navigation between them, so
        /// any link is by string equality, which for == in C# is ordinal and case-sensitive.
        /// </summary>
        public string? GunlukGroupId { get; set; }
        /// <summary>
        /// Required, so each payment points to exactly one bank debt.
        /// </summary>
        public int BankaHarcBorcuId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string? KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual BankaHarcBorcu BankaHarcBorcu { get; set; } = null!;
        /// <summary>
        /// Cancellations recorded for this payment; each holds its own amount.
        /// </summary>
        public virtual ICollection<BankaIptalHarcOdemesi> BankaIptalHarcOdemesis { get; set; }
        public virtual ICollection<BasvuruKimlikHarcBorcu> BasvuruKimlikHarcBorcus { get; set; }
        public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesis { get; set; }
    }
    public partial class BankaIptalHarcOdemesi
    {
        public int Id { get; set; }
        /// <summary>
        /// The cancelled amount is stored apart from the payment's Miktar, and this class does not
        /// compare the two.
        /// </summary>
        public decimal Miktar { get; set; }
        public DateTime IslemTarihi { get; set; }
        /// <summary>
        /// Required, so each cancellation belongs to exactly one payment.
        /// </summary>
        public int BankaHarcOdemesiId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual BankaHarcOdemesi BankaHarcOdemesi { get; set; } = null!;
    }
    public partial class BankaMutabakat
    {
        public int Id { get; set; }
        public int FaturaTuruId { get; set; }
        /// <summary>
        /// Four bank-side figures: payment count and total, and cancellation count and total.
        /// </summary>
        public int BankaToplamOdemeSayisi { get; set; }
        public decimal BankaToplamOdemeMiktari { get; set; }
        public int BankaIptalOdemeSayisi { get; set; }
        public decimal BankaIptalOdemeMiktari { get; set; }
        /// <summary>
        /// The same four figures as seen by the university, laid out to match the bank-side fields
        /// above one for one.
        /// </summary>
        public int UniversiteToplamOdemeSayisi { get; set; }
        public decimal UniversiteToplamOdemeMiktari { get; set; }
        public int UniversiteIptalOdemeSayisi { get; set; }
        public decimal UniversiteIptalOdemeMiktari { get; set; }
        /// <summary>
        /// Stored as given; this class does not compare the eight figures, so whoever sets it must
        /// keep it consistent with them. For example, bank 10 payments of 2500.00 and 1
        /// cancellation of 250.00 match university values only if all four pairs are equal.
        /// </summary>
        public bool MutabakatDurumu { get; set; }
        public string? GunlukGroupId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; } = null!;
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        /// <summary>
        /// References ServisEnum through FaturaTuruId, as BankaHarcBorcu does.
        /// </summary>
        public virtual ServisEnum FaturaTuru { get; set; } = null!;
    }
    public partial class Basvuru
    {
        public Basvuru()
        {
            BasvuruKimliks = new HashSet<BasvuruKimlik>();
            BasvuruKontenjans = new HashSet<BasvuruKontenjan>();
            BasvuruTakvims = new HashSet<BasvuruTakvim>();
        }

        public int Id { get; set; }
        public int BasvuruTuruId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// A plain int with no range check here, so zero or a negative count is accepted.
        /// </summary>
        public int TercihHakkiSayisi { get; set; }
        /// <summary>
        /// These flags default to false on a new object.
        /// </summary>
        public bool BasvuruUcretiKontrolDurumu { get; set; }
        public bool OnlineKayitDurumu { get; set; }
        public bool KontrolDurumu { get; set; }
        /// <summary>
        /// Nullable, unlike the flags around it, so null is a third state distinct from false.
        /// </summary>
        public bool? SonucSayfasiDurumu { get; set; }
        public bool BelgeYuklemeDurumu { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string? KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; } = null!;
        public virtual AkademikYil AkademikYil { get; set; } = null!;
        public virtual Enum BasvuruTuru { get; set; } = null!;
        public virtual ICollection<BasvuruKimlik> BasvuruKimliks { get; set; }
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjans { get; set; }
        /// <summary>
        /// All three sets start empty from the constructor and hold rows that refer back to this
        /// application.
        /// </summary>
        public virtual ICollection<BasvuruTakvim> BasvuruTakvims { get; set; }
    }
    public partial class BasvuruBelge
    {
        public BasvuruBelge()
        {
            BasvuruKimlikBelges = new HashSet<BasvuruKimlikBelge>();
        }

        public int Id { get; set; }
        /// <summary>
        /// The document type and the application type are separate required ids, each paired with
        /// an Enum navigation below.
        /// </summary>
        public int BasvuruBelgeTuruId { get; set; }
        public int BasvuruTuruId { get; set; }
        /// <summary>
        /// An int used to order documents; nothing in this class stops two rows from sharing a
        /// value.
        /// </summary>
        public int Sira { get; set; }
        public bool ZorunlulukDurumu { get; set; }
        /// <summary>
        /// Optional status id, paired with the nullable Enum navigation, so a document can have no
        /// status.
        /// </summary>
        public int? BasvuruBelgeDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string? KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string? GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum? BasvuruBelgeDurumTuru { get; set; }
        public virtual Enum BasvuruBelgeTuru { get; set; } = null!;
        public virtual Enum BasvuruTuru { get; set; } = null!;
        /// <summary>
        /// Rows of BasvuruKimlikBelge that refer to this document definition; the set is empty
        /// until filled.
        /// </summary>
        public virtual ICollection<BasvuruKimlikBelge> BasvuruKimlikBelges { get; set; }
    }
}
