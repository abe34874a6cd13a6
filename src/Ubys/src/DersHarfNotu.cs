/*
 * Maps the DersHarfNotlari table. Each row ties a Birim and a starting AkademikYil, plus an
 * optional ending one, to two Enum rows. It also holds a numeric range from NotBaslangic to
 * NotBitis and a Katsayi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersHarfNotlari")]
public partial class DersHarfNotu
{
    [Key]
    public int Id { get; set; }
    public int BasariHarfNotuTuruId { get; set; }
    public int BasariHarfNotuDerecesiTuruId { get; set; }
    /// <summary>
    /// All three decimals are stored as decimal(9, 2): up to seven digits before the point and two
    /// after, so the largest value is 9999999.99 and 3.5 is held as 3.50.
    /// </summary>
    [Column(TypeName = "decimal(9, 2)")]
    public decimal NotBaslangic { get; set; }
    [Column(TypeName = "decimal(9, 2)")]
    public decimal NotBitis { get; set; }
    [Column(TypeName = "decimal(9, 2)")]
    public decimal Katsayi { get; set; }
    public int BirimId { get; set; }
    /// <summary>
    /// Both year ids point at AkademikYil, so the two navigations name separate inverse
    /// collections. BitisAkademikYilId is nullable, and a null leaves BitisAkademikYil unset.
    /// </summary>
    public int BaslangicAkademikYilId { get; set; }
    public int? BitisAkademikYilId { get; set; }
    public int DersHarfNotuDurumTuruId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(BasariHarfNotuTuruId))]
    [InverseProperty(nameof(Enum.DersHarfNotuBasariHarfNotuTurus))]
    public virtual Enum BasariHarfNotuTuru { get; set; } = null!;
    [ForeignKey(nameof(BaslangicAkademikYilId))]
    [InverseProperty(nameof(AkademikYil.DersHarfNotuBaslangicAkademikYils))]
    public virtual AkademikYil BaslangicAkademikYil { get; set; } = null!;
    [ForeignKey(nameof(BirimId))]
    [InverseProperty(nameof(Ubys.Birim.DersHarfNotus))]
    public virtual Birim Birim { get; set; } = null!;
    [ForeignKey(nameof(BitisAkademikYilId))]
    [InverseProperty(nameof(AkademikYil.DersHarfNotuBitisAkademikYils))]
    public virtual AkademikYil? BitisAkademikYil { get; set; }
    [ForeignKey(nameof(DersHarfNotuDurumTuruId))]
    [InverseProperty(nameof(Enum.DersHarfNotuDersHarfNotuDurumTurus))]
    public virtual Enum DersHarfNotuDurumTuru { get; set; } = null!;
}
