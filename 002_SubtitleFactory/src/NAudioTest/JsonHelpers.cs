/*
 * Extension methods that load a typed object from a JSON text file and save any object as JSON
 * text, both through JavaScriptSerializer.
 */
using System;
using System.IO;
using System.Web.Script.Serialization;

namespace NAudioTest
{
    public static class JsonHelpers
    {
        public static T CreateFromJsonFile<T>(this string fileName) 
        {
            // A null name throws ArgumentNullException before any file access, while a missing
            // file still throws from File.ReadAllText.
            if (fileName == null)
            {
                throw new ArgumentNullException("文件名不能为空");
            }
            // 如果文件在本地，你可以这样读取
            string json = File.ReadAllText(fileName);
            // 这需要一个对System.Web.Extensions集合的引用
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<T>(json);
        }

        public static void WriteToJsonFile(this object instance, string fileName)
        {
            WriteToJsonFile(instance, fileName, false);
        }

        public static void WriteToJsonFile(this object instance, string fileName, bool indented)
        {
            // StreamWriter overwrites any existing file, and disposing it at the end of the using
            // block flushes the written text.
            using (var writer = new StreamWriter(fileName))
            {
                var json = new JavaScriptSerializer().Serialize(instance);
                writer.Write(json);
            }
        }
    }
}
