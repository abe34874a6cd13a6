/*
 * Maps rows of the Degerlendirmeler table for Entity Framework Core using data annotations. Plain
 * int columns hold the foreign keys, and each [ForeignKey] attribute ties one of them to a
 * navigation property. Four navigations point at the same Enum class, so each carries its own
 * [InverseProperty] naming a distinct collection on Enum; without that pairing EF could not tell
 * those relationships apart. Child DegerlendirmeSinav rows hang off the DegerlendirmeSinavs
 * collection.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("Degerlendirmeler")]
public partial class Degerlendirme
{
    /// <summary>
    /// Starts DegerlendirmeSinavs as an empty set so children can be added to a new instance
    /// without a null check; a HashSet keeps any given instance only once.
    /// </summary>
    public Degerlendirme()
    {
        DegerlendirmeSinavs = new HashSet<DegerlendirmeSinav>();
    }
    [Key]
    public int Id { get; set; }
    public int OgretimPlaniDersSubeId { get; set; }
    public int DersDegerlendirmeOlcutuId { get; set; }
    public int DegerlendirmeSinavTuruId { get; set; }
    public int DegerlendirmeSoruTuruId { get; set; }
    /// <summary>
    /// Stored as its own column; nothing in this class keeps it equal to the number of items in
    /// DegerlendirmeSinavs.
    /// </summary>
    public int SoruSayisi { get; set; }
    public int YayinDurumTuruId { get; set; }
    public int DegerlendirmeDurumTuruId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(DegerlendirmeDurumTuruId))]
    [InverseProperty(nameof(Enum.DegerlendirmeDegerlendirmeDurumTurus))]
    public virtual Enum DegerlendirmeDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(DegerlendirmeSinavTuruId))]
    [InverseProperty(nameof(Enum.DegerlendirmeDegerlendirmeSinavTurus))]
    public virtual Enum DegerlendirmeSinavTuru { get; set; } = null!;
    [ForeignKey(nameof(DegerlendirmeSoruTuruId))]
    [InverseProperty(nameof(Enum.DegerlendirmeDegerlendirmeSoruTurus))]
    public virtual Enum DegerlendirmeSoruTuru { get; set; } = null!;
    [ForeignKey(nameof(DersDegerlendirmeOlcutuId))]
    [InverseProperty("Degerlendirmes")]
    public virtual DersDegerlendirmeOlcutu DersDegerlendirmeOlcutu { get; set; } = null!;
    [ForeignKey(nameof(OgretimPlaniDersSubeId))]
    [InverseProperty("Degerlendirmes")]
    public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; } = null!;
    [ForeignKey(nameof(YayinDurumTuruId))]
    [InverseProperty(nameof(Enum.DegerlendirmeYayinDurumTurus))]
    public virtual Enum YayinDurumTuru { get; set; } = null!;
    [InverseProperty(nameof(DegerlendirmeSinav.Degerlendirme))]
    public virtual ICollection<DegerlendirmeSinav> DegerlendirmeSinavs { get; set; }
}
