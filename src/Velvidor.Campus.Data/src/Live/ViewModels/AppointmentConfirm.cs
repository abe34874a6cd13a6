/*
 * Form model for confirming an appointment-type virtual class session. It carries the selected
 * provider, start date and duration and a required response text, with display labels and
 * validation messages for the form. Container, group, week, status and creator fields come along
 * for display. TimeStatus places the session relative to the current clock.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Campus;
using Velvidor.Models;

namespace Velvidor.Live.ViewModels
{
    public class AppointmentConfirm : VClassBase
    {
        public override string Mode => "Details";
        public AppointmentConfirm() { }
        public int? ContainerId { get; set; }
        [Display(Name = "Ünite")]
        public string ContainerName { get; set; }
        [Display(Name = "Yayınla")]
        public bool Publish { get; set; }
        public int? GroupId { get; set; }
        [Display(Name = "Grup")]
        public string GroupName { get; set; }
        [Display(Name = "Sağlayıcı")]
        public string ProviderName { get; set; }
        public string ProviderKey { get; set; }
        [Display(Name = "Hafta")]
        public int? WeekStart { get; set; }
        [Display(Name = "Durum")]
        public int Status { get; set; }
        /// <summary>
        /// Returns Current when the start has passed and the start plus Duration minutes is now or
        /// later, Past when the start has passed and that end is earlier, and Future otherwise.
        /// Example: start 10:00 with Duration 45 gives Current at 10:30 and Past at 11:00. A null
        /// StartDate fails both comparisons and gives Future. Duration must have a value whenever
        /// StartDate is in the past.
        /// </summary>
        public VTimeStatus TimeStatus
        {
            get
            {
                if (StartDate < DateTime.Now && StartDate.Value.AddMinutes(this.Duration.Value) >= DateTime.Now)
                {
                    return VTimeStatus.Current;
                }
                else if (StartDate < DateTime.Now)
                {
                    return VTimeStatus.Past;
                }
                else
                {
                    return VTimeStatus.Future;
                }
            }
        }
        /// <summary>
        /// Formats through the ToFDate extension on the nullable start date.
        /// </summary>
        public string StartDateFormat => StartDate.ToFDate();
        public int LiveCount { get; set; }

        public int CUId { get; set; }
        public string CUName { get; set; }
        public DateTime CDate { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Sağlayıcı seçin")]
        public int? ProviderId { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Tarih seçin")]
        public DateTime? StartDate { get; set; }
        [Display(Name = "Süre")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Süre girin")]
        public int? Duration { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Gerekçe yazın")]
        public string ReqResponse { get; set; }
        public int? ReqType { get; set; }
        public SelectList ProviderList { get; set; }
        public string ReqMessage { get; set; }
    }
}
