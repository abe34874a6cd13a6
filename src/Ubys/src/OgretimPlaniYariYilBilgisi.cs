/*
 * Stores one decimal Deger for a combination of OgretimPlani, AkademikYil and YariYilBilgisiOlay,
 * each a required id with a matching navigation, plus audit columns.
 */
using System;

namespace Ubys;

public class OgretimPlaniYariYilBilgisi
{
    public int Id { get; set; }

    public int OgretimPlaniId { get; set; }

    public int AkademikYilId { get; set; }

    public int YariYilBilgisiOlayId { get; set; }

    /// <summary>
    /// decimal keeps base-10 values exact, so 0.1 + 0.2 compares equal to 0.3, unlike double.
    /// </summary>
    public decimal Deger { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual OgretimPlani OgretimPlani { get; set; }

    public virtual YariYilBilgisiOlay YariYilBilgisiOlay { get; set; }
}
