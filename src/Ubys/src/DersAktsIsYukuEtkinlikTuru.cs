/*
 * Maps the DersAktsIsYukuEtkinlikTurleri table. A row holds a required Ad of up to 100 characters
 * and two required Enum links. It also exposes the set of DersAktsIsYuku rows that refer to it
 * through their DersAktsIsYukuEtkinlikTuruId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersAktsIsYukuEtkinlikTurleri")]
public partial class DersAktsIsYukuEtkinlikTuru
{
    /// <summary>
    /// Creates the DersAktsIsYukus set empty so it is never null on a new instance.
    /// </summary>
    public DersAktsIsYukuEtkinlikTuru()
    {
        DersAktsIsYukus = new HashSet<DersAktsIsYuku>();
    }

    [Key]
    public int Id { get; set; }
    [StringLength(100)]
    public string Ad { get; set; } = null!;
    public int DilTuruId { get; set; }
    public int DersAktsIsYukuEtkinlikTuruDurumTuruId { get; set; }
    public DateTime KaydetmeTarihi { get; set; }
    public int KaydedenKullaniciId { get; set; }
    [StringLength(255)]
    public string KaydedenKullaniciIp { get; set; } = null!;
    public DateTime? GuncellemeTarihi { get; set; }
    public int? GuncelleyenKullaniciId { get; set; }
    [StringLength(255)]
    public string? GuncelleyenKullaniciIp { get; set; }
    public bool Silindimi { get; set; }

    [ForeignKey(nameof(DersAktsIsYukuEtkinlikTuruDurumTuruId))]
    [InverseProperty(nameof(Enum.DersAktsIsYukuEtkinlikTuruDersAktsIsYukuEtkinlikTuruDurumTurus))]
    public virtual Enum DersAktsIsYukuEtkinlikTuruDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(DilTuruId))]
    [InverseProperty(nameof(Enum.DersAktsIsYukuEtkinlikTuruDilTurus))]
    public virtual Enum DilTuru { get; set; } = null!;
    /// <summary>
    /// Paired with DersAktsIsYuku.DersAktsIsYukuEtkinlikTuru through nameof, so a rename on either
    /// side is caught by the compiler.
    /// </summary>
    [InverseProperty(nameof(DersAktsIsYuku.DersAktsIsYukuEtkinlikTuru))]
    public virtual ICollection<DersAktsIsYuku> DersAktsIsYukus { get; set; }
}
