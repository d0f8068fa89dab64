// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;
using System.Collections.Generic;

using PeldeRel.Pea.PlugIn.Sdd.Interface;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface ITaxOfficeRelation : ICloneable
    {
        string Number { get; set; }
        string Nation { get; set; }
        string NormalizedTaxNumber { get; set; }
        string TaxNumber { get; set; }
        List<EnumUsage> Usages { get; set; }
        bool Equals(ITaxOfficeRelation other);
    }
}
