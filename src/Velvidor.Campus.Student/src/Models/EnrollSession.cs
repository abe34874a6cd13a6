/*
 * Holds the state of one student's exam session. It carries ids linking the session, enrollment,
 * course, group, exam and user, along with display names and the exam's time window and duration.
 * It also keeps progress counters and the question list as AnswerView items. DisplayName
 * attributes supply the labels that MVC display helpers show for these properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Velvidor.Data;
using Velvidor.Domain.Plan.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class EnrollSession
    {
        public string Mode { get; set; }
        public int QuestionsProgress { get; set; }
        public int AnswerLast { get; set; }

        public int? SessionId { get; set; }
        public int? CEId { get; set; }
        public int? EnrollmentId { get; set; }
        public int? CourseId { get; set; }
        public int? GroupId { get; set; }
        public int? ExamId { get; set; }
        public int? UserId { get; set; }

        [DisplayName("Öğrenci")]
        public string User { get; set; }

        public string StudentNo { get; set; }


        [DisplayName("Ders")]
        public string CourseName { get; set; }

        [DisplayName("Sınıf")]
        public string GroupName { get; set; }

        [DisplayName("Sınav")]
        public string ExamName { get; set; }

        [DisplayName("Açıklama")]
        public string Description { get; set; }

        /// <summary>
        /// StartDate must hold a value, while EndDate can stay null. ExamDateStart and ExamDateEnd
        /// form a separate nullable window that reuses the same two labels.
        /// </summary>
        [DisplayName("Başlangıç")]
        public DateTime StartDate { get; set; }

        [DisplayName("Bitiş")]
        public DateTime? EndDate { get; set; }


        [DisplayName("Başlangıç")]
        public DateTime? ExamDateStart { get; set; }

        [DisplayName("Bitiş")]
        public DateTime? ExamDateEnd { get; set; }
        public bool ExamDateEndLimit { get; set; }


        [DisplayName("Süre")]
        public int? Duration { get; set; }


        [DisplayName("Soru")]
        public int QCount { get; set; }

        [DisplayName("Sonuç")]
        public decimal? Score { get; set; }

        [DisplayName("Kalan Süre")]
        public int DurationLeft { get; set; }


        public int Status { get; set; }

        public ExamEnrollment Enrollment { get; set; }

        /// <summary>
        /// Answers reuses AnswerView, so each question's Current and Progress flags and its choice
        /// list travel with the session.
        /// </summary>
        public List<AnswerView> Answers { get; set; }
        /// <summary>
        /// SEndDate is not nullable, unlike EndDate, so it is DateTime.MinValue when it is never
        /// assigned.
        /// </summary>
        [DisplayName("Son")]
        public DateTime SEndDate { get; set; }
        public bool Secured { get; set; }
    }

}
