/*
 * Two flat records for one user's progress in a content item: the enrollment, with attempts, score
 * and play figures, and the sessions that belong to it. The value-type fields, attempt dates
 * included, are not nullable.
 */
using System;
using System.Collections.Generic;



namespace Velvidor.Campus.Sync.Models
{

    public class ContentEnrollmentBak
    {
        public int EnrollmentId { get; set; }

        public int ContentId { get; set; }

        public int UserId { get; set; }

        public DateTime AttFirst { get; set; }

        public DateTime AttLast { get; set; }

        public int AttCount { get; set; }

        public string ScoreData { get; set; }

        public int GroupId { get; set; }

        public byte Status { get; set; }

        public int CourseId { get; set; }

        public int Score { get; set; }

        public int CEId { get; set; }

        public string PlayData { get; set; }

        public int ScorePercent { get; set; }

        public int PlayTime { get; set; }

        public int PlayTotal { get; set; }

        public int PlayLast { get; set; }

        public Guid UniqueKey { get; set; }

        /// <summary>
        /// Left null until assigned, since no constructor creates it, unlike the lists in
        /// EnrollmentBak; check for null before adding.
        /// </summary>
        public virtual List<ContentSessionBak> ContentSession { get; set; }
    }

    /// <summary>
    /// Repeats ContentId, UserId and EnrollmentId from the enrollment record, so a session can be
    /// related to it without holding the parent object.
    /// </summary>
    public class ContentSessionBak
    {
        public int ContentId { get; set; }

        public int UserId { get; set; }

        public int EnrollmentId { get; set; }

        public Guid SessionId { get; set; }

        public string SessionKey { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public int PlayTime { get; set; }

        public int PlayTotal { get; set; }

        public int PlayLast { get; set; }

        public string PlayData { get; set; }
    }

   
}
