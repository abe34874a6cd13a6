/*
 * Describes one support ticket for listing and display. It holds the sender, the status with its
 * InfoItem, the description, an attachment, the date, the category and message counts. DisplayName
 * attributes give the labels that views show, and ContextText turns ContextId into fixed text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Velvidor.Data;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class SupportItem
    {
        public int TicketId { get; set; }

        [DisplayName("Sorun Tanımı")]
        public string Name { get; set; }

        [DisplayName("Gönderen")]
        public int UserId { get; set; }

        public string UserName { get; set; }

        public int TitleId { get; set; }

        public bool Deleted { get; set; }

        /// <summary>
        /// Status and StatusInfo share the same display label, so a view shows one caption for the
        /// raw code and for its info object.
        /// </summary>
        [DisplayName("Durum")]
        public int Status { get; set; }
        [DisplayName("Durum")]
        public InfoItem StatusInfo { get; set; }

        [DisplayName("Detaylar")]
        public string Description { get; set; }

        [DisplayName("Ek Dosya")]
        public string Screenshot { get; set; }


        [DisplayName("Tarih")]
        public DateTime TicketDate { get; set; }


        [DisplayName("Türü")]
        public int ContextId { get; set; }
        /// <summary>
        /// A ContextId of 1 returns the general-issue text. Every other value, including 0 when
        /// unset, returns the education-issue text, so there is no third case.
        /// </summary>
        public string ContextText
        {
            get
            {
                if (ContextId == 1)
                    return "Genel Sorun";
                return "Eğitim Sorunu";
            }
        }



        [DisplayName("Kategori")]
        public int? CategoryId { get; set; }

        [DisplayName("Kategori")]
        public string CategoryName { get; set; }
        public int MessagesCount { get; set; }
        public int NewMessagesCount { get; set; }
    }
}
