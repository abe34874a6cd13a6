/*
 * Adds a list of recordings to the join model. The constructor creates the list empty, so it is
 * never null by default.
 */
using System.Collections.Generic;
using Velvidor.Models;

namespace Velvidor.Live.ViewModels
{
    public class BbbReplay : VClassJoin
    {
        public BbbReplay()
        {
            Records = new List<VCRecord>();
        }
        public List<VCRecord> Records { get; set; }
    }
}
