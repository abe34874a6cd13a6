/*
 * Carries one simulation entry's id, user fields and start time as plain settable properties.
 */
using System;

namespace Velvidor.Services.Simulation
{
    public class Simulate
    {
        public int SimulateId { set; get; }
        public int TUId { set; get; }
        public string TUserName { set; get; }
        public DateTime DateStart { set; get; }

        public Simulate() { }
    }
}
