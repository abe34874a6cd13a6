/*
 * Maps the DersIntibaklar table. Each row joins an OgretimPlani and an AkademikYil to any mix of
 * an OgretimPlaniDer, an OgretimPlaniGrupDer and two Der rows, all of these optional. Two child
 * collections, of OgrenciOgretimPlaniDersIntibakIslem and OgretimPlaniDersDersIntibakIslem, point
 * back through their DersIntibak navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ubys;

[Table("DersIntibaklar")]
public partial class DersIntibak
{
    /// <summary>
    /// Creates both child collections empty so they are never null on a new instance.
    /// </summary>
    public DersIntibak()
    {
        OgrenciOgretimPlaniDersIntibakIslems = new HashSet<OgrenciOgretimPlaniDersIntibakIslem>();
        OgretimPlaniDersDersIntibakIslems = new HashSet<OgretimPlaniDersDersIntibakIslem>();
    }

    [Key]
    public int Id { get; set; }
    public int OgretimPlaniId { get; set; }
    public int AkademikYilId { get; set; }
    public int? YariyilTuruId { get; set; }
    public int DersIntibakTuruId { get; set; }
    /// <summary>
    /// These four ids are all nullable, and nothing in this class requires any one of them. A row
    /// may set any combination, including none, and each null leaves its navigation null.
    /// </summary>
    public int? OgretimPlaniDersId { get; set; }
    public int? OgretimPlaniGrupDersId { get; set; }
    /// <summary>
    /// DersId and IntibakDersId both reference Der. Der keeps them apart with its DersIntibakDers
    /// and DersIntibakIntibakDers collections, matched here by nameof.
    /// </summary>
    public int? DersId { get; set; }
    public int? IntibakDersId { get; set; }
    public int IslemDurumTuruId { get; set; }
    /// <summary>
    /// Optional text of up to 255 characters, stored beside the required IslemDurumTuruId.
    /// </summary>
    [StringLength(255)]
    public string? IslemDurumBilgisi { get; set; }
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
    [InverseProperty("DersIntibaks")]
    public virtual AkademikYil AkademikYil { get; set; } = null!;
    [ForeignKey(nameof(DersId))]
    [InverseProperty(nameof(Der.DersIntibakDers))]
    public virtual Der? Ders { get; set; }
    [ForeignKey(nameof(DersIntibakTuruId))]
    [InverseProperty(nameof(Enum.DersIntibakDersIntibakTurus))]
    public virtual Enum DersIntibakTuru { get; set; } = null!;
    [ForeignKey(nameof(IntibakDersId))]
    [InverseProperty(nameof(Der.DersIntibakIntibakDers))]
    public virtual Der? IntibakDers { get; set; }
    [ForeignKey(nameof(IslemDurumTuruId))]
    [InverseProperty(nameof(Enum.DersIntibakIslemDurumTurus))]
    public virtual Enum IslemDurumTuru { get; set; } = null!;
    [ForeignKey(nameof(OgretimPlaniId))]
    [InverseProperty("DersIntibaks")]
    public virtual OgretimPlani OgretimPlani { get; set; } = null!;
    /// <summary>
    /// Named OgretimPlaniDers though it holds a single OgretimPlaniDer; it follows
    /// OgretimPlaniDersId.
    /// </summary>
    [ForeignKey(nameof(OgretimPlaniDersId))]
    [InverseProperty(nameof(OgretimPlaniDer.DersIntibaks))]
    public virtual OgretimPlaniDer? OgretimPlaniDers { get; set; }
    [ForeignKey(nameof(OgretimPlaniGrupDersId))]
    [InverseProperty("DersIntibaks")]
    public virtual OgretimPlaniGrupDer? OgretimPlaniGrupDers { get; set; }
    [ForeignKey(nameof(YariyilTuruId))]
    [InverseProperty(nameof(Enum.DersIntibakYariyilTurus))]
    public virtual Enum? YariyilTuru { get; set; }
    [InverseProperty(nameof(OgrenciOgretimPlaniDersIntibakIslem.DersIntibak))]
    public virtual ICollection<OgrenciOgretimPlaniDersIntibakIslem> OgrenciOgretimPlaniDersIntibakIslems { get; set; }
    [InverseProperty(nameof(OgretimPlaniDersDersIntibakIslem.DersIntibak))]
    public virtual ICollection<OgretimPlaniDersDersIntibakIslem> OgretimPlaniDersDersIntibakIslems { get; set; }
}
