namespace Velvidor.Campus.Student
{
    /// <summary>API address and credentials of a virtual class provider (VClassProvider row), cached per provider.</summary>
    public class VClassServer
    {
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
