/*
 * Contract for an export that returns a ConvertResult, with defaults for an output name pattern,
 * width, height and max.
 */
namespace Velvidor
{
    public interface IContentService
    {
        public ConvertResult Export(string input, string path, string format = "page%d.jpg", int w = 640, int h = 480, int max = 100);
    }
}
