/*
 * Plain data holder describing one file by type, key, URL, name, path, template and content
 * strings, with no logic or validation.
 */
using System;

namespace Velvidor.Bbb
{
    public class BbbFile
    {
        public string Type { get; set; }
        public string Key { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Template { get; set; }
        public string Content { get; set; }
    }
}
