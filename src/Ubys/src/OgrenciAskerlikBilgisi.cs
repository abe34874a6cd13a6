/*
 * OgrenciAskerlikBilgisi is a data row with four optional dates, a required status key paired with
 * an Enum navigation, and an optional link to Ogrenci.
 */
using System;

namespace Ubys;

public class OgrenciAskerlikBilgisi
{
	public int Id { get; set; }

	/// <summary>
	/// The key is nullable, so a row can exist without any Ogrenci. In that case the Ogrenci
	/// navigation stays null.
	/// </summary>
	public int? OgrenciId { get; set; }

	public DateTime? TecilTarihi { get; set; }

	public DateTime? SevkTehiriTarihi { get; set; }

	public DateTime? SevkIptaliTarihi { get; set; }

	public DateTime? SevkTehirUzatmaTarihi { get; set; }

	public int AskerlikDurumTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	/// <summary>
	/// There is no initializer or ? annotation, so these strings and both navigations are null
	/// until assigned.
	/// </summary>
	public string KaydedenKullaniciIp { get; set; }

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum AskerlikDurumTuru { get; set; }

	public virtual Ogrenci Ogrenci { get; set; }
}
