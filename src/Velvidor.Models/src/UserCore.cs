/*
 * User summary with two labels computed from the name parts.
 */
namespace Velvidor
{
    public class UserCore
    {
        public int UserId { get; set; }
        public int CompanyId { get; set; }
        public string Role { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string UserName { get; set; }

        public string User
        {
            get
            {
                // String concatenation treats null as empty, so a null Name gives " Surname".
                return Name + " " + Surname;
            }
        }

        public string FullName
        {
            get
            {
                // Name "Jo", Surname "Lee" and UserName "jlee" give "Jo Lee  (jlee)", with two
                // spaces before the parenthesis.
                return Name + " " + Surname + "  (" + UserName + ")";
            }
        }
    }
}
