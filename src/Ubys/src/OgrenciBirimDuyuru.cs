/*
 * OgrenciBirimDuyuru is a data row holding a subject and a message body. It is tied to an
 * AkademikYil, a term type and an announcement type, and has no Ogrenci link.
 */
using System;

namespace Ubys;

public class OgrenciBirimDuyuru
{
	public int Id { get; set; }

	public string Konu { get; set; } = null!;

	public string Mesaj { get; set; } = null!;

	/// <summary>
	/// The key is nullable and has no navigation property here, so the row may name no unit at all.
	/// </summary>
	public int? BirimId { get; set; }

	/// <summary>
	/// Being bool?, this has three states: true, false and null when unset.
	/// </summary>
	public bool? Sabitmi { get; set; }

	public int AkademikYilId { get; set; }

	public int AkademikDonemTuruId { get; set; }

	public int DuyuruTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum AkademikDonemTuru { get; set; } = null!;

	public virtual AkademikYil AkademikYil { get; set; } = null!;

	public virtual Enum DuyuruTuru { get; set; } = null!;
}
