/*
 * Ogrenci is a data class with no behaviour: scalar columns, required and nullable integer keys,
 * and 40 collection navigation properties. Each collection starts as an empty HashSet, so a new
 * instance can take items without a null check. Several classes in this document carry an
 * OgrenciId key and a virtual Ogrenci property that match a collection here, for example
 * OgrenciArsiv, OgrenciBakiye and OgrenciDanisman. This class is the single side of those links.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

/// <summary>
/// Every member is an auto-property, so this type does no validation. Values set here are stored as
/// given, including zero, negative or inconsistent ones.
/// </summary>
public class Ogrenci
{
	public int Id { get; set; }

	public int? YoksisOgrenciId { get; set; }

	/// <summary>
	/// The null! initializer only silences the nullable warning. The property reads as null until a
	/// caller assigns it, despite its non-nullable type.
	/// </summary>
	public string Numara { get; set; } = null!;

	public int? SinifTuruId { get; set; }

	/// <summary>
	/// The Yariyil values are short, so they range from -32768 to 32767. Each has nullable Ekle and
	/// Sil companions, as do HarcYariyili and AzamiSureYariyil below. Nothing in this class
	/// combines the three values of a set.
	/// </summary>
	public short AktifYariyil { get; set; }

	public short? AktifYariyilEkle { get; set; }

	public short? AktifYariyilSil { get; set; }

	public short? HarcYariyili { get; set; }

	public short? HarcYariyiliEkle { get; set; }

	public short? HarcYariyiliSil { get; set; }

	public short? AzamiSureYariyil { get; set; }

	public short? AzamiSureYariyilEkle { get; set; }

	public short? AzamiSureYariyilSil { get; set; }

	public int OgrencilikDurumTuruId { get; set; }

	public int? OgrencilikSeviyesiDurumTuruId { get; set; }

	public int? OgrencilikStatusuTuruId { get; set; }

	public int DonemlikHarcOdemeDurumTuruId { get; set; }

	/// <summary>
	/// The value is decimal, so it avoids binary rounding. It defaults to 0 when unset, which
	/// cannot be told apart from a real zero.
	/// </summary>
	public decimal GenelNotOrtalamasi { get; set; }

	/// <summary>
	/// BirimId is required and defaults to 0, while the four unit keys after it are nullable. None
	/// of these keys has a navigation property here.
	/// </summary>
	public int BirimId { get; set; }

	public int? KayitBirimId { get; set; }

	public int? KayitYoksisBirimId { get; set; }

	public int? DiplomaBirimId { get; set; }

	public int? DiplomaYoksisBirimId { get; set; }

	/// <summary>
	/// Like Numara, this is null until assigned.
	/// </summary>
	public string ResimUrl { get; set; } = null!;

	public int KisiId { get; set; }

	public int? ZenroniaOgrenciId { get; set; }

	public int? OgrenciKayitAkademikYilId { get; set; }

	public int? OgrenciKayitAkademikDonemTuruId { get; set; }

	public int? OgrenciGirisTuruId { get; set; }

	public int? OgrenciKayitTuruId { get; set; }

	public int? OgrenciYokHariciKayitTuruId { get; set; }

	public DateTime? OgrenciKayitTarihi { get; set; }

	public int? OgrenciYerlestirmeVeriDonemTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	/// <summary>
	/// This is a plain bool that defaults to false. No member of this class filters on it, so every
	/// collection below can hold rows whatever their flag.
	/// </summary>
	public bool Silindimi { get; set; }

	/// <summary>
	/// HashSet uses the default equality, and none of the element classes shown here override
	/// Equals. For example, adding the same OgrenciArsiv object twice keeps one entry, while two
	/// distinct objects with Id 5 are both kept.
	/// </summary>
	public virtual ICollection<AzamiSureSinavBasvurusu> AzamiSureSinavBasvurusus { get; set; } = new HashSet<AzamiSureSinavBasvurusu>();

	public virtual ICollection<BankaHarcBorcu> BankaHarcBorcus { get; set; } = new HashSet<BankaHarcBorcu>();

	public virtual ICollection<BasvuruKimlikHarcBorcu> BasvuruKimlikHarcBorcus { get; set; } = new HashSet<BasvuruKimlikHarcBorcu>();

	public virtual ICollection<BasvuruTercih> BasvuruTercihs { get; set; } = new HashSet<BasvuruTercih>();

	public virtual ICollection<KisiAdre> KisiAdres { get; set; } = new HashSet<KisiAdre>();

	public virtual ICollection<KisiTelefon> KisiTelefons { get; set; } = new HashSet<KisiTelefon>();

	public virtual ICollection<KomiteJuri> KomiteJuris { get; set; } = new HashSet<KomiteJuri>();

	public virtual ICollection<Kullanici> Kullanicis { get; set; } = new HashSet<Kullanici>();

	public virtual ICollection<MazeretSinavBasvurusu> MazeretSinavBasvurusus { get; set; } = new HashSet<MazeretSinavBasvurusu>();

	public virtual ICollection<OgrenciArsiv> OgrenciArsivs { get; set; } = new HashSet<OgrenciArsiv>();

	public virtual ICollection<OgrenciAskerlikBilgisi> OgrenciAskerlikBilgisis { get; set; } = new HashSet<OgrenciAskerlikBilgisi>();

	public virtual ICollection<OgrenciAskerlikTalepBilgisi> OgrenciAskerlikTalepBilgisis { get; set; } = new HashSet<OgrenciAskerlikTalepBilgisi>();

	public virtual ICollection<OgrenciBakiye> OgrenciBakiyes { get; set; } = new HashSet<OgrenciBakiye>();

	public virtual ICollection<OgrenciDanismanTercih> OgrenciDanismanTercihs { get; set; } = new HashSet<OgrenciDanismanTercih>();

	public virtual ICollection<OgrenciDanisman> OgrenciDanismen { get; set; } = new HashSet<OgrenciDanisman>();

	public virtual ICollection<OgrenciDegerlendirmeDetay> OgrenciDegerlendirmeDetays { get; set; } = new HashSet<OgrenciDegerlendirmeDetay>();

	public virtual ICollection<OgrenciDegisimProgramiBilgisi> OgrenciDegisimProgramiBilgisis { get; set; } = new HashSet<OgrenciDegisimProgramiBilgisi>();

	public virtual ICollection<OgrenciDetay> OgrenciDetays { get; set; } = new HashSet<OgrenciDetay>();

	public virtual ICollection<OgrenciDevamListesi> OgrenciDevamListesis { get; set; } = new HashSet<OgrenciDevamListesi>();

	public virtual ICollection<OgrenciDevamsizlikListesi> OgrenciDevamsizlikListesis { get; set; } = new HashSet<OgrenciDevamsizlikListesi>();

	public virtual ICollection<OgrenciDiploma> OgrenciDiplomas { get; set; } = new HashSet<OgrenciDiploma>();

	public virtual ICollection<OgrenciDisiplinCezaBilgisi> OgrenciDisiplinCezaBilgisis { get; set; } = new HashSet<OgrenciDisiplinCezaBilgisi>();

	public virtual ICollection<OgrenciDurumTanimBilgisi> OgrenciDurumTanimBilgisis { get; set; } = new HashSet<OgrenciDurumTanimBilgisi>();

	public virtual ICollection<OgrenciEngelBilgisi> OgrenciEngelBilgisis { get; set; } = new HashSet<OgrenciEngelBilgisi>();

	public virtual ICollection<OgrenciHarcBorcu> OgrenciHarcBorcus { get; set; } = new HashSet<OgrenciHarcBorcu>();

	public virtual ICollection<OgrenciHarcMuafiyet> OgrenciHarcMuafiyets { get; set; } = new HashSet<OgrenciHarcMuafiyet>();

	public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesis { get; set; } = new HashSet<OgrenciHarcOdemesi>();

	public virtual ICollection<OgrenciHazirlikBilgisi> OgrenciHazirlikBilgisis { get; set; } = new HashSet<OgrenciHazirlikBilgisi>();

	public virtual ICollection<OgrenciIptalHarcBorcu> OgrenciIptalHarcBorcus { get; set; } = new HashSet<OgrenciIptalHarcBorcu>();

	public virtual ICollection<OgrenciIptalHarcOdemesi> OgrenciIptalHarcOdemesis { get; set; } = new HashSet<OgrenciIptalHarcOdemesi>();

	public virtual ICollection<OgrenciKayitDondurmaBilgisi> OgrenciKayitDondurmaBilgisis { get; set; } = new HashSet<OgrenciKayitDondurmaBilgisi>();

	public virtual ICollection<OgrenciMesaj> OgrenciMesajs { get; set; } = new HashSet<OgrenciMesaj>();

	public virtual ICollection<OgrenciOgretimPlaniDersIntibakIslem> OgrenciOgretimPlaniDersIntibakIslems { get; set; } = new HashSet<OgrenciOgretimPlaniDersIntibakIslem>();

	public virtual ICollection<OgrenciOgretimPlani> OgrenciOgretimPlanis { get; set; } = new HashSet<OgrenciOgretimPlani>();

	public virtual ICollection<OgrenciSosyalTranskript> OgrenciSosyalTranskripts { get; set; } = new HashSet<OgrenciSosyalTranskript>();

	public virtual ICollection<OgrenciTezKonusu> OgrenciTezKonusus { get; set; } = new HashSet<OgrenciTezKonusu>();

	public virtual ICollection<OgrenciTezSinavMekan> OgrenciTezSinavMekans { get; set; } = new HashSet<OgrenciTezSinavMekan>();

	public virtual ICollection<OgrenciYazilmaOnay> OgrenciYazilmaOnays { get; set; } = new HashSet<OgrenciYazilmaOnay>();

	public virtual ICollection<OgrenciYazilma> OgrenciYazilmas { get; set; } = new HashSet<OgrenciYazilma>();

	public virtual ICollection<TekDersSinavBasvurusu> TekDersSinavBasvurusus { get; set; } = new HashSet<TekDersSinavBasvurusu>();
}
