/*
 * Maps the DegerlendirmeGruplar table for Entity Framework Core. It links one
 * OgretimPlaniDersSube, one Personel, one AkademikYil and up to two Enum rows through int foreign
 * keys paired with annotated navigations. The five nullable decimals are plain values with no
 * relationship.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DegerlendirmeGruplar")]
public partial class DegerlendirmeGrup
{
    [Key]
    public int Id { get; set; }
    public int OgretimPlaniDersSubeId { get; set; }
    public int PersonelId { get; set; }
    public int GrupId { get; set; }
    public int AkademikYilId { get; set; }
    public int AkademikDonemTuruId { get; set; }
    /// <summary>
    /// Nullable, so the DegerlendirmeTuru relationship is optional and its navigation stays null
    /// when no id is set.
    /// </summary>
    public int? DegerlendirmeTuruId { get; set; }
    /// <summary>
    /// These decimals carry no [Column(TypeName)], unlike the decimal(8, 2) and decimal(9, 2)
    /// columns in other classes, so this class does not fix their precision or scale.
    /// </summary>
    public decimal? MutlakBasariPuaniEnBuyugu { get; set; }
    public decimal? MutlakBasariPuanlarininOrtalamasi { get; set; }
    public decimal? StandartSapma { get; set; }
    public decimal? BagilOrtalama { get; set; }
    public decimal? BagilNotUstLimit { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(AkademikDonemTuruId))]
    [InverseProperty("DegerlendirmeGrupAkademikDonemTurus")]
    public virtual Enum AkademikDonemTuru { get; set; } = null!;
    [ForeignKey(nameof(AkademikYilId))]
    [InverseProperty("DegerlendirmeGrups")]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    [ForeignKey(nameof(DegerlendirmeTuruId))]
    [InverseProperty("DegerlendirmeGrupDegerlendirmeTurus")]
    public virtual Enum? DegerlendirmeTuru { get; set; }
    [ForeignKey(nameof(OgretimPlaniDersSubeId))]
    [InverseProperty(nameof(OgretimPlaniDersSube.DegerlendirmeGrups))]
    public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; } = null!;
    [ForeignKey(nameof(PersonelId))]
    [InverseProperty(nameof(Ubys.Personel.DegerlendirmeGrups))]
    public virtual Personel Personel { get; set; } = null!;
}
