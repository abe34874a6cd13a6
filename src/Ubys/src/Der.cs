/*
 * Maps the Ders table, an entity many others point back to. It holds scalar columns, required
 * links to an AkademikYil and five Enum rows, optional links to two Birim rows, and seventeen
 * child collections. Each relationship pairs an int key with a navigation through [ForeignKey] and
 * [InverseProperty]. Where two relationships join the same pair of types, the inverse names are
 * what keep them apart.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("Ders")]
[Microsoft.EntityFrameworkCore.Index(nameof(DersKodu), Name = "IX_Ders_ders_kodu")]
public partial class Der
{
    /// <summary>
    /// Starts every collection as an empty HashSet so a new Der can take related rows at once; each
    /// set holds any given instance only once.
    /// </summary>
    public Der()
    {
        BirimCapDerAnaDalDers = new HashSet<BirimCapDer>();
        BirimCapDerCapDers = new HashSet<BirimCapDer>();
        BirimYanDalDers = new HashSet<BirimYanDalDer>();
        DersAktsIsYukus = new HashSet<DersAktsIsYuku>();
        DersBilgisis = new HashSet<DersBilgisi>();
        DersDegerlendirmeOlcutus = new HashSet<DersDegerlendirmeOlcutu>();
        DersDokumen = new HashSet<DersDokuman>();
        DersIntibakDers = new HashSet<DersIntibak>();
        DersIntibakIntibakDers = new HashSet<DersIntibak>();
        DersKategorisis = new HashSet<DersKategorisi>();
        DersKonus = new HashSet<DersKonu>();
        DersKoordinatorus = new HashSet<DersKoordinatoru>();
        DersOgrenmeCiktisis = new HashSet<DersOgrenmeCiktisi>();
        DersOgretimElemanis = new HashSet<DersOgretimElemani>();
        DersProgramOgrenmeCiktisiKatkisis = new HashSet<DersProgramOgrenmeCiktisiKatkisi>();
        OgretimPlaniDers = new HashSet<OgretimPlaniDer>();
        OgretimPlaniGrupDers = new HashSet<OgretimPlaniGrupDer>();
    }

    [Key]
    public int Id { get; set; }
    /// <summary>
    /// The Yoksis ids are plain nullable ints with no navigation. By contrast, UstBirimId and
    /// BirimId below drive the optional UstBirim and Birim navigations.
    /// </summary>
    public int? YoksisUstBirimId { get; set; }
    public int? YoksisBirimId { get; set; }
    public int? UstBirimId { get; set; }
    public int? BirimId { get; set; }
    [StringLength(50)]
    public string? BirimKodu { get; set; }
    /// <summary>
    /// Required, up to 100 characters. The class-level Index attribute puts an index named
    /// IX_Ders_ders_kodu on this column. That index is not marked unique, so it speeds lookups by
    /// code but does not by itself reject duplicate codes.
    /// </summary>
    [StringLength(100)]
    public string DersKodu { get; set; } = null!;
    [StringLength(200)]
    public string? Ad { get; set; }
    [StringLength(200)]
    public string? AdEng { get; set; }
    public int UlusalKredi { get; set; }
    /// <summary>
    /// Maps AktsKredi to a column named AKTSKredi, because the database name differs from the
    /// property name.
    /// </summary>
    [Column("AKTSKredi")]
    public int AktsKredi { get; set; }
    public int TeorikSaati { get; set; }
    public int UygulamaSaati { get; set; }
    public int LaboratuvarSaati { get; set; }
    public int AkademikYilId { get; set; }
    public int DersTuruId { get; set; }
    public int DersTanimTuruId { get; set; }
    public int DersTemelTanimTuruId { get; set; }
    public int DersKrediTuruId { get; set; }
    public int DersDurumTuruId { get; set; }
    public int? DersOrtalamayaKatilimTuruId { get; set; }
    /// <summary>
    /// Has no length attribute, so unlike the other strings here its column is not bounded by this
    /// class.
    /// </summary>
    public string? Aciklama { get; set; }
    /// <summary>
    /// Like the Yoksis ids, these two carry no relationship in this class.
    /// </summary>
    public int? ZenroniaDersPlanAnaId { get; set; }
    public int? ZenroniaTnmsaatBilgiId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(AkademikYilId))]
    [InverseProperty(nameof(Ubys.AkademikYil.Ders))]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    /// <summary>
    /// BirimId and UstBirimId both point at Birim. The separate inverse collections DerBirims and
    /// DerUstBirims let EF map them as two relationships instead of one.
    /// </summary>
    [ForeignKey(nameof(BirimId))]
    [InverseProperty(nameof(Ubys.Birim.DerBirims))]
    public virtual Birim? Birim { get; set; }
    [ForeignKey(nameof(DersDurumTuruId))]
    [InverseProperty(nameof(Enum.DerDerDurumTurus))]
    public virtual Enum DersDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(DersKrediTuruId))]
    [InverseProperty(nameof(Enum.DerDerKrediTurus))]
    public virtual Enum DersKrediTuru { get; set; } = null!;
    [ForeignKey(nameof(DersTanimTuruId))]
    [InverseProperty(nameof(Enum.DerDerTanimTurus))]
    public virtual Enum DersTanimTuru { get; set; } = null!;
    [ForeignKey(nameof(DersTemelTanimTuruId))]
    [InverseProperty(nameof(Enum.DerDerTemelTanimTurus))]
    public virtual Enum DersTemelTanimTuru { get; set; } = null!;
    [ForeignKey(nameof(DersTuruId))]
    [InverseProperty(nameof(Enum.DerDerTurus))]
    public virtual Enum DersTuru { get; set; } = null!;
    [ForeignKey(nameof(UstBirimId))]
    [InverseProperty(nameof(Ubys.Birim.DerUstBirims))]
    public virtual Birim? UstBirim { get; set; }
    /// <summary>
    /// BirimCapDer refers to Der twice, so these two collections name its AnaDalDers and CapDers
    /// navigations explicitly; swapping the strings would cross the relationships.
    /// </summary>
    [InverseProperty("AnaDalDers")]
    public virtual ICollection<BirimCapDer> BirimCapDerAnaDalDers { get; set; }
    [InverseProperty("CapDers")]
    public virtual ICollection<BirimCapDer> BirimCapDerCapDers { get; set; }
    [InverseProperty("YanDalDers")]
    public virtual ICollection<BirimYanDalDer> BirimYanDalDers { get; set; }
    [InverseProperty(nameof(DersAktsIsYuku.Ders))]
    public virtual ICollection<DersAktsIsYuku> DersAktsIsYukus { get; set; }
    [InverseProperty(nameof(DersBilgisi.Ders))]
    public virtual ICollection<DersBilgisi> DersBilgisis { get; set; }
    [InverseProperty(nameof(DersDegerlendirmeOlcutu.Ders))]
    public virtual ICollection<DersDegerlendirmeOlcutu> DersDegerlendirmeOlcutus { get; set; }
    [InverseProperty(nameof(DersDokuman.Ders))]
    public virtual ICollection<DersDokuman> DersDokumen { get; set; }
    /// <summary>
    /// The same split applies to DersIntibak: one collection follows its Ders key and the other its
    /// IntibakDers key, so one Der can appear in both.
    /// </summary>
    [InverseProperty(nameof(DersIntibak.Ders))]
    public virtual ICollection<DersIntibak> DersIntibakDers { get; set; }
    [InverseProperty(nameof(DersIntibak.IntibakDers))]
    public virtual ICollection<DersIntibak> DersIntibakIntibakDers { get; set; }
    [InverseProperty(nameof(DersKategorisi.Ders))]
    public virtual ICollection<DersKategorisi> DersKategorisis { get; set; }
    [InverseProperty(nameof(DersKonu.Ders))]
    public virtual ICollection<DersKonu> DersKonus { get; set; }
    [InverseProperty(nameof(DersKoordinatoru.Ders))]
    public virtual ICollection<DersKoordinatoru> DersKoordinatorus { get; set; }
    [InverseProperty(nameof(DersOgrenmeCiktisi.Ders))]
    public virtual ICollection<DersOgrenmeCiktisi> DersOgrenmeCiktisis { get; set; }
    [InverseProperty(nameof(DersOgretimElemani.Ders))]
    public virtual ICollection<DersOgretimElemani> DersOgretimElemanis { get; set; }
    /// <summary>
    /// These three inverse names are strings rather than nameof, so a rename on the other class
    /// surfaces only when the model is built.
    /// </summary>
    [InverseProperty("Ders")]
    public virtual ICollection<DersProgramOgrenmeCiktisiKatkisi> DersProgramOgrenmeCiktisiKatkisis { get; set; }
    [InverseProperty("Ders")]
    public virtual ICollection<OgretimPlaniDer> OgretimPlaniDers { get; set; }
    [InverseProperty("Ders")]
    public virtual ICollection<OgretimPlaniGrupDer> OgretimPlaniGrupDers { get; set; }
}
