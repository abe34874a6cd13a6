/*
 * Flat model for an assignment row on the student side. It implements IStudentActivity, so it can
 * be handled alongside the other activity types. It carries course and group; the assignment
 * settings for repeats, date window, upload limits, sharing, result display and pass score; the
 * student's enrollment and score; and the details of one file. Apart from StatusEnum and ScoreInt,
 * nothing here is computed. The fields under Calculated are plain settable properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velvidor.Campus.Models;
using Velvidor.Data;
using Velvidor.Models;


namespace Velvidor.Campus.Student.Models
{
    public class AssignmentDetails2 : IStudentActivity
    {
        #region Ders Bölümü

        public int CourseId { get; set; }
        public int? GroupId { get; set; }

        #endregion

        #region Ödev Bölümü

        public int? AssignmentId { get; set; }

        [DisplayName("Ders")]
        public string CourseName { get; set; }
        [DisplayName("Sınıf")]
        public string GroupName { get; set; }
        [DisplayName("Ödev")]
        public string Name { get; set; }
        [DisplayName("Açıklama")]
        public string Description { get; set; }

        [DisplayName("Tekrar")]
        public int Repeat { get; set; }
        [DisplayName("Max. Tekrar")]
        public int? RepeatMax { get; set; }

        [DisplayName("DateLimit")]
        public int? DateLimit { get; set; }

        [DisplayName("Başlangıç")]
        public DateTime? DateStart { get; set; }
        [DisplayName("Bitiş")]
        public DateTime? DateEnd { get; set; }

        [DisplayName("Yükleme Boyutu")]
        public int UploadLimit { get; set; }

        [DisplayName("Yükleme Türü")]
        public int UploadType { get; set; }

        [DisplayName("Paylaşım")]
        public int Shared { get; set; }
        [DisplayName("Paylaşım Adı")]
        public string SharedNames { get; set; }

        [DisplayName("Sonuç Gösterim Türü")]
        public int Result { get; set; }
        [DisplayName("Sonuç Gösterim Tarihi")]
        public DateTime? ResultDate { get; set; }
        [DisplayName("Not Sonuç Durumu")]
        public string NotifyPassed { get; set; }
        /// <summary>
        /// Has the same display name as NotifyPassed, so labels built from this metadata look
        /// identical for the two fields.
        /// </summary>
        [DisplayName("Not Sonuç Durumu")]
        public string NotifyNotPassed { get; set; }
        [DisplayName("Geçme Notu")]
        public int? ScorePass { get; set; }

        [DisplayName("Yayınlanma Durumu")]
        public byte Publish { get; set; }
        [DisplayName("Silinme Durumu")]
        public byte Deleted { get; set; }

        [DisplayName("Dönem")]
        public int TermId { get; set; }

        #endregion

        #region Kayıt Bölümü

        public int UserId { get; set; }

        public int EnrollmentId { get; set; }

        public int CEId { get; set; }

        public int Status { get; set; }
        /// <summary>
        /// Casts the shared Status int to EnrollStatus, while AssignmentDetails reads its Status as
        /// AssignmentEnrollStatus. The same number is therefore read against a different enum in
        /// each model.
        /// </summary>
        public EnrollStatus StatusEnum { get => (EnrollStatus)Status; set => Status = (int)value; }


        [DisplayName("Sonuç")]
        public decimal? Score { get; set; }

        [DisplayName("Sonuç Açıklaması")]
        public string ScoreDesc { get; set; }

        #endregion

        #region Dosya Bölümü

        [DisplayName("Oturum")]
        public int FileId { get; set; }
        [DisplayName("Başlangıç")]
        public DateTime? AttFirst { get; set; }
        [DisplayName("Bitiş")]
        public DateTime? AttLast { get; set; }
        public int TypeId { get; set; }
        [DisplayName("Dosya Adı")]
        public string FileName { get; set; }
        public int FileSize { get; set; }
        public string FileUrl { get; set; }

        #endregion

        public int? SessionId { get; set; }

        public int AttCount { get; set; }

        public List<AssignmentSession> Sessions { get; set; }

        /// <summary>
        /// Truncates the decimal Score, for example 59.9 to 59, which matters if the result is
        /// compared with ScorePass. A null Score stays null.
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

        #region Calculated

        /// <summary>
        /// Avaible and the three message strings hold no logic. They stay false and null until
        /// something outside this class sets them.
        /// </summary>
        public bool Avaible { get; set; }
        public string AvaibleMessage { get; set; }
        public string ConfirmMessage { get; set; }
        public string StatusMessage { get; set; }

        public bool ResultScore { get; set; }

        #endregion
    }
}
