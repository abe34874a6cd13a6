/*
 * Holds one OgretimPlaniGrupDersDetay record under an OgretimPlaniGrupDer, naming a Der and two
 * AkademikYil rows: a required BaslangicAkademikYilId and a nullable BitisAkademikYilId. The
 * OgretimPlaniDersSubes collection holds OgretimPlaniDersSube rows related to this detail, and
 * MuhendislikTamamlamaDers and YazOkuluDers do the same for their types.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class OgretimPlaniGrupDersDetay
{
    public int Id { get; set; }

    public int OgretimPlaniGrupDersId { get; set; }

    /// <summary>
    /// This DersId is separate from the parent OgretimPlaniGrupDer.DersId; nothing in this class
    /// keeps the two equal or different.
    /// </summary>
    public int DersId { get; set; }

    public int BaslangicAkademikYilId { get; set; }

    /// <summary>
    /// Nullable, unlike BaslangicAkademikYilId, so a row can have no BitisAkademikYil; both
    /// navigations are typed AkademikYil, so only the property name tells them apart.
    /// </summary>
    public int? BitisAkademikYilId { get; set; }

    public string Aciklama { get; set; }

    public int OgretimPlaniGrupDersDetayDurumTuruId { get; set; }

    public Guid? IslemGuid { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual AkademikYil BaslangicAkademikYil { get; set; }

    public virtual AkademikYil BitisAkademikYil { get; set; }

    public virtual ICollection<MuhendislikTamamlamaDer> MuhendislikTamamlamaDers { get; set; } = new HashSet<MuhendislikTamamlamaDer>();

    public virtual OgretimPlaniGrupDer OgretimPlaniGrupDers { get; set; }

    public virtual ICollection<OgretimPlaniDersSube> OgretimPlaniDersSubes { get; set; } = new HashSet<OgretimPlaniDersSube>();

    public virtual Enum OgretimPlaniGrupDersDetayDurumTuru { get; set; }

    public virtual ICollection<YazOkuluDer> YazOkuluDers { get; set; } = new HashSet<YazOkuluDer>();
}
