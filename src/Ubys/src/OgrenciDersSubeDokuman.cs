/*
 * OgrenciDersSubeDokuman is a data row describing a document attached to one OgretimPlaniDersSube.
 * It holds a week number, a name, a description and a required URL, plus two visibility flags and
 * three type links with the Personel who made it.
 */
using System;

namespace Ubys;

public class OgrenciDersSubeDokuman
{
	public int Id { get; set; }

	public int OgretimPlaniDersSubeId { get; set; }

	public int DersDokumanTuruId { get; set; }

	public int DersSubeDuyuruTuruId { get; set; }

	/// <summary>
	/// This is a plain int with no range check, so zero or negative weeks are stored as given.
	/// </summary>
	public int Hafta { get; set; }

	public string DokumanAdi { get; set; } = null!;

	public string DokumanAciklama { get; set; } = null!;

	/// <summary>
	/// The URL is required but left null until assigned. No format check is made on it.
	/// </summary>
	public string DokumanUrl { get; set; } = null!;

	/// <summary>
	/// The extension key is nullable, and its navigation is declared nullable to match. It is the
	/// only optional link on this class.
	/// </summary>
	public int? DokumanUzantiTuruId { get; set; }

	/// <summary>
	/// Both flags default to false, so a new document has them off unless set explicitly.
	/// </summary>
	public bool EbsGoruntulensinmi { get; set; }

	public bool OgretimElemanlariGoruntulesinmi { get; set; }

	public int IslemYapanPersonelId { get; set; }

	public Guid? IslemGuid { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum DersDokumanTuru { get; set; } = null!;

	public virtual Enum DersSubeDuyuruTuru { get; set; } = null!;

	public virtual DokumanUzantiTuru? DokumanUzantiTuru { get; set; }

	public virtual Personel IslemYapanPersonel { get; set; } = null!;

	public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; } = null!;
}
