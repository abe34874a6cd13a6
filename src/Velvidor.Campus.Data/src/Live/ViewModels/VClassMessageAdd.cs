/*
 * Posted form for adding a message to a virtual class. Only Body is required; the ids are not
 * validated.
 */
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Live.ViewModels
{
    public class VClassMessageAdd
    {
        public int VClassId { get; set; }
        public int EnrollmentId { get; set; }
        [Required]
        public string Body { get; set; }
    }
}
