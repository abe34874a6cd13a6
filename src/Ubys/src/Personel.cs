/*
 * Holds one Personel record: a SicilNumarasi, unit placement ids, title and status ids, a required
 * KisiId, audit columns and a Silindimi flag. Its many virtual collections, such as Kullanicis,
 * OgrenciDanismen and TekDersSinavs, gather rows of other types that reference this Personel. Each
 * collection starts as an empty HashSet, so a new instance can be added to directly. There are no
 * methods; all state is public auto-properties.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class Personel
{
    public int Id { get; set; }

    public string SicilNumarasi { get; set; }

    /// <summary>
    /// The four placement ids are nullable, and only GorevUstBirimId and GorevBirimId have Birim
    /// navigations here, so GorevAnaBilimDaliId and GorevBolumId are available only as raw ids from
    /// this class.
    /// </summary>
    public int? GorevUstBirimId { get; set; }

    public int? GorevAnaBilimDaliId { get; set; }

    public int? GorevBolumId { get; set; }

    public int? GorevBirimId { get; set; }

    /// <summary>
    /// AkademikUnvanTuruId, IdariUnvanTuruId and PersonelDurumTuruId have no navigation property in
    /// this class, unlike the Enum-typed lookups on related records.
    /// </summary>
    public int? AkademikUnvanTuruId { get; set; }

    public int? IdariUnvanTuruId { get; set; }

    public string ResimUrl { get; set; }

    /// <summary>
    /// Required, yet no Kisi navigation is declared here; KisiAdres and KisiTelefons are
    /// collections on this class itself.
    /// </summary>
    public int KisiId { get; set; }

    /// <summary>
    /// Nullable link to the record in the external ZENRONIA system, absent for staff not matched
    /// there.
    /// </summary>
    public int? ZenroniaPersonelId { get; set; }

    public int PersonelDurumTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual ICollection<AzamiSureSinav> AzamiSureSinavs { get; set; } = new HashSet<AzamiSureSinav>();

    public virtual ICollection<BirimDanisman> BirimDanismen { get; set; } = new HashSet<BirimDanisman>();

    public virtual ICollection<BirimYonetim> BirimYonetims { get; set; } = new HashSet<BirimYonetim>();

    public virtual ICollection<DegerlendirmeGrup> DegerlendirmeGrups { get; set; } = new HashSet<DegerlendirmeGrup>();

    public virtual Birim GorevBirim { get; set; }

    public virtual Birim GorevUstBirim { get; set; }

    public virtual ICollection<DersKoordinatoru> DersKoordinatorus { get; set; } = new HashSet<DersKoordinatoru>();

    public virtual ICollection<DersOgretimElemani> DersOgretimElemanis { get; set; } = new HashSet<DersOgretimElemani>();

    public virtual ICollection<KisiAdre> KisiAdres { get; set; } = new HashSet<KisiAdre>();

    public virtual ICollection<KisiTelefon> KisiTelefons { get; set; } = new HashSet<KisiTelefon>();

    public virtual ICollection<KomiteJuriUye> KomiteJuriUyes { get; set; } = new HashSet<KomiteJuriUye>();

    /// <summary>
    /// Kullanicis is a collection, so more than one Kullanici row can reference the same Personel.
    /// </summary>
    public virtual ICollection<Kullanici> Kullanicis { get; set; } = new HashSet<Kullanici>();

    public virtual ICollection<MazeretSinav> MazeretSinavs { get; set; } = new HashSet<MazeretSinav>();

    public virtual ICollection<OgrenciDanismanTercih> OgrenciDanismanTercihs { get; set; } = new HashSet<OgrenciDanismanTercih>();

    public virtual ICollection<OgrenciDanisman> OgrenciDanismen { get; set; } = new HashSet<OgrenciDanisman>();

    public virtual ICollection<OgrenciDersDuyuru> OgrenciDersDuyurus { get; set; } = new HashSet<OgrenciDersDuyuru>();

    public virtual ICollection<OgrenciDersSubeDokuman> OgrenciDersSubeDokumen { get; set; } = new HashSet<OgrenciDersSubeDokuman>();

    public virtual ICollection<OgrenciMesaj> OgrenciMesajs { get; set; } = new HashSet<OgrenciMesaj>();

    public virtual ICollection<OgrenciSosyalTranskript> OgrenciSosyalTranskripts { get; set; } = new HashSet<OgrenciSosyalTranskript>();

    public virtual ICollection<OgretimElemaniDanismanBilgisi> OgretimElemaniDanismanBilgisis { get; set; } = new HashSet<OgretimElemaniDanismanBilgisi>();

    public virtual ICollection<OgretimElemaniDanismanKontenjan> OgretimElemaniDanismanKontenjans { get; set; } = new HashSet<OgretimElemaniDanismanKontenjan>();

    public virtual ICollection<OgretimPlaniDersSubeOgretimElemani> OgretimPlaniDersSubeOgretimElemanis { get; set; } = new HashSet<OgretimPlaniDersSubeOgretimElemani>();

    public virtual ICollection<TekDersSinav> TekDersSinavs { get; set; } = new HashSet<TekDersSinav>();
}
