/*
 * List page model for appointments built on the shared activity index. It sets the page title and
 * holds a status filter with its options. It uses an empty AppointmentView as DataModel and sorts
 * ascending on column 4 by default.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Velvidor.Campus;
using Velvidor.Live.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Velvidor.Live.ViewModels
{
    public class AppointmentList : VActivityIndex<Velvidor.Live.Models.AppointmentView>
    {
        public override string BatchTitle { get => "Randevu Listesi"; }
        public int? Status { get; set; }
        public SelectList StatusList { get; set; }
        public AppointmentList()
        {
            base.DataModel = new AppointmentView();
            this.Order = new DTOrder[]
            {
                new DTOrder { Column = 4, Dir= DTOrderDir.ASC }
            };
        }

    }
}
