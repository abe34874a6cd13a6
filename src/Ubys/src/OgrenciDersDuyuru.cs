/*
 * OgrenciDersDuyuru is a data row holding a course-section announcement with a subject, a message,
 * an optional document URL and extension type, and the Personel who made it.
 */
using System;

namespace Ubys;

public class OgrenciDersDuyuru
{
	public int Id { get; set; }

	/// <summary>
	/// This key is required, yet no navigation property for the section is declared here.
	/// </summary>
	public int OgretimPlaniDersSubeId { get; set; }

	public int DersSubeDuyuruTuruId { get; set; }

	public string Konu { get; set; } = null!;

	public string Mesaj { get; set; } = null!;

	public string? DokumanUrl { get; set; }

	public int? DokumanUzantiTuruId { get; set; }

	public int IslemYapanPersonelId { get; set; }

	/// <summary>
	/// This is a nullable Guid, so an unset value is null rather than Guid.Empty.
	/// </summary>
	public Guid? IslemGuid { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; } = null!;

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string? GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum DersSubeDuyuruTuru { get; set; } = null!;

	public virtual DokumanUzantiTuru? DokumanUzantiTuru { get; set; }

	public virtual Personel IslemYapanPersonel { get; set; } = null!;
}
