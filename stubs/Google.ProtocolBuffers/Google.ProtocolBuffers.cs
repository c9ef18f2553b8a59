// Stand-in for the protobuf-csharp-port runtime (assembly Google.ProtocolBuffers), which NuGet does not
// serve here. It holds only the members that the generated 001_AliyunApiSLSProto code calls; reading the
// descriptor bytes is handed on to the served Google.Protobuf package.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Reflection;

namespace Google.ProtocolBuffers
{
    public sealed class ExtensionRegistry
    {
        private readonly HashSet<string> extensions = new HashSet<string>();

        private ExtensionRegistry()
        {
        }

        public static ExtensionRegistry CreateInstance()
        {
            return new ExtensionRegistry();
        }

        internal void Add(string extendee, int fieldNumber)
        {
            // The stored pairs are never read in this stub, so registering changes no parsing,
            // unlike the library's registry, which parsers consult to recognise extension fields.
            extensions.Add(extendee + ":" + fieldNumber);
        }
    }
}

namespace Google.ProtocolBuffers.Descriptors
{
    public sealed class FileDescriptor
    {
        public delegate ExtensionRegistry InternalDescriptorAssigner(FileDescriptor descriptor);

        internal FileDescriptor(FileDescriptorProto proto)
        {
            Name = proto.Name;
            MessageTypes = proto.MessageType.Select(m => new MessageDescriptor(m)).ToList().AsReadOnly();
        }

        public string Name { get; private set; }

        public IList<MessageDescriptor> MessageTypes { get; private set; }

        /// <summary>
        /// The dependencies must be the files that the schema imports, in the order of its imports.
        /// </summary>
        public static void InternalBuildGeneratedFileFrom(byte[] descriptorData, FileDescriptor[] dependencies,
            InternalDescriptorAssigner descriptorAssigner)
        {
            FileDescriptorProto proto = FileDescriptorProto.Parser.ParseFrom(descriptorData);
            if (proto.Dependency.Count != dependencies.Length)
            {
                throw new ArgumentException(string.Format("{0} imports {1} files, but {2} dependencies were given.",
                    proto.Name, proto.Dependency.Count, dependencies.Length));
            }
            for (int i = 0; i < dependencies.Length; i++)
            {
                if (dependencies[i] == null || dependencies[i].Name != proto.Dependency[i])
                {
                    throw new ArgumentException(string.Format("{0}: dependency {1} should be {2}.",
                        proto.Name, i, proto.Dependency[i]));
                }
            }
            descriptorAssigner(new FileDescriptor(proto));
        }
    }

    public sealed class MessageDescriptor
    {
        internal MessageDescriptor(DescriptorProto proto)
        {
            Name = proto.Name;
            Fields = proto.Field.Select(f => new FieldDescriptor(f)).ToList().AsReadOnly();
            NestedTypes = proto.NestedType.Select(m => new MessageDescriptor(m)).ToList().AsReadOnly();
        }

        public string Name { get; private set; }

        public IList<FieldDescriptor> Fields { get; private set; }

        public IList<MessageDescriptor> NestedTypes { get; private set; }
    }

    public sealed class FieldDescriptor
    {
        internal FieldDescriptor(FieldDescriptorProto proto)
        {
            Name = proto.Name;
            FieldNumber = proto.Number;
            IsRepeated = proto.Label == FieldDescriptorProto.Types.Label.Repeated;
        }

        public string Name { get; private set; }

        public int FieldNumber { get; private set; }

        public bool IsRepeated { get; private set; }
    }
}

namespace Google.ProtocolBuffers.FieldAccess
{
    using Google.ProtocolBuffers.Descriptors;

    /// <summary>
    /// Binds each field of the descriptor, in order, to the message property of the listed name and to the
    /// builder's SetName (AddName for a repeated field).
    /// </summary>
    public sealed class FieldAccessorTable<TMessage, TBuilder>
    {
        /// <summary>
        /// This stub only checks each name against a property and a Set or Add method and keeps
        /// nothing, while the library's table builds an accessor for each field.
        /// </summary>
        public FieldAccessorTable(MessageDescriptor descriptor, string[] propertyNames)
        {
            if (descriptor.Fields.Count != propertyNames.Length)
            {
                throw new ArgumentException(string.Format("{0} has {1} fields, but {2} names were given.",
                    descriptor.Name, descriptor.Fields.Count, propertyNames.Length));
            }
            for (int i = 0; i < propertyNames.Length; i++)
            {
                string setter = (descriptor.Fields[i].IsRepeated ? "Add" : "Set") + propertyNames[i];
                if (typeof(TMessage).GetProperty(propertyNames[i]) == null || typeof(TBuilder).GetMethod(setter) == null)
                {
                    throw new ArgumentException(string.Format("{0} lacks the property {1} or {2} lacks {3}.",
                        typeof(TMessage).Name, propertyNames[i], typeof(TBuilder).Name, setter));
                }
            }
        }
    }
}

namespace Google.ProtocolBuffers.DescriptorProtos
{
    using Google.ProtocolBuffers.Descriptors;

    public static class CSharpOptions
    {
        /// <summary>
        /// Unlike the library's, this descriptor is built from a name and package only, so it has
        /// no message types.
        /// </summary>
        private static readonly FileDescriptor descriptor = new FileDescriptor(
            new FileDescriptorProto { Name = "google/protobuf/csharp_options.proto", Package = "google.protobuf" });

        /// <summary>
        /// The file descriptor of google/protobuf/csharp_options.proto.
        /// </summary>
        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        /// <summary>
        /// The C# options extend FileOptions and FieldOptions with field 1000.
        /// </summary>
        public static void RegisterAllExtensions(ExtensionRegistry registry)
        {
            registry.Add("google.protobuf.FileOptions", 1000);
            registry.Add("google.protobuf.FieldOptions", 1000);
        }
    }
}
