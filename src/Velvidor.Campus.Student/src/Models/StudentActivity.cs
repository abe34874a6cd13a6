/*
 * Extends StudentBase with an activity id, a start and end date and a result date. All of these
 * are nullable, so a missing date stays null. StudentExam and StudentAssignment build on this
 * class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Velvidor.Data;
using Velvidor.Domain.Plan.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class StudentActivity : StudentBase, IStudentActivity
    {
        public int? ActivityId { get; set; }
             
        public DateTime? DateStart { get; set; }

        public DateTime? DateEnd { get; set; }
        public DateTime? ResultDate { get; set; }
    }
}
