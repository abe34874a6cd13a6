/*
 * Adds no members and reuses every StudentActivity field under its own type name.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor.Data;
using Velvidor.Domain.Plan.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class StudentAssignment : StudentActivity
    {
    }
}
