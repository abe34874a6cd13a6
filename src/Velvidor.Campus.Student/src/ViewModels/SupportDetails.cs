/*
 * Represents a single support ticket with its TicketMessage and TicketAction sequences attached,
 * and each sequence has its own DisplayName label for views.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.ViewModels
{
    public class SupportDetails : SupportItem
    {

        [DisplayName("Mesajlaşma")]
        public IEnumerable<TicketMessage> Messages { get; set; }


        [DisplayName("İşlemler")]
        public IEnumerable<TicketAction> Actions { get; set; }


    }
}
