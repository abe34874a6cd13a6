/*
 * Maps the DersAktsIsYuku table. Each row belongs to one Der and one AkademikYil, and refers to a
 * DersAktsIsYukuEtkinlikTuru and an Enum row, all through required int foreign keys.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersAktsIsYuku")]
public partial class DersAktsIsYuku
{
    [Key]
    public int Id { get; set; }
    public int DersId { get; set; }
    /// <summary>
    /// Sayi and Sure are stored as separate ints; the class derives no total from them.
    /// </summary>
    public int Sayi { get; set; }
    public int Sure { get; set; }
    public int DersAktsIsYukuEtkinlikTuruId { get; set; }
    public int DilTuruId { get; set; }
    public int AkademikYilId { get; set; }
    /// <summary>
    /// This id has no navigation, so EF maps it as an ordinary column, not as a foreign key.
    /// </summary>
    public int DersAktsIsYukuDurumTuruId { get; set; }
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
    [InverseProperty("DersAktsIsYukus")]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    [ForeignKey(nameof(DersId))]
    [InverseProperty(nameof(Der.DersAktsIsYukus))]
    public virtual Der Ders { get; set; } = null!;
    [ForeignKey(nameof(DersAktsIsYukuEtkinlikTuruId))]
    [InverseProperty(nameof(Ubys.DersAktsIsYukuEtkinlikTuru.DersAktsIsYukus))]
    public virtual DersAktsIsYukuEtkinlikTuru DersAktsIsYukuEtkinlikTuru { get; set; } = null!;
    [ForeignKey(nameof(DilTuruId))]
    [InverseProperty(nameof(Enum.DersAktsIsYukuDilTurus))]
    public virtual Enum DilTuru { get; set; } = null!;
}
