/*
 * Marks a class as a type catalog entry whose key is a Type. The key goes to the base attribute
 * and is also kept here so it can be read back. Both the constructor and the getter run inside an
 * INFO-level method trace, and the getter records the key as the traced return value.
 */
using System;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Common.Attributes
{
    /// <summary>
    /// Gibt den Typ des TypeCatalog-Schlüssel an
    /// Der Typ des Schlüssels muss als Type refernziert werden
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CustomValidatorTypeCatalogEntryAttribute : TypeCatalogEntryAttribute
    {
        private readonly Type typeCatalogKey;

        public Type TypeCatalogKey
        {
            get
            {
                using (IMethodTrace mt = Tracer.TraceMethod(Level.INFO, Namespace.TraceCategory, this, null))
                {
                    Tracer.SetMethodReturnValue(mt, typeCatalogKey);
                    return typeCatalogKey;
                }
            }
        }

        public CustomValidatorTypeCatalogEntryAttribute(Type typeCatalogKey)
            : base(typeCatalogKey)
        {
            using (Tracer.TraceMethod(Level.INFO, Namespace.TraceCategory, this, typeCatalogKey))
            {
                this.typeCatalogKey = typeCatalogKey;
            }
        }
    }
}
