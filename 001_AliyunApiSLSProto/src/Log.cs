/*
 * Defines the message Log as an immutable time plus a list of key-value Content messages. Each is
 * made through its own mutable Builder. Build copies the builder's list into a new read-only list,
 * so later AddContents calls on the same builder leave logs already built unchanged. Content
 * follows the same pattern with a key and a value, both empty strings when never set. Neither
 * class holds its descriptor: both read it from a static field of Aliyun.Api.SLS.Proto.LogGroup.
 */
namespace Aliyun.Api.SLS.Proto
{
	using pbd = global::Google.ProtocolBuffers.Descriptors;
	using scg = global::System.Collections.Generic;

	/// <summary>
	/// The message Log of tutorial/LogGroup.proto: a time and its key-value contents.
	/// </summary>
	public sealed class Log {
	    public static pbd::MessageDescriptor Descriptor {
	      get { return global::Aliyun.Api.SLS.Proto.LogGroup.internal__static_sls_logs_Log__Descriptor; }
	    }

	    private uint time_;
	    public uint Time {
	      get { return time_; }
	    }

	    /// <summary>
	    /// Set only by Builder.Build, to a read-only copy, so callers of Contents can read it but
	    /// not add or remove.
	    /// </summary>
	    private scg::IList<global::Aliyun.Api.SLS.Proto.Log.Types.Content> contents_;
	    public scg::IList<global::Aliyun.Api.SLS.Proto.Log.Types.Content> Contents {
	      get { return contents_; }
	    }

	    public static Builder CreateBuilder() {
	      return new Builder();
	    }

	    public sealed class Builder {
	      private uint time_;
	      private readonly scg::List<global::Aliyun.Api.SLS.Proto.Log.Types.Content> contents_ = new scg::List<global::Aliyun.Api.SLS.Proto.Log.Types.Content>();

	      /// <summary>
	      /// A later call overwrites an earlier one; a Log built without SetTime has time 0.
	      /// </summary>
	      public Builder SetTime(uint value) {
	        time_ = value;
	        return this;
	      }

	      /// <summary>
	      /// Appends in call order; the same key may appear in several contents and all are kept.
	      /// </summary>
	      public Builder AddContents(global::Aliyun.Api.SLS.Proto.Log.Types.Content value) {
	        contents_.Add(value);
	        return this;
	      }

	      /// <summary>
	      /// The copy separates the Log from the builder: building, then adding a third content,
	      /// leaves the first Log with two contents.
	      /// </summary>
	      public Log Build() {
	        return new Log { time_ = time_, contents_ = new scg::List<global::Aliyun.Api.SLS.Proto.Log.Types.Content>(contents_).AsReadOnly() };
	      }
	    }

	    public static class Types {
	      /// <summary>
	      /// The nested message Log.Content: one key and its value.
	      /// </summary>
	      public sealed class Content {
	        public static pbd::MessageDescriptor Descriptor {
	          get { return global::Aliyun.Api.SLS.Proto.LogGroup.internal__static_sls_logs_Log_Content__Descriptor; }
	        }

	        /// <summary>
	        /// Defaults to empty when SetKey is never called, like value_ below.
	        /// </summary>
	        private string key_ = "";
	        public string Key {
	          get { return key_; }
	        }

	        private string value_ = "";
	        public string Value {
	          get { return value_; }
	        }

	        public static Builder CreateBuilder() {
	          return new Builder();
	        }

	        public sealed class Builder {
	          private string key_ = "";
	          private string value_ = "";

	          public Builder SetKey(string value) {
	            key_ = value;
	            return this;
	          }

	          public Builder SetValue(string value) {
	            value_ = value;
	            return this;
	          }

	          /// <summary>
	          /// Each call makes a new Content from the builder's current key and value, so one
	          /// builder can produce several.
	          /// </summary>
	          public Content Build() {
	            return new Content { key_ = key_, value_ = value_ };
	          }
	        }
	      }
	    }
	  }
}
