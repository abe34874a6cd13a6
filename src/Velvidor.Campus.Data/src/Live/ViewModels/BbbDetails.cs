/*
 * Adds a recording list to the join model. The constructor creates the list empty, so views can
 * iterate it without a null check.
 */
using System.Collections.Generic;
using Velvidor.Models;

namespace Velvidor.Live.ViewModels
{
    public class BbbDetails : VClassJoin
    {
        public BbbDetails()
        {
            Records = new List<VCRecord>();
        }
        public List<VCRecord> Records { get; set; }
    }
}
