/*
 * Form model for confirming an audit of a virtual class session. It has the same fields, labels
 * and validation as the appointment confirmation model: provider, start date and duration, a
 * required response, and display-only container, group, week and status data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Campus;
using Velvidor.Models;

namespace Velvidor.Live.ViewModels
{
    public class AuditConfirm : VClassBase
    {
        public override string Mode => "Details";
        public AuditConfirm() { }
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
        /// Classification by clock: when StartDate is earlier than now, the result is Current if
        /// StartDate plus Duration minutes has not yet passed, and Past otherwise. A null StartDate
        /// or a future one gives Future. Example: start 09:00 with Duration 60 gives Current at
        /// 09:59 and Past at 10:01. Duration is dereferenced only in the first branch, so it must
        /// be set for sessions that have started.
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
        /// ToFDate is applied to the nullable start date.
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
