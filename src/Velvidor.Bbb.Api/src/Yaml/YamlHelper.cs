/*
 * Deserializes a YAML file into a requested type. Load accepts a Section and does nothing.
 */
using System.IO;
using Velvidor.Bbb;

namespace Velvidor.Yaml
{
    public class YamlHelper
    {
        public static void Load(Section section)
        {
        }

        /// <summary>
        /// Reads the whole file and deserializes it with default settings. File read errors and
        /// YAML errors propagate to the caller.
        /// </summary>
        public static T Get<T>(string path)
        {
            var deserializer = new YamlDotNet.Serialization.DeserializerBuilder()
                .Build();

            T result = deserializer.Deserialize<T>(File.ReadAllText(path));

            return result;
        }


    }
}
