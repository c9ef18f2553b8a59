/*
 * Builds protocol buffer reflection metadata for the Log, Log.Content and LogGroup messages. The
 * static constructor decodes an embedded base64 file descriptor and builds it against the C#
 * options descriptor. A callback then stores the root, picks each message descriptor by position
 * and pairs it with a field accessor table built from property names. These internal static fields
 * are null until that callback has run.
 */
namespace Aliyun.Api.SLS.Proto
{
	using pb = global::Google.ProtocolBuffers;
	using pbd = global::Google.ProtocolBuffers.Descriptors;

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal static class LogGroup {
	    #region Static variables
	    /// <summary>
	    /// Like the other static fields in this region, this is assigned only inside the assigner
	    /// callback in the static constructor.
	    /// </summary>
	    internal static pbd::MessageDescriptor internal__static_sls_logs_Log__Descriptor;
	    internal static pb::FieldAccess.FieldAccessorTable<global::Aliyun.Api.SLS.Proto.Log, global::Aliyun.Api.SLS.Proto.Log.Builder> internal__static_sls_logs_Log__FieldAccessorTable;
	    internal static pbd::MessageDescriptor internal__static_sls_logs_Log_Content__Descriptor;
	    internal static pb::FieldAccess.FieldAccessorTable<global::Aliyun.Api.SLS.Proto.Log.Types.Content, global::Aliyun.Api.SLS.Proto.Log.Types.Content.Builder> internal__static_sls_logs_Log_Content__FieldAccessorTable;
	    internal static pbd::MessageDescriptor internal__static_sls_logs_LogGroup__Descriptor;
	    internal static pb::FieldAccess.FieldAccessorTable<global::Aliyun.Api.SLS.LogGroup, global::Aliyun.Api.SLS.LogGroup.Builder> internal__static_sls_logs_LogGroup__FieldAccessorTable;
	    #endregion
	    #region Descriptor
	    public static pbd::FileDescriptor Descriptor {
	      get { return descriptor; }
	    }
	    private static pbd::FileDescriptor descriptor;
	    
	    /// <summary>
	    /// The runtime runs this once, before the first access to any static member, so any read of
	    /// Descriptor already sees the built file.
	    /// </summary>
	    static LogGroup() {
	      byte[] descriptorData = global::System.Convert.FromBase64String(
	          string.Concat(
	            "Chd0dXRvcmlhbC9Mb2dHcm91cC5wcm90bxIIc2xzX2xvZ3MaJGdvb2dsZS9w",
	            "cm90b2J1Zi9jc2hhcnBfb3B0aW9ucy5wcm90byJjCgNMb2cSDAoEVGltZRgB",
	            "IAIoDRInCghDb250ZW50cxgCIAMoCzIVLnNsc19sb2dzLkxvZy5Db250ZW50",
	            "GiUKB0NvbnRlbnQSCwoDS2V5GAEgAigJEg0KBVZhbHVlGAIgAigJIlgKCExv",
	            "Z0dyb3VwEhsKBExvZ3MYASADKAsyDS5zbHNfbG9ncy5Mb2cSEAoIUmVzZXJ2",
	            "ZWQYAiABKAkSDQoFVG9waWMYAyABKAkSDgoGU291cmNlGAQgASgJQhPCPhAK",
	            "DkFsaXl1bi5BcGkuU0xT"));
	      // The library calls this with the built root. The descriptor field must be set first
	      // because the lines after it read it through the Descriptor property.
	      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
	        descriptor = root;
	        // Position 0 is taken as Log and position 1 as LogGroup, so these indexes must match
	        // the message order in the embedded bytes.
	        internal__static_sls_logs_Log__Descriptor = Descriptor.MessageTypes[0];
	        // The names are listed in field order, and the table binds each descriptor field to
	        // the property of that name on the message and builder types.
	        internal__static_sls_logs_Log__FieldAccessorTable =
	            new pb::FieldAccess.FieldAccessorTable<global::Aliyun.Api.SLS.Proto.Log, global::Aliyun.Api.SLS.Proto.Log.Builder>(internal__static_sls_logs_Log__Descriptor,
	                new string[] { "Time", "Contents", });
	        // Content is a type nested inside Log, so it is found through Log's NestedTypes and
	        // not the file's top-level list.
	        internal__static_sls_logs_Log_Content__Descriptor = internal__static_sls_logs_Log__Descriptor.NestedTypes[0];
	        internal__static_sls_logs_Log_Content__FieldAccessorTable =
	            new pb::FieldAccess.FieldAccessorTable<global::Aliyun.Api.SLS.Proto.Log.Types.Content, global::Aliyun.Api.SLS.Proto.Log.Types.Content.Builder>(internal__static_sls_logs_Log_Content__Descriptor,
	                new string[] { "Key", "Value", });
	        internal__static_sls_logs_LogGroup__Descriptor = Descriptor.MessageTypes[1];
	        // The LogGroup accessor binds to types in Aliyun.Api.SLS, not the Proto namespace used
	        // for Log.
	        internal__static_sls_logs_LogGroup__FieldAccessorTable =
	            new pb::FieldAccess.FieldAccessorTable<global::Aliyun.Api.SLS.LogGroup, global::Aliyun.Api.SLS.LogGroup.Builder>(internal__static_sls_logs_LogGroup__Descriptor,
	                new string[] { "Logs", "Reserved", "Topic", "Source", });
	        // The returned registry lets custom options in the descriptor, such as CSharpOptions
	        // extensions, be parsed.
	        pb::ExtensionRegistry registry = pb::ExtensionRegistry.CreateInstance();
	        RegisterAllExtensions(registry);
	        global::Google.ProtocolBuffers.DescriptorProtos.CSharpOptions.RegisterAllExtensions(registry);
	        return registry;
	      };
	      // The dependency array lists the files this descriptor builds against; here that is only
	      // CSharpOptions.
	      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
	          new pbd::FileDescriptor[] {
	          	global::Google.ProtocolBuffers.DescriptorProtos.CSharpOptions.Descriptor, 
	          }, assigner);
	    }
	    #endregion
	    /// <summary>
	    /// Its body is empty, so the call in the assigner adds nothing to the registry.
	    /// </summary>
	    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
	    }
	  }
	
}
