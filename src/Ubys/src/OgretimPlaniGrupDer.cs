/*
 * Holds one OgretimPlaniGrupDer record that ties an OgretimPlaniId to a Der through the required
 * DersId, with an Enum-typed status and the usual audit columns. Its OgretimPlaniGrupDersDetays
 * collection holds detail rows whose OgretimPlaniGrupDersId and OgretimPlaniGrupDers navigation
 * point back here. OgretimPlaniDers holds related OgretimPlaniDer rows. Every collection starts as
 * an empty HashSet.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class OgretimPlaniGrupDer
{
    public int Id { get; set; }

    /// <summary>
    /// OgretimPlaniId has no matching navigation property in this class, unlike DersId with Ders.
    /// </summary>
    public int OgretimPlaniId { get; set; }

    public int DersId { get; set; }

    public string Aciklama { get; set; }

    public int OgretimPlaniGrupDersDurumTuruId { get; set; }

    public Guid? IslemGuid { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    /// <summary>
    /// BirimCapDer is reached through two collections, one per AnaDal or Cap name part; rows in one
    /// are not implied to be in the other.
    /// </summary>
    public virtual ICollection<BirimCapDer> BirimCapDerAnaDalOgretimPlaniGrupDers { get; set; } = new HashSet<BirimCapDer>();

    public virtual ICollection<BirimCapDer> BirimCapDerCapOgretimPlaniGrupDers { get; set; } = new HashSet<BirimCapDer>();

    public virtual ICollection<BirimYanDalDer> BirimYanDalDers { get; set; } = new HashSet<BirimYanDalDer>();

    public virtual ICollection<DersIntibak> DersIntibaks { get; set; } = new HashSet<DersIntibak>();

    public virtual Der Ders { get; set; }

    public virtual ICollection<OgretimPlaniDer> OgretimPlaniDers { get; set; } = new HashSet<OgretimPlaniDer>();

    public virtual ICollection<OgretimPlaniGrupDersDetay> OgretimPlaniGrupDersDetays { get; set; } = new HashSet<OgretimPlaniGrupDersDetay>();

    public virtual Enum OgretimPlaniGrupDersDurumTuru { get; set; }
}
