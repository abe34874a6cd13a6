/*
 * OgrenciBakiye is a data row recording a decimal amount and a date. It links through required
 * keys both to one Ogrenci and to one OgrenciHarcBorcu.
 */
using System;

namespace Ubys;

public class OgrenciBakiye
{
	public int Id { get; set; }

	public int OgrenciId { get; set; }

	/// <summary>
	/// This is decimal with no sign check, so negative and zero amounts are stored as given.
	/// </summary>
	public decimal Miktar { get; set; }

	public DateTime IslemTarihi { get; set; }

	public string? Aciklama { get; set; }

	public int OgrenciHarcBorcuId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Ogrenci Ogrenci { get; set; } = null!;

	/// <summary>
	/// Nothing here checks that this OgrenciHarcBorcu belongs to the same Ogrenci as the row.
	/// </summary>
	public virtual OgrenciHarcBorcu OgrenciHarcBorcu { get; set; } = null!;
}
