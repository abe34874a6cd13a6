/*
 * OgrenciDanisman is a data row linking one Ogrenci to either a Personel or a
 * UniversiteDisiPersonel. It also holds free-text institution names, an optional date range,
 * decision fields, and type and status keys with Enum navigations.
 */
using System;

namespace Ubys;

public class OgrenciDanisman
{
	public int Id { get; set; }

	public int OgrenciId { get; set; }

	/// <summary>
	/// Both person keys are nullable, and nothing in this class requires exactly one of them. A row
	/// may set both or neither, and the matching navigations are null accordingly.
	/// </summary>
	public int? PersonelId { get; set; }

	public int? UniversiteDisiPersonelId { get; set; }

	/// <summary>
	/// These strings are free text rather than keys, so they are not checked against any unit
	/// records.
	/// </summary>
	public string? Universite { get; set; }

	public string? UstBirim { get; set; }

	public string? Birim { get; set; }

	public int OgrenciDanismanTuruId { get; set; }

	/// <summary>
	/// Both dates are optional, and no check keeps BitisTarihi after BaslamaTarihi.
	/// </summary>
	public DateTime? BaslamaTarihi { get; set; }

	public DateTime? BitisTarihi { get; set; }

	public string YkkararSayisiNumarasi { get; set; } = null!;

	public string Ykaciklama { get; set; } = null!;

	public int OgrenciDanismanDurumTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Ogrenci Ogrenci { get; set; } = null!;

	public virtual Enum OgrenciDanismanDurumTuru { get; set; } = null!;

	public virtual Enum OgrenciDanismanTuru { get; set; } = null!;

	public virtual Personel? Personel { get; set; }

	public virtual UniversiteDisiPersonel? UniversiteDisiPersonel { get; set; }
}
