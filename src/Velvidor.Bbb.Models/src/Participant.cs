using System;

namespace Velvidor.Bbb.Models
{
    /// <summary>One person in a recorded meeting, with their time in it in seconds.</summary>
    public class Participant
    {
        public string Name { get; set; }
        public string UserId { get; set; }
        public string ExternalId { get; set; }
        public string Role { get; set; }
        public string Key { get; set; }
        public DateTime? Join { get; set; }
        public DateTime? Leave { get; set; }
        public int Duration { get; set; }
    }
}
