/*
 * Prints the field names and numbers of the Log, Log.Content and LogGroup message descriptors. It
 * then assembles a LogGroup through builders: two logs, each with a time and two key-value
 * contents. Finally it writes the group's topic and log count, then each log's time and contents,
 * to the console. MakeLog hides the nested Content builders, and Print only reads descriptors, so
 * neither depends on the other.
 */
using System;
using Aliyun.Api.SLS;
using Aliyun.Api.SLS.Proto;
using Google.ProtocolBuffers.Descriptors;

namespace Example
{
    /// <summary>
    /// Prints the log schema, reached through the message classes, then builds a LogGroup and prints it.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The descriptors are printed before any message is built; each one is read from a static
        /// field of Aliyun.Api.SLS.Proto.LogGroup.
        /// </summary>
        private static void Main()
        {
            Print(Log.Descriptor);
            Print(Log.Types.Content.Descriptor);
            Print(LogGroup.Descriptor);

            // The two times differ by 60, and each log's contents keep the order given to MakeLog.
            LogGroup group = LogGroup.CreateBuilder()
                .SetTopic("subtitles")
                .AddLogs(MakeLog(1700000000, "file", "a.wav", "sentences", "3"))
                .AddLogs(MakeLog(1700000060, "file", "b.wav", "sentences", "5"))
                .Build();
            Console.WriteLine("LogGroup topic={0} logs={1}", group.Topic, group.Logs.Count);
            foreach (Log log in group.Logs)
            {
                Console.WriteLine("  Log time={0}", log.Time);
                foreach (Log.Types.Content content in log.Contents)
                {
                    Console.WriteLine("    {0}={1}", content.Key, content.Value);
                }
            }
        }

        /// <summary>
        /// Writes one line with the message name, then one indented "name = number" line per field,
        /// in the order the descriptor lists them.
        /// </summary>
        private static void Print(MessageDescriptor message)
        {
            Console.WriteLine("message {0}", message.Name);
            foreach (FieldDescriptor field in message.Fields)
            {
                Console.WriteLine("  {0} = {1}", field.Name, field.FieldNumber);
            }
        }

        /// <summary>
        /// Each Content is built, and so fixed, before it is added, and the Log gets exactly these
        /// two contents in argument order.
        /// </summary>
        private static Log MakeLog(uint time, string key1, string value1, string key2, string value2)
        {
            return Log.CreateBuilder()
                .SetTime(time)
                .AddContents(Log.Types.Content.CreateBuilder().SetKey(key1).SetValue(value1).Build())
                .AddContents(Log.Types.Content.CreateBuilder().SetKey(key2).SetValue(value2).Build())
                .Build();
        }
    }
}
