/*
 * Holds the parameters of a join call. LoadParameters passes each property to Add under the query
 * name BBB expects, and Join carries the reply under its own name.
 */
namespace Velvidor.Bbb.ApiClient
{
    /// <summary>Reply of join; ResponseUri is the signed join link.</summary>
    public class Join : BbbResponse<JoinParameter>
    {
        public Join()
        {
            // Name tags this reply kind.
            Name = "velvidor.bbb.join";
        }
    }

    public class JoinParameter : BbbParameter
    {
        public string meetingID { get; set; }
        public string fullName { get; set; }
        public string userID { get; set; }
        public string password { get; set; }
        public string redirect { get; set; }
        public string clientURL { get; set; }
        public string avatarURL { get; set; }

        /// <summary>
        /// The keys are written as literals, so renaming a property leaves the query name
        /// unchanged.
        /// </summary>
        public override void LoadParameters()
        {
            Add("meetingID", meetingID);
            Add("fullName", fullName);
            Add("userID", userID);
            Add("password", password);
            Add("redirect", redirect);
            Add("clientURL", clientURL);
            Add("avatarURL", avatarURL);
        }
    }
}
