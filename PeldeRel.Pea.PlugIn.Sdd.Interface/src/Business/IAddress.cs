// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;
using System.Collections.Generic;

using PeldeRel.Pea.PlugIn.Sdd.Interface;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    /// <summary>
    /// One address in a recipient's IAddressCollection; ICloneable gives it Clone, and the typed
    /// Equals compares it with another IAddress beside object.Equals.
    /// </summary>
    public interface IAddress : ICloneable
    {
        string AddressAppendix { get; set; }
        /// <summary>
        /// Several EnumAddressType names share one value, so Street and STREET store the same
        /// thing.
        /// </summary>
        EnumAddressType Type { get; set; }
        string Nation { get; set; }
        string City { get; set; }
        string Postcode { get; set; }
        string POBox { get; set; }
        string Street { get; set; }
        string DispatchAppendix { get; set; }
        /// <summary>
        /// Usages is a list, so one address can carry several EnumUsage values, e.g. PRIV and
        /// NEWSLETTER together.
        /// </summary>
        List<EnumUsage> Usages { get; set; }
        string DifferentTitle { get; set; }
        string DifferentDeliveryName { get; set; }
        bool Equals(IAddress other);
    }
}
