/*
 * Maps the DersBilgileri table. Each row hangs off one Der and one AkademikYil and refers to two
 * required Enum rows. Its eight nullable text properties are stored as ntext columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersBilgileri")]
public partial class DersBilgisi
{
    [Key]
    public int Id { get; set; }
    public int DersId { get; set; }
    /// <summary>
    /// ntext is a SQL Server large-text type that cannot be compared with = or used in ORDER BY or
    /// GROUP BY. Queries can test these columns for null or with LIKE, but cannot sort or match
    /// them directly.
    /// </summary>
    [Column(TypeName = "ntext")]
    public string? DersiVeren { get; set; }
    [Column(TypeName = "ntext")]
    public string? DersinYardimcilari { get; set; }
    [Column(TypeName = "ntext")]
    public string? DersinAmaci { get; set; }
    [Column(TypeName = "ntext")]
    public string? DersinIcerigi { get; set; }
    [Column(TypeName = "ntext")]
    public string? DersNotlari { get; set; }
    [Column(TypeName = "ntext")]
    public string? DersKaynaklari { get; set; }
    [Column(TypeName = "ntext")]
    public string? OnKosulDersleri { get; set; }
    [Column(TypeName = "ntext")]
    public string? OnerilenSecmeliDersler { get; set; }
    /// <summary>
    /// Required, so each row is tied to exactly one Enum row through the DilTuru navigation.
    /// </summary>
    public int DilTuruId { get; set; }
    public int AkademikYilId { get; set; }
    public int DersBilgisiDurumTuruId { get; set; }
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
    [InverseProperty("DersBilgisis")]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    [ForeignKey(nameof(DersId))]
    [InverseProperty(nameof(Der.DersBilgisis))]
    public virtual Der Ders { get; set; } = null!;
    [ForeignKey(nameof(DersBilgisiDurumTuruId))]
    [InverseProperty(nameof(Enum.DersBilgisiDurumTurus))]
    public virtual Enum DersBilgisiDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(DilTuruId))]
    [InverseProperty(nameof(Enum.DersBilgisiDilTurus))]
    public virtual Enum DilTuru { get; set; } = null!;
}
