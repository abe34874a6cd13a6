using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("FileType", Schema = "App")]
    public partial class FileType
    {
        /// <summary>
        /// Starts the navigation collection empty so new instances can add files without a null
        /// check.
        /// </summary>
        public FileType()
        {
            StorageFile = new HashSet<StorageFile>();
        }
        /// <summary>
        /// 
        /// Program sınıflandırmada dosya grubunu belirlemek için kullanılıyor.
        /// 
        /// </summary>
        public int TypeGroup { get; set; }

        /// <summary>
        /// 
        /// Sınıflandırma bilgilerini listeleyebilmek ve daha sonra dosyaya atama yapabilmek için kullanılıyor.
        /// 
        /// </summary>
        [Key]
        public int TypeId { get; set; }

        /// <summary>
        /// 
        /// Sınıflandırma bilgilerid dosya bilgilerini goruntulerken kullanılıyor.
        /// 
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Name { get; set; }
        /// <summary>
        /// 
        /// Web sitesinde gözükmesi için gerekli simge tipi
        /// 
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Icon { get; set; }
        /// <summary>
        /// 
        /// Web sitesinde gözükmesi için gerekli;tooltip olarak a href taginin icerisinde kullanılıyor.
        /// 
        /// </summary>
        [Required]
        [StringLength(100)]
        public string Title { get; set; }
        /// <summary>
        /// Extensions column holds at most 50 characters in total.
        /// </summary>
        [StringLength(50)]
        public string Extensions { get; set; }
        /// <summary>
        /// Nullable in code but Required, so a null value fails validation before save.
        /// </summary>
        [Required]
        public bool? Tracking { get; set; }

        /// <summary>
        /// Embed, progress and attendance settings below carry no length limit or validation.
        /// </summary>
        public string Embed { get; set; }
        public bool Progress { get; set; }
        public string ProgressFormat { get; set; }
        public string AttFormat { get; set; }
        public bool AttTime { get; set; }
        public bool Upload { get; set; }

        /// <summary>
        /// Files reference this type through their Type navigation.
        /// </summary>
        [InverseProperty("Type")]
        public virtual ICollection<StorageFile> StorageFile { get; set; }
    }
}
