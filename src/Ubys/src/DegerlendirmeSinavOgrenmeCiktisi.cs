/*
 * Maps the DegerlendirmeSinavOgrenmeCiktilari table, a link row joining one DegerlendirmeSinav to
 * one DersOgrenmeCiktisi through two required foreign keys. The key is its own Id rather than the
 * pair, so the class itself does not stop two rows from linking the same DegerlendirmeSinav and
 * DersOgrenmeCiktisi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DegerlendirmeSinavOgrenmeCiktilari")]
public partial class DegerlendirmeSinavOgrenmeCiktisi
{
    [Key]
    public int Id { get; set; }
    public int DegerlendirmeSinavId { get; set; }
    public int DersOgrenmeCiktisiId { get; set; }
    /// <summary>
    /// Nullable and not used by any relationship in this class.
    /// </summary>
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
    [InverseProperty("DegerlendirmeSinavOgrenmeCiktisis")]
    public virtual DegerlendirmeSinav DegerlendirmeSinav { get; set; } = null!;
    [ForeignKey(nameof(DersOgrenmeCiktisiId))]
    [InverseProperty("DegerlendirmeSinavOgrenmeCiktisis")]
    public virtual DersOgrenmeCiktisi DersOgrenmeCiktisi { get; set; } = null!;
}
