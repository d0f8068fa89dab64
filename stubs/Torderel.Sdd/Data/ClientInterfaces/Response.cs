// Stand-in for the Sdd client's response: the answer document (root "Response", one element per object found, named
// after the browsing). HasData tells whether an object was found; Get<T> reads the answer as the contract's data class
// T: each object goes into the list of T whose items bear its name ([XmlArrayItem]) or into the member of that name
// ([XmlElement]), all in T's XML namespace, and XmlSerializer builds T from that.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    public abstract class Response : IResponse
    {
        private static readonly System.Collections.Generic.Dictionary<Type, XmlSerializer> Serializers = new System.Collections.Generic.Dictionary<Type, XmlSerializer>();

        public bool HasData
        {
            get
            {
                using (var reader = this.CreateReader())
                {
                    return XDocument.Load(reader).Root?.HasElements == true;
                }
            }
        }

        public abstract XmlReader CreateReader();

        public T Get<T>()
        {
            XDocument answer;
            using (var reader = this.CreateReader())
            {
                answer = XDocument.Load(reader);
            }

            var root = typeof(T).GetCustomAttribute<XmlRootAttribute>();
            XNamespace ns = root?.Namespace ?? typeof(T).GetCustomAttribute<XmlTypeAttribute>()?.Namespace ?? string.Empty;
            var document = new XElement(ns + (string.IsNullOrEmpty(root?.ElementName) ? typeof(T).Name : root.ElementName));
            foreach (var item in answer.Root.Elements())
            {
                var name = item.Name.LocalName;
                var list = typeof(T).GetProperties().FirstOrDefault(p => p.GetCustomAttributes<XmlArrayItemAttribute>().Any(a => a.ElementName == name));
                var copy = InNamespace(item, ns);
                if (list == null)
                {
                    document.Add(copy);
                    continue;
                }

                var listName = list.GetCustomAttribute<XmlArrayAttribute>()?.ElementName;
                listName = string.IsNullOrEmpty(listName) ? list.Name : listName;
                var listElement = document.Element(ns + listName);
                if (listElement == null)
                {
                    listElement = new XElement(ns + listName);
                    document.Add(listElement);
                }

                listElement.Add(copy);
            }

            using (var reader = document.CreateReader())
            {
                return (T)Serializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// A serializer built from the class's attributes (one per class): the contract classes name a pre-generated
        /// serializer assembly ([XmlSerializerAssembly]), which their build made and this one does not.
        /// </summary>
        private static XmlSerializer Serializer(Type type)
        {
            lock (Serializers)
            {
                if (!Serializers.TryGetValue(type, out var serializer))
                {
                    serializer = new XmlSerializer(type, new XmlAttributeOverrides());
                    Serializers.Add(type, serializer);
                }

                return serializer;
            }
        }

        public virtual void Dispose()
        {
        }

        private static XElement InNamespace(XElement element, XNamespace ns)
        {
            var name = element.Name.Namespace == XNamespace.None ? ns + element.Name.LocalName : element.Name;
            return new XElement(name, element.Attributes(), element.Nodes().Select(n => n is XElement e ? InNamespace(e, ns) : n));
        }
    }
}
