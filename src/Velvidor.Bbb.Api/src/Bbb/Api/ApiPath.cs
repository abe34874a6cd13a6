/*
 * Pairs a lookup name with a file system path.
 */
namespace Velvidor.Bbb.Api
{
    public class ApiPath
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
