// Stand-in for the framework's service-bus business object: the base of every object an operation carries. As the
// framework's service bus does, it lets a data contract carry any business object of the loaded assemblies where the
// contract names only the base (an operation's repository content): those are its known types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Torderel.Framework.ServiceBus
{
    [Serializable]
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/V01")]
    [KnownType(nameof(KnownTypes))]
    public class BusinessObject
    {
        private static IEnumerable<Type> KnownTypes()
        {
            var knownTypes = new List<Type>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (TypeLoadException)
                {
                    continue;
                }

                foreach (var type in types)
                {
                    try
                    {
                        // The data contract attribute is read first: it needs no more of the type than its metadata.
                        if (type.IsDefined(typeof(DataContractAttribute), false) && type != typeof(BusinessObject)
                            && typeof(BusinessObject).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters)
                        {
                            knownTypes.Add(type);
                        }
                    }
                    catch (TypeLoadException)
                    {
                        // A type this runtime cannot load (one over WPF under Mono) carries no business object.
                    }
                }
            }

            return knownTypes;
        }
    }
}
