/*
 * Carries one OgretimPlaniDersSube record as plain auto-properties with no behaviour: integer and
 * Guid key columns, audit columns and virtual navigation properties. Most ...Id properties have a
 * same-named navigation beside them, such as OgretimPlaniId with OgretimPlani and AcilanBirimId
 * with AcilanBirim, so the two should be kept consistent when either is set. Every collection
 * navigation starts as an empty HashSet, so a new instance can be added to without a null check.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class OgretimPlaniDersSube
{
    public int Id { get; set; }

    public int OgretimPlaniId { get; set; }

    /// <summary>
    /// This and OgretimPlaniGrupDersDetayId are both nullable, so a row can reference an
    /// OgretimPlaniDer, an OgretimPlaniGrupDersDetay, both or neither; nothing in this class
    /// enforces which one is set.
    /// </summary>
    public int? OgretimPlaniDersId { get; set; }

    public int? OgretimPlaniGrupDersDetayId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public int? OgrenimTuruId { get; set; }

    public int DilTuruId { get; set; }

    public string SubeAd { get; set; }

    /// <summary>
    /// Nullable, so a missing count stays distinct from a count of 0.
    /// </summary>
    public int? SubeOgrenciSayisi { get; set; }

    /// <summary>
    /// AcilanBirimId and UcretBirimId both reference Birim through the separate AcilanBirim and
    /// UcretBirim navigations, so the two may name the same unit or different ones.
    /// </summary>
    public int? AcilanBirimId { get; set; }

    public int? UcretBirimId { get; set; }

    public int OgretimPlaniDersSubeDurumTuruId { get; set; }

    public Guid? IslemGuid { get; set; }

    public int SubeDersProgramiTamamlanmaDurumTuruId { get; set; }

    public int? ZenroniaDersGrupId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Birim AcilanBirim { get; set; }

    public virtual ICollection<AzamiSureSinav> AzamiSureSinavs { get; set; } = new HashSet<AzamiSureSinav>();

    /// <summary>
    /// AkademikDonemTuru, DilTuru, OgrenimTuru and the two status lookups are all typed as Enum, so
    /// one type backs each of these ...TuruId columns.
    /// </summary>
    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual ICollection<DegerlendirmeGrup> DegerlendirmeGrups { get; set; } = new HashSet<DegerlendirmeGrup>();

    public virtual ICollection<Degerlendirme> Degerlendirmes { get; set; } = new HashSet<Degerlendirme>();

    public virtual Enum DilTuru { get; set; }

    public virtual ICollection<MazeretSinav> MazeretSinavs { get; set; } = new HashSet<MazeretSinav>();

    public virtual Enum OgrenimTuru { get; set; }

    /// <summary>
    /// OgrenciDegerlendirmeDetay is reached through two collections told apart by their suffixes,
    /// and OgrenciDevamsizlikListesi below is split the same way; rows in one collection are not
    /// implied to be in the other, so code gathering every related row reads both.
    /// </summary>
    public virtual ICollection<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetayOgretimPlaniDersSubes { get; set; } = new HashSet<OgrenciDegerlendirmeDetay>();

    public virtual ICollection<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetayOgretimPlaniDisiDersSubes { get; set; } = new HashSet<OgrenciDegerlendirmeDetay>();

    public virtual ICollection<OgrenciDersSubeDokuman> OgrenciDersSubeDokumen { get; set; } = new HashSet<OgrenciDersSubeDokuman>();

    public virtual ICollection<OgrenciDevamsizlikListesi> OgrenciDevamsizlikListesiOgretimPlaniDersSubes { get; set; } = new HashSet<OgrenciDevamsizlikListesi>();

    public virtual ICollection<OgrenciDevamsizlikListesi> OgrenciDevamsizlikListesiOgretimPlaniDisiDersSubes { get; set; } = new HashSet<OgrenciDevamsizlikListesi>();

    public virtual ICollection<OgrenciNot> OgrenciNots { get; set; } = new HashSet<OgrenciNot>();

    public virtual ICollection<OgrenciYazilma> OgrenciYazilmas { get; set; } = new HashSet<OgrenciYazilma>();

    public virtual OgretimPlani OgretimPlani { get; set; }

    public virtual OgretimPlaniDer OgretimPlaniDers { get; set; }

    public virtual ICollection<OgretimPlaniDersProgrami> OgretimPlaniDersProgramis { get; set; } = new HashSet<OgretimPlaniDersProgrami>();

    public virtual ICollection<OgretimPlaniDersSubeOgretimElemani> OgretimPlaniDersSubeOgretimElemanis { get; set; } = new HashSet<OgretimPlaniDersSubeOgretimElemani>();

    public virtual Enum OgretimPlaniDersSubeDurumTuru { get; set; }

    public virtual OgretimPlaniGrupDersDetay OgretimPlaniGrupDersDetay { get; set; }

    public virtual Enum SubeDersProgramiTamamlanmaDurumTuru { get; set; }

    public virtual ICollection<TekDersSinav> TekDersSinavs { get; set; } = new HashSet<TekDersSinav>();

    public virtual Birim UcretBirim { get; set; }
}
