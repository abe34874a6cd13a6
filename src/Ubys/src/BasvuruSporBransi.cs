using System;
using System.Collections.Generic;

namespace Ubys
{
    /// <summary>
    /// BasvuruSporBransi:ogrencilere ait spor branş bilgisini tutar. rektörlük servisten günceliyor
    /// </summary>
    public class BasvuruSporBransi
    {
        /// <summary>
        /// Starts the sport CV score list empty, so a branch added from the outside feed can be
        /// saved before any score rows exist.
        /// </summary>
        public BasvuruSporBransi()
        {
            // Score rows for this branch; each BasvuruSporOzGecmisPuan carries this branch's Id in
            // BasvuruSporBransiId, so branch and score rows must point to each other consistently.
            BasvuruSporOzGecmisPuans = new HashSet<BasvuruSporOzGecmisPuan>();
        }

        /// <summary>
        /// BasvuruSporBransi
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruSporBransiTuruId { get; set; }
        /// <summary>
        /// Turu
        /// </summary>
        public string Turu { get; set; }
        /// <summary>
        /// AntrenorlukDurumu
        /// </summary>
        public bool? AntrenorlukDurumu { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruSporBransiDurumTuruId { get; set; }

        /// <summary>
        /// Kaydın eklendiği tarihtir
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int KaydedenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın eklenildiği ip adresidir
        /// </summary>
        public string KaydedenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın güncellendiği tarihtir
        /// </summary>
        public DateTime? GuncellemeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int? GuncelleyenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın güncellendiği ip adresidir
        /// </summary>
        public string GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın silinip silinmediğini belirten ibire bilgisi tutar.
        /// </summary>
        public bool Silindimi { get; set; }

        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruSporBransiDurumTuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruSporBransiTuru { get; set; }
        /// <summary>
        /// BasvuruSporOzGecmisPuan
        /// </summary>
        public virtual ICollection<BasvuruSporOzGecmisPuan> BasvuruSporOzGecmisPuans { get; set; }
    }
}
