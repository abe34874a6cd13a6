/*
 * Model for the support landing page: fields for a new ticket, a search text, the category list
 * and the existing tickets.
 */
using System;
using System.Collections.Generic;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;

namespace Velvidor.Campus.Student.ViewModels
{
    public class SupportIndex
    {
        /// <summary>
        /// Items starts as an empty list so views can enumerate it before any tickets are assigned.
        /// Categories gets no default and stays null until it is set.
        /// </summary>
        public SupportIndex()
        {
            Items = new List<SupportItem>();
        }
        public int TitleId { get; set; }
        public DateTime TicketDate { get; set; }
        public string Description { get; set; }
        public int Status { get; set; }

        public string Search { get; set; }
        public IEnumerable<SupportCategory> Categories { get; set; }

        public IEnumerable<SupportItem> Items { get; set; }

    }
}
