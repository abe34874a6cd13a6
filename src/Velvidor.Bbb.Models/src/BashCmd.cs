/*
 * Plain data holder pairing a command text with a type, key and name, all strings.
 */
using System;
using System.Text.Json.Serialization;

namespace Velvidor.Bbb
{
    public class BashCmd
    {
        public string Type { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string CmdText { get; set; }
    }
}
