/*
 * OgrenciDegisimProgramiBilgisi is a data row with decision details, optional year, term, date,
 * country and unit keys, and a required program type key with an Enum navigation. It has an
 * optional link to Ogrenci.
 */
using System;

namespace Ubys;

public class OgrenciDegisimProgramiBilgisi
{
	public int Id { get; set; }

	public int? OgrenciId { get; set; }

	public string YkkararSayisiNumarasi { get; set; }

	public DateTime? YkkararTarihi { get; set; }

	public int? AkademikYilId { get; set; }

	public int? AkademikDonemTuruId { get; set; }

	public DateTime? EgitimBaslamaTarihi { get; set; }

	/// <summary>
	/// Both dates are nullable, and no check orders them.
	/// </summary>
	public DateTime? EgitimBitisTarihi { get; set; }

	public int? UlkeId { get; set; }

	/// <summary>
	/// BirimId has no navigation here. UlkeId maps to the Ulke property, which reads null whenever
	/// the key is null.
	/// </summary>
	public int? BirimId { get; set; }

	public int DegisimProgramiTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; }

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum DegisimProgramiTuru { get; set; }

	public virtual Ogrenci Ogrenci { get; set; }

	public virtual Ulke Ulke { get; set; }
}
