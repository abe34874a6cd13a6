/*
 * Records which devices a user has used, one row per user and device pair. Each row keeps first
 * and last use times, a RememberMe flag and the company it belongs to.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserDevice", Schema = "Us")]
    public class UserDevice
    {
        /// <summary>
        /// UserId and DeviceId are both marked Key, so a row is identified by the pair and the same
        /// device appears at most once per user.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public int DeviceId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime LastDate { get; set; }
        /// <summary>
        /// Non-nullable, so each row needs an existing Company as well as its user and device.
        /// </summary>
        public int CompanyId { get; set; }
        public bool RememberMe { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime FirstDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CompanyId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserDevice")]
        public virtual Company Company { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("DeviceId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserDevice")]
        public virtual Device Device { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserDevice")]
        public virtual User User { get; set; }
    }
}
