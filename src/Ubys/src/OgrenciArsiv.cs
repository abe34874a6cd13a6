/*
 * OgrenciArsiv is a data row tied to one Ogrenci through the required OgrenciId and the Ogrenci
 * navigation. It also carries a year and term key pair, an optional decimal average and two
 * optional type keys with Enum navigations.
 */
using System;

namespace Ubys;

public class OgrenciArsiv
{
	public int Id { get; set; }

	public int OgrenciId { get; set; }

	public string? YkkararSayisiNumarasi { get; set; }

	/// <summary>
	/// This is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
	/// The sayi string beside it is nullable.
	/// </summary>
	public DateTime YkkararTarihi { get; set; }

	public int AkademikYilId { get; set; }

	public int AkademikDonemTuruId { get; set; }

	public string? Aciklama { get; set; }

	public decimal? ArsivGenelNotOrtalamasi { get; set; }

	/// <summary>
	/// This is a nullable short, so when set it must lie within -32768 to 32767.
	/// </summary>
	public short? IntibakYariyil { get; set; }

	public int? OgrenciArsivTuruId { get; set; }

	public int? OgrenciArsivIptalTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Ogrenci Ogrenci { get; set; } = null!;

	public virtual Enum OgrenciArsivIptalTuru { get; set; } = null!;

	public virtual Enum OgrenciArsivTuru { get; set; } = null!;
}
