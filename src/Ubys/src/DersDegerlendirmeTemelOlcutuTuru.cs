/*
 * Maps the DersDegerlendirmeTemelOlcutuTurleri table. A row holds a required Ad of up to 50
 * characters and three required int keys. Each key is tied to a row of the Enum class through its
 * own navigation and inverse collection.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersDegerlendirmeTemelOlcutuTurleri")]
public partial class DersDegerlendirmeTemelOlcutuTuru
{
    [Key]
    public int Id { get; set; }
    /// <summary>
    /// At most 50 characters, shorter than the 100 allowed for Ad in DersAktsIsYukuEtkinlikTuru.
    /// </summary>
    [StringLength(50)]
    public string Ad { get; set; } = null!;
    public int DilTuruId { get; set; }
    /// <summary>
    /// Distinct from the class's own Id: Id is this table's key, while this value links to an Enum
    /// row through DegerlendirmeTemelOlcutuTuru.
    /// </summary>
    public int DegerlendirmeTemelOlcutuTuruId { get; set; }
    public int DersDegerlendirmeTemelOlcutuTuruDurumTuruId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(DegerlendirmeTemelOlcutuTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeTemelOlcutuTuruDegerlendirmeTemelOlcutuTurus))]
    public virtual Enum DegerlendirmeTemelOlcutuTuru { get; set; } = null!;
    [ForeignKey(nameof(DersDegerlendirmeTemelOlcutuTuruDurumTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeTemelOlcutuTuruDersDegerlendirmeTemelOlcutuTuruDurumTurus))]
    public virtual Enum DersDegerlendirmeTemelOlcutuTuruDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(DilTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeTemelOlcutuTuruDilTurus))]
    public virtual Enum DilTuru { get; set; } = null!;
}
