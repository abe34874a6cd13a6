/*
 * OgrenciDegerlendirmeDetay is a data row storing one Ogrenci's decimal score for one
 * DegerlendirmeSinav in a given year and term. It is attached to a course section through one of
 * two nullable section keys.
 */
using System;

namespace Ubys;

public class OgrenciDegerlendirmeDetay
{
	public int Id { get; set; }

	/// <summary>
	/// Both section keys are nullable and point at the same OgretimPlaniDersSube type through
	/// separate navigations. Nothing here requires exactly one to be set.
	/// </summary>
	public int? OgretimPlaniDisiDersSubeId { get; set; }

	public int? OgretimPlaniDersSubeId { get; set; }

	public int DegerlendirmeSinavId { get; set; }

	public int OgrenciId { get; set; }

	public int AkademikYilId { get; set; }

	public int AkademikDonemTuruId { get; set; }

	/// <summary>
	/// This is a decimal score with no range check, and it defaults to 0 when unset.
	/// </summary>
	public decimal OgrenciPuan { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum AkademikDonemTuru { get; set; } = null!;

	public virtual AkademikYil AkademikYil { get; set; } = null!;

	public virtual DegerlendirmeSinav DegerlendirmeSinav { get; set; } = null!;

	public virtual Ogrenci Ogrenci { get; set; } = null!;

	public virtual OgretimPlaniDersSube? OgretimPlaniDersSube { get; set; }

	public virtual OgretimPlaniDersSube? OgretimPlaniDisiDersSube { get; set; }
}
