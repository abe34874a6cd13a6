/*
 * A BirimYanDalDer row attaches one Der, its OgretimPlaniDer entry and an optional
 * OgretimPlaniGrupDer entry to a BirimYanDal; unlike BirimCapDer, it describes a single side.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BirimYanDalDer
    {
        public int Id { get; set; }
        public int BirimYanDalId { get; set; }
        public int OgretimPlaniDersId { get; set; }
        /// <summary>
        /// Only the GrupDers key is nullable, so the other three keys hold an int value even when
        /// no group entry applies.
        /// </summary>
        public int? OgretimPlaniGrupDersId { get; set; }
        public int DersId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual BirimYanDal BirimYanDal { get; set; }
        public virtual Der Ders { get; set; }
        public virtual OgretimPlaniDer OgretimPlaniDers { get; set; }
        public virtual OgretimPlaniGrupDer OgretimPlaniGrupDers { get; set; }
    }
}
