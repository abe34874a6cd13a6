/*
 * Maps the DegerlendirmeOdevProjeler table. Each row belongs to exactly one DegerlendirmeSinav
 * through the required DegerlendirmeSinavId, and points at Enum rows and an optional
 * DokumanUzantiTuru through annotated foreign keys.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DegerlendirmeOdevProjeler")]
public partial class DegerlendirmeOdevProje
{
    [Key]
    public int Id { get; set; }
    public int DegerlendirmeSinavId { get; set; }
    public int OdevIslemTuruId { get; set; }
    /// <summary>
    /// Nullable, so the OdevTeslimTuru relationship is optional and its navigation stays null when
    /// no id is set.
    /// </summary>
    public int? OdevTeslimTuruId { get; set; }
    [StringLength(255)]
    public string? Aciklama { get; set; }
    /// <summary>
    /// Start and end are each split into a DateTime? and a TimeSpan? column. All four are nullable
    /// independently, so a date can be stored without its time, and the class does not combine
    /// them.
    /// </summary>
    public DateTime? BaslamaTarihi { get; set; }
    public TimeSpan? BaslamaSaati { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public TimeSpan? BitisSaati { get; set; }
    /// <summary>
    /// Limited to 255 characters, while DersDokuman.DokumanUrl allows only 100.
    /// </summary>
    [StringLength(255)]
    public string? DokumanUrl { get; set; }
    public int? DokumanUzantiTuruId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(DegerlendirmeSinavId))]
    [InverseProperty("DegerlendirmeOdevProjes")]
    public virtual DegerlendirmeSinav DegerlendirmeSinav { get; set; } = null!;
    [ForeignKey(nameof(DokumanUzantiTuruId))]
    [InverseProperty(nameof(Ubys.DokumanUzantiTuru.DegerlendirmeOdevProjes))]
    public virtual DokumanUzantiTuru? DokumanUzantiTuru { get; set; }
    [ForeignKey(nameof(OdevIslemTuruId))]
    [InverseProperty(nameof(Enum.DegerlendirmeOdevProjeOdevIslemTurus))]
    public virtual Enum OdevIslemTuru { get; set; } = null!;
    [ForeignKey(nameof(OdevTeslimTuruId))]
    [InverseProperty(nameof(Enum.DegerlendirmeOdevProjeOdevTeslimTurus))]
    public virtual Enum? OdevTeslimTuru { get; set; }
}
