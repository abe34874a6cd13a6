/*
 * Virtual-class details extended with a list of VCRecord entries, initialized empty so it is never
 * null after construction.
 */
using System.Collections.Generic;
using Velvidor.Campus.Models;
using Velvidor.Models;

namespace Velvidor.Campus.Student.ViewModels
{
    public class BbbDetails:VClassDetails
    {
        public BbbDetails()
        {
            Records = new List<VCRecord>();
        }
        public List<VCRecord> Records { get; set; }
        
    }
}
