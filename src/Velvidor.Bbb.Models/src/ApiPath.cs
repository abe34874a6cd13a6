
/*
 * Holds a pair of strings: a Name and a Path.
 */
namespace Velvidor.Bbb
{
    public class ApiPath
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
