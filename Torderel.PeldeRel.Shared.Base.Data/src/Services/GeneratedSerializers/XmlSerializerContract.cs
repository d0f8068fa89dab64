/*
 * The pre-generated XML serializers of the suite library: classes marked [XmlSerializerAssembly] (DmsDataMappingMetadata)
 * are read through this contract, as the .NET XmlSerializer looks for it in their own assembly. A type is readable
 * when GeneratedXmlReader has a method "Read_<type name>" for it; the key of each mapping begins with the type's full
 * name.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    public class XmlSerializerContract : XmlSerializerImplementation
    {
        public override XmlSerializationReader Reader
        {
            get { return new GeneratedXmlReader(); }
        }

        public override XmlSerializationWriter Writer
        {
            get { return new GeneratedXmlWriter(); }
        }

        public override Hashtable ReadMethods
        {
            get { return new MethodsByTypeKey("Read_"); }
        }

        public override Hashtable WriteMethods
        {
            get { return new Hashtable(); }
        }

        public override Hashtable TypedSerializers
        {
            get { return new Hashtable(); }
        }

        public override bool CanSerialize(Type type)
        {
            return typeof(GeneratedXmlReader).GetMethod("Read_" + type.Name) != null;
        }

        public override XmlSerializer GetSerializer(Type type)
        {
            return CanSerialize(type) ? new XmlSerializer(type, new XmlAttributeOverrides()) : null;
        }

        /// <summary>Mapping key ("Full.Type.Name:root:namespace") to the reader method of that type.</summary>
        private sealed class MethodsByTypeKey : Hashtable
        {
            private readonly string _prefix;

            public MethodsByTypeKey(string prefix)
            {
                _prefix = prefix;
            }

            public override object this[object key]
            {
                get
                {
                    string text = key as string;
                    if (text == null)
                    {
                        return null;
                    }

                    int separator = text.IndexOf(':');
                    string fullName = separator < 0 ? text : text.Substring(0, separator);
                    string methodName = _prefix + fullName.Substring(fullName.LastIndexOf('.') + 1);
                    return typeof(GeneratedXmlReader).GetMethod(methodName) != null ? methodName : null;
                }

                set
                {
                    base[key] = value;
                }
            }
        }
    }
}
