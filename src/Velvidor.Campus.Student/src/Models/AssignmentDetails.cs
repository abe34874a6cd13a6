/*
 * Holds one assignment as an enrolled student sees it: course and group, assignment settings,
 * attempt counts, result, and the student's sessions, files and messages. Allow decides whether
 * another upload is permitted. It checks the repeat mode first and the date window second, and
 * writes the reason into the ref message. DateAllow checks only whether the start date has been
 * reached. Allow sets RepeatMax to 1 when it is null or zero, so any later read of RepeatMax sees
 * that value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velvidor.Data;
using Velvidor.Models;

namespace Velvidor.Campus.Student.Models
{
    public class AssignmentDetails
    {
        public int CEId { get; set; }
        
        public int AssignmentId { get; set; }

        public int EnrollmentId { get; set; }
        
        public int? SessionId { get; set; }

        #region Ders Bölümü

        public int CourseId { get; set; }
        [DisplayName("Ders")]
        public string CourseName { get; set; }
        public int? GroupId { get; set; }
        [DisplayName("Grup")]
        public string GroupName { get; set; }

        #endregion

        #region Ödev Bölümü

        [DisplayName("Ödev")]
        public string Name { get; set; }
        [DisplayName("Açıklama")]
        public string Description { get; set; }

        public int? DateLimit { get; set; }
        [DisplayName("Başlangıç")]
        public DateTime? DateStart { get; set; }
        [DisplayName("Bitiş")]
        public DateTime? DateEnd { get; set; }

        public int UploadType { get; set; }
        [DisplayName("Yükleme Türü")]
        public string UploadTypeName { get; set; }
        [DisplayName("Dosya Boyutu")]
        public int UploadSize { get; set; }

        public int Repeat { get; set; }
        [DisplayName("Tekrar")]
        public string RepeatName { get; set; }
        [DisplayName("Yükleme Limiti")]
        public int? RepeatMax { get; set; }

        #region Okunan Bölümü

        public int AttCount { get; set; }

        public DateTime? AttFirst { get; set; }

        public DateTime? AttLast { get; set; }

        #endregion

        public int Result { get; set; }
        [DisplayName("Sonuç Gösterim Tarihi")]
        public DateTime? ResultDate { get; set; }

        #endregion

        #region Kayıt Bölümü

        public int Status { get; set; }
        [DisplayName("Sonuç")]
        public AssignmentEnrollStatus StatusEnum { get => (AssignmentEnrollStatus)Status; set => Status = (int)value; }

        [DisplayName("Not")]
        public decimal? Score { get; set; }


        /// <summary>
        /// Truncates toward zero, so a Score of 84.7 shows as 84. It stays null when Score is null.
        /// </summary>
        [DisplayName("Sonuç")]
        public int? ScoreInt
        {
            get
            {
                if (Score.HasValue)
                {
                    return (int)Score.Value;
                }
                return null;
            }
        }
        [DisplayName("Açıklama")]
        public string ScoreDesc { get; set; }
        [DisplayName("Geçme Notu")]
        public int? ScorePass { get; set; }
        #endregion

        public List<AssignmentSessionItem> Sessions { get; set; }

        public List<AssignmentFile2> Files { get; set; }
        public List<AssignmentMessage> Messages { get; set; }

        #region Yok Check Methods

        public bool Allow(ref string message)
        {
            bool allow = true;
            // hasLimit is captured before RepeatMax is defaulted, so mode 3 enforces a cap only
            // when one was actually set.
            bool hasLimit = RepeatMax.HasValue && RepeatMax != 0;

            // With no cap set, RepeatMax becomes 1 for the count message and the mode 2 check. For
            // example, in mode 2 with a null RepeatMax and AttCount 1, the check 1 >= 1 blocks the
            // upload and the message shows "(1/1)".
            if (!RepeatMax.HasValue || RepeatMax == 0)
            {
                RepeatMax = 1;
            }

            // Mode 1 allows a single upload: any AttCount above zero blocks, whatever RepeatMax
            // holds.
            if (Repeat == 1) //Tek Yükleme
            {
                if (AttCount > 0)
                {
                    allow = false;
                    message = "Yükleme hakkınız kalmadı : (" + AttCount.ToString() + "/" + RepeatMax.ToString() + ")";
                }
            }
            else if (Repeat == 2) //Max Tekrar
            {
                // Mode 2 blocks as soon as Status equals Success, before the count is checked,
                // even if uploads remain.
                if (Status == (int)AssignmentEnrollStatus.Success)
                {
                    allow = false;
                    message = "Ödevi başarıyla tamamlandınız !";
                }
                else if (AttCount >= RepeatMax.Value)
                {
                    allow = false;
                    message = "Yükleme hakkınız kalmadı : (" + AttCount.ToString() + "/" + RepeatMax.ToString() + ")";
                }
            }
            else if (Repeat == 3) //Sınırsız Tekrar
            {
                // With RepeatMax 5 and AttCount 5, the upload is blocked. With a null RepeatMax,
                // hasLimit is false and the count never blocks.
                if (hasLimit && AttCount >= RepeatMax)
                {
                    allow = false;
                    message = "Yükleme hakkınız kalmadı : (" + AttCount.ToString() + "/" + RepeatMax.ToString() + ")";
                }
            }

            // Date checks run after the repeat checks, so a failing date replaces any earlier
            // message. A null DateStart or DateEnd compares false and does not block.
            if (DateLimit == 2)
            {
                if (DateStart > DateTime.Now)
                {
                    allow = false;
                    message = "Yükleme tarihi gelmedi !";
                }
                if (DateEnd < DateTime.Now)
                {
                    allow = false;
                    message = "Yükleme tarihi geçti !";
                }
            }

            return allow;
        }

        /// <summary>
        /// Tests only the start date under DateLimit 2. A past DateEnd still returns true, so this
        /// reports whether the assignment has opened, not whether uploads are still open.
        /// </summary>
        public bool DateAllow()
        {
            bool allow = true;

            if (DateLimit == 2)
            {
                if (DateStart > DateTime.Now)
                {
                    allow = false;
                }
            }

            return allow;
        }

        #endregion
    }
}
