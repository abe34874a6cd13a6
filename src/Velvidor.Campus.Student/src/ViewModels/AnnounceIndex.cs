/*
 * View model for an announcement list: a search term displayed as "Ara", the AnnounceView items to
 * show, and a separate total count.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Services.Announces;

namespace Velvidor.Campus.Student.ViewModels
{
    public class AnnounceIndex
    {
        /// <summary>
        /// Items starts as an empty list so a view can enumerate it before any results are
        /// assigned.
        /// </summary>
        public AnnounceIndex()
        {
            Items = new List<AnnounceView>();
        }

        [Display(Name = "Ara")]
        public string Search { get; set; }
        public IEnumerable<AnnounceView> Items { get; set; }
        public int Total { get; set; }
    }
}
