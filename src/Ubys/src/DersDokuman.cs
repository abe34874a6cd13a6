/*
 * Maps the DersDokumanlar table. Each row belongs to one Der and one AkademikYil and refers to two
 * required Enum rows and an optional DokumanUzantiTuru. It carries DokumanAdi, DokumanAciklama and
 * DokumanUrl as text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersDokumanlar")]
public partial class DersDokuman
{
    [Key]
    public int Id { get; set; }
    public int DersId { get; set; }
    public int DersDokumanTuruId { get; set; }
    /// <summary>
    /// A required int; the class places no range on it.
    /// </summary>
    public int Hafta { get; set; }
    [StringLength(500)]
    public string? DokumanAdi { get; set; }
    /// <summary>
    /// Has no length attribute, so unlike DokumanAdi (500) and DokumanUrl (100) it is not bounded
    /// here.
    /// </summary>
    public string? DokumanAciklama { get; set; }
    [StringLength(100)]
    public string? DokumanUrl { get; set; }
    /// <summary>
    /// Nullable, so DokumanUzantiTuru is optional; the DersDokumen collection on DokumanUzantiTuru
    /// holds the rows that set it.
    /// </summary>
    public int? DokumanUzantiTuruId { get; set; }
    public int DilTuruId { get; set; }
    public int AkademikYilId { get; set; }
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

    [ForeignKey(nameof(AkademikYilId))]
    [InverseProperty("DersDokumen")]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    [ForeignKey(nameof(DersId))]
    [InverseProperty(nameof(Der.DersDokumen))]
    public virtual Der Ders { get; set; } = null!;
    [ForeignKey(nameof(DersDokumanTuruId))]
    [InverseProperty(nameof(Enum.DersDokumenDersDokumanTurus))]
    public virtual Enum DersDokumanTuru { get; set; } = null!;
    [ForeignKey(nameof(DilTuruId))]
    [InverseProperty(nameof(Enum.DersDokumenDilTurus))]
    public virtual Enum DilTuru { get; set; } = null!;
    [ForeignKey(nameof(DokumanUzantiTuruId))]
    [InverseProperty(nameof(Ubys.DokumanUzantiTuru.DersDokumen))]
    public virtual DokumanUzantiTuru? DokumanUzantiTuru { get; set; }
}
