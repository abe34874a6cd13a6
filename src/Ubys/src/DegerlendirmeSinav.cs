/*
 * Maps the DegerlendirmeSinavlar table. Each row is a child of one Degerlendirme through
 * DegerlendirmeId, and is itself the parent of four collections. Each collection is paired by
 * [InverseProperty] with the DegerlendirmeSinav navigation on its child class.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DegerlendirmeSinavlar")]
public partial class DegerlendirmeSinav
{
    /// <summary>
    /// Creates all four child collections empty so they are never null on a new instance and can
    /// take children before it is saved.
    /// </summary>
    public DegerlendirmeSinav()
    {
        DegerlendirmeOdevProjes = new HashSet<DegerlendirmeOdevProje>();
        DegerlendirmeSinavOgrenmeCiktisis = new HashSet<DegerlendirmeSinavOgrenmeCiktisi>();
        DegerlendirmeSinavProgramCiktisis = new HashSet<DegerlendirmeSinavProgramCiktisi>();
        OgrenciDegerlendirmeDetays = new HashSet<OgrenciDegerlendirmeDetay>();
    }
    [Key]
    public int Id { get; set; }
    public int DegerlendirmeId { get; set; }
    /// <summary>
    /// A plain int; the class sets no uniqueness on it within one Degerlendirme.
    /// </summary>
    public int SoruSiraNo { get; set; }
    /// <summary>
    /// Stored as decimal(8, 2): at most six digits before the point and two after, so 999999.99 is
    /// the largest value and 7.5 is held as 7.50.
    /// </summary>
    [Column(TypeName = "decimal(8, 2)")]
    public decimal SoruPuan { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    /// <summary>
    /// The IP columns hold up to 255 characters, as in the other tables.
    /// </summary>
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(DegerlendirmeId))]
    [InverseProperty("DegerlendirmeSinavs")]
    public virtual Degerlendirme Degerlendirme { get; set; } = null!;
    [InverseProperty(nameof(DegerlendirmeOdevProje.DegerlendirmeSinav))]
    public virtual ICollection<DegerlendirmeOdevProje> DegerlendirmeOdevProjes { get; set; }
    [InverseProperty(nameof(DegerlendirmeSinavOgrenmeCiktisi.DegerlendirmeSinav))]
    public virtual ICollection<DegerlendirmeSinavOgrenmeCiktisi> DegerlendirmeSinavOgrenmeCiktisis { get; set; }
    [InverseProperty(nameof(DegerlendirmeSinavProgramCiktisi.DegerlendirmeSinav))]
    public virtual ICollection<DegerlendirmeSinavProgramCiktisi> DegerlendirmeSinavProgramCiktisis { get; set; }
    [InverseProperty(nameof(OgrenciDegerlendirmeDetay.DegerlendirmeSinav))]
    public virtual ICollection<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetays { get; set; }
}
