/*
 * Defines the message LogGroup, which holds a list of Log messages and three strings: reserved,
 * topic and source. It is made through a Builder. The strings default to empty, and each setter
 * overwrites the previous value. Build takes a snapshot: the list of logs is copied into a new
 * read-only list, while the Log objects in it are the same references the builder was given.
 */
namespace Aliyun.Api.SLS
{
	using pbd = global::Google.ProtocolBuffers.Descriptors;
	using scg = global::System.Collections.Generic;

	/// <summary>
	/// The message LogGroup of tutorial/LogGroup.proto: its logs with an optional topic, source and reserved
	/// string. Its descriptor holder is the internal class Aliyun.Api.SLS.Proto.LogGroup.
	/// </summary>
	public sealed class LogGroup {
	    public static pbd::MessageDescriptor Descriptor {
	      get { return global::Aliyun.Api.SLS.Proto.LogGroup.internal__static_sls_logs_LogGroup__Descriptor; }
	    }

	    /// <summary>
	    /// Assigned only in Builder.Build; Logs exposes that read-only list.
	    /// </summary>
	    private scg::IList<global::Aliyun.Api.SLS.Proto.Log> logs_;
	    public scg::IList<global::Aliyun.Api.SLS.Proto.Log> Logs {
	      get { return logs_; }
	    }

	    private string reserved_ = "";
	    public string Reserved {
	      get { return reserved_; }
	    }

	    private string topic_ = "";
	    public string Topic {
	      get { return topic_; }
	    }

	    private string source_ = "";
	    public string Source {
	      get { return source_; }
	    }

	    public static Builder CreateBuilder() {
	      return new Builder();
	    }

	    public sealed class Builder {
	      /// <summary>
	      /// Collects logs in AddLogs order, which is also the order Logs returns.
	      /// </summary>
	      private readonly scg::List<global::Aliyun.Api.SLS.Proto.Log> logs_ = new scg::List<global::Aliyun.Api.SLS.Proto.Log>();
	      private string reserved_ = "";
	      private string topic_ = "";
	      private string source_ = "";

	      public Builder AddLogs(global::Aliyun.Api.SLS.Proto.Log value) {
	        logs_.Add(value);
	        return this;
	      }

	      public Builder SetReserved(string value) {
	        reserved_ = value;
	        return this;
	      }

	      public Builder SetTopic(string value) {
	        topic_ = value;
	        return this;
	      }

	      public Builder SetSource(string value) {
	        source_ = value;
	        return this;
	      }

	      /// <summary>
	      /// Logs added to the builder after this call go only to the builder, not to the group
	      /// already returned.
	      /// </summary>
	      public LogGroup Build() {
	        return new LogGroup { logs_ = new scg::List<global::Aliyun.Api.SLS.Proto.Log>(logs_).AsReadOnly(), reserved_ = reserved_, topic_ = topic_, source_ = source_ };
	      }
	    }
	  }
}
