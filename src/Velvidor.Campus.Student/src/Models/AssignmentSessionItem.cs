/*
 * One upload session of an assignment, of the kind listed in AssignmentDetails.Sessions. It
 * carries the ids tying it to its assignment and enrollment, the submitted body and optional file
 * with its type, icon and size, and the grading status and score. It also holds the CU and UU id,
 * name and date pairs.
 */
using System;

namespace Velvidor.Campus.Student.Models
{
    public class AssignmentSessionItem
    {
        #region Ödev Bölümü

        public int AssignmentId { get; set; }
        public int EnrollmentId { get; set; }

        #endregion

        #region Dosya Bölümü

        public int SessionId { get; set; }
        public string SessionBody { get; set; }
        public string? SessionFile { get; set; }
        public int FileType { get; set; }
        public int FileTypeIcon { get; set; }
        public int FileSize { get; set; }

        #endregion

        #region Kayıt Bölümü

        public int Status { get; set; }

        /// <summary>
        /// Stored as int? here, whereas AssignmentDetails keeps a decimal? Score for the
        /// enrollment.
        /// </summary>
        public int? Score { get; set; }
        
        public string ScoreDesc { get; set; }

        public int CUId { get; set; }
        
        public string CUName { get; set; }
        
        public DateTime? CDate { get; set; }

        public int UUId { get; set; }
        
        public string UUName { get; set; }
        
        public DateTime? UUDate { get; set; }

        #endregion
    }
}
