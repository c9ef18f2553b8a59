/*
 * Checks that the generated protobuf classes expose the expected message names and field numbers,
 * and that the builders assemble a log group whose values read back as they were set.
 */
using System.Linq;
using Aliyun.Api.SLS;
using Aliyun.Api.SLS.Proto;
using Google.ProtocolBuffers.Descriptors;
using Xunit;

namespace Tests
{
    public class LogGroupTests
    {
        private static string Fields(MessageDescriptor message)
        {
            // Renders a descriptor as its name followed by each field's name and number in
            // declared order, for example "Log:Time=1,Contents=2".
            return message.Name + ":" + string.Join(",", message.Fields.Select(f => f.Name + "=" + f.FieldNumber));
        }

        [Fact]
        public void SchemaReachedThroughTheMessagesAndGroupBuiltByTheBuilders()
        {
            Assert.Equal("Log:Time=1,Contents=2", Fields(Log.Descriptor));
            Assert.Equal("Content:Key=1,Value=2", Fields(Log.Types.Content.Descriptor));
            // Single also proves that Content is the only type nested in Log.
            Assert.Same(Log.Types.Content.Descriptor, Log.Descriptor.NestedTypes.Single());
            Assert.Equal("LogGroup:Logs=1,Reserved=2,Topic=3,Source=4", Fields(LogGroup.Descriptor));

            Log log = Log.CreateBuilder().SetTime(42)
                .AddContents(Log.Types.Content.CreateBuilder().SetKey("k1").SetValue("v1").Build())
                .AddContents(Log.Types.Content.CreateBuilder().SetKey("k2").SetValue("v2").Build())
                .Build();
            LogGroup group = LogGroup.CreateBuilder().AddLogs(log).SetTopic("t").SetSource("s").SetReserved("r").Build();
            Assert.Equal("t/s/r", group.Topic + "/" + group.Source + "/" + group.Reserved);
            // Time is unsigned, hence the 42u literal.
            Assert.Equal(42u, group.Logs.Single().Time);
            Assert.Equal("k1=v1,k2=v2", string.Join(",", group.Logs[0].Contents.Select(c => c.Key + "=" + c.Value)));
        }
    }
}
