/*
 * Maps the DersDegerlendirmeOlcutleri table. Each row belongs to one Der and one AkademikYil and
 * refers to up to three Enum rows. It is the parent of the Degerlendirme rows whose
 * DersDegerlendirmeOlcutuId points at it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersDegerlendirmeOlcutleri")]
public partial class DersDegerlendirmeOlcutu
{
    /// <summary>
    /// Creates Degerlendirmes empty so it is never null on a new instance.
    /// </summary>
    public DersDegerlendirmeOlcutu()
    {
        Degerlendirmes = new HashSet<Degerlendirme>();
    }

    [Key]
    public int Id { get; set; }
    public int DersId { get; set; }
    public int DegerlendirmeTemelOlcutuTuruId { get; set; }
    public int Sira { get; set; }
    /// <summary>
    /// Nullable, so DegerlendirmeOlcutuEtkinlikTuru is an optional relationship and stays null when
    /// no id is set.
    /// </summary>
    public int? DegerlendirmeOlcutuEtkinlikTuruId { get; set; }
    /// <summary>
    /// A plain int; the class neither limits its range nor checks the values of one Der's rows
    /// against each other.
    /// </summary>
    public int OlcutYuzdesi { get; set; }
    public int AkademikYilId { get; set; }
    public int DersDegerlendirmeOlcutuDurumTuruId { get; set; }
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
    /// A nullable int with no navigation, so EF maps it as an ordinary column rather than a foreign
    /// key.
    /// </summary>
    public int? AkademikDonemTuruId { get; set; }

    [ForeignKey(nameof(AkademikYilId))]
    [InverseProperty("DersDegerlendirmeOlcutus")]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    [ForeignKey(nameof(DegerlendirmeOlcutuEtkinlikTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuDegerlendirmeOlcutuEtkinlikTurus))]
    public virtual Enum? DegerlendirmeOlcutuEtkinlikTuru { get; set; }
    [ForeignKey(nameof(DegerlendirmeTemelOlcutuTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuDegerlendirmeTemelOlcutuTurus))]
    public virtual Enum DegerlendirmeTemelOlcutuTuru { get; set; } = null!;
    [ForeignKey(nameof(DersId))]
    [InverseProperty(nameof(Der.DersDegerlendirmeOlcutus))]
    public virtual Der Ders { get; set; } = null!;
    [ForeignKey(nameof(DersDegerlendirmeOlcutuDurumTuruId))]
    [InverseProperty(nameof(Enum.DersDegerlendirmeOlcutuDersDegerlendirmeOlcutuDurumTurus))]
    public virtual Enum DersDegerlendirmeOlcutuDurumTuru { get; set; } = null!;
    [InverseProperty(nameof(Degerlendirme.DersDegerlendirmeOlcutu))]
    public virtual ICollection<Degerlendirme> Degerlendirmes { get; set; }
}
