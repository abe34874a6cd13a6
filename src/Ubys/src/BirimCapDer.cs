/*
 * Each BirimCapDer row pairs an AnaDal-side entry with a Cap-side entry under its parent BirimCap.
 * Each side is given as an OgretimPlaniDer key, an optional OgretimPlaniGrupDer key and a Der key.
 * Because nullable annotations are disabled, its string fields raise no warnings when they are
 * null.
 */
using System;
using Ubys;

#nullable disable

namespace Ubys
{
    public class BirimCapDer
    {
        public int Id { get; set; }
        public int BirimCapId { get; set; }
        public int AnaDalOgretimPlaniDersId { get; set; }
        /// <summary>
        /// The GrupDers keys are the only nullable keys; when one is null its navigation property
        /// has nothing to point at, while the other two keys on that side are required ints.
        /// </summary>
        public int? AnaDalOgretimPlaniGrupDersId { get; set; }
        public int AnaDalDersId { get; set; }
        public int CapOgretimPlaniDersId { get; set; }
        public int? CapOgretimPlaniGrupDersId { get; set; }
        public int CapDersId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Der AnaDalDers { get; set; }
        public virtual OgretimPlaniDer AnaDalOgretimPlaniDers { get; set; }
        public virtual OgretimPlaniGrupDer AnaDalOgretimPlaniGrupDers { get; set; }
        public virtual BirimCap BirimCap { get; set; }
        public virtual Der CapDers { get; set; }
        public virtual OgretimPlaniDer CapOgretimPlaniDers { get; set; }
        public virtual OgretimPlaniGrupDer CapOgretimPlaniGrupDers { get; set; }
    }
}
