/*
 * Plain record of a role's id, name and description.
 */
namespace Velvidor
{
    public class RoleCore
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
    }
}
