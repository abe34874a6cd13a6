/*
 * Maps the DersDegerlendirmeOlcutuEtkinlikTurleri table. Every column after the key is a scalar,
 * and four required int keys each link to a row of the Enum class. The class has no child
 * collections of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersDegerlendirmeOlcutuEtkinlikTurleri")]
public partial class DersDegerlendirmeOlcutuEtkinlikTuru
{
    [Key]
    public int Id { get; set; }
    /// <summary>
    /// Both Turu ids point at the same Enum class, so each navigation below names its own inverse
    /// collection on Enum to keep the relationships separate.
    /// </summary>
    public int DegerlendirmeTemelOlcutuTuruId { get; set; }
    public int DegerlendirmeOlcutuEtkinlikTuruId { get; set; }
    public int DilTuruId { get; set; }
    public int DersDegerlendirmeOlcutuEtkinlikTuruDurumTuruId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    /// <summary>
    /// The long inverse names are nameof references, so renaming the matching collection on Enum
    /// fails at compile time rather than at model build.
    /// </summary>
    [ForeignKey(nameof(DegerlendirmeOlcutuEtkinlikTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuEtkinlikTuruDegerlendirmeOlcutuEtkinlikTurus))]
    public virtual Enum DegerlendirmeOlcutuEtkinlikTuru { get; set; } = null!;
    [ForeignKey(nameof(DegerlendirmeTemelOlcutuTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuEtkinlikTuruDegerlendirmeTemelOlcutuTurus))]
    public virtual Enum DegerlendirmeTemelOlcutuTuru { get; set; } = null!;
    [ForeignKey(nameof(DersDegerlendirmeOlcutuEtkinlikTuruDurumTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuEtkinlikTuruDersDegerlendirmeOlcutuEtkinlikTuruDurumTurus))]
    public virtual Enum DersDegerlendirmeOlcutuEtkinlikTuruDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(DilTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuEtkinlikTuruDilTurus))]
    public virtual Enum DilTuru { get; set; } = null!;
}
