/*
 * List page model for virtual class audits built on the shared activity index. It adds status and
 * week filters with their option lists and a Batched flag. It uses an empty AuditView as
 * DataModel, sorts ascending on column 4 by default, and sets the batch title.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Campus;
using Velvidor.Live.Models;

namespace Velvidor.Live.ViewModels
{
    public class AuditIndex : VActivityIndex<AuditView>
    {
        public bool Batched { get; set; }
        public int? Status { get; set; }
        public int? WeekStart { get; set; }
        public SelectList StatusList { get; set; }
        public SelectList WeekList { get; set; }
        public AuditIndex()
        {
            base.DataModel= new AuditView();
            this.Order = new DTOrder[]
            {
                new DTOrder { Column = 4, Dir= DTOrderDir.ASC }
            };
        }
        public override string BatchTitle => "Sanal Sınıf Denetimleri";
    }
}
