/*
 * Maps the DegerlendirmeSinavProgramCiktilari table, a link row joining one DegerlendirmeSinav to
 * one DersProgramOgrenmeCiktisiKatkisi through two required foreign keys. The key is its own Id
 * rather than the pair, so the class itself does not stop two rows from linking the same pair.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DegerlendirmeSinavProgramCiktilari")]
public partial class DegerlendirmeSinavProgramCiktisi
{
    [Key]
    public int Id { get; set; }
    public int DegerlendirmeSinavId { get; set; }
    public int DersProgramOgrenmeCiktisiKatkisiId { get; set; }
    public Guid? IslemGuid { get; set; }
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
    [InverseProperty("DegerlendirmeSinavProgramCiktisis")]
    public virtual DegerlendirmeSinav DegerlendirmeSinav { get; set; } = null!;
    /// <summary>
    /// Both inverse names in this class are plain strings, checked only when the EF model is built
    /// rather than by the compiler.
    /// </summary>
    [ForeignKey(nameof(DersProgramOgrenmeCiktisiKatkisiId))]
    [InverseProperty("DegerlendirmeSinavProgramCiktisis")]
    public virtual DersProgramOgrenmeCiktisiKatkisi DersProgramOgrenmeCiktisiKatkisi { get; set; } = null!;
}
