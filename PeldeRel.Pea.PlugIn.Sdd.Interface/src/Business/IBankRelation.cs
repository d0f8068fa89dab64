// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;
using System.Collections.Generic;

using PeldeRel.Pea.PlugIn.Sdd.Interface;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface IBankRelation : ICloneable
    {
        string DifferentDepositor { get; set; }
        string BankCodeNumber { get; set; }
        string BankAccountNumber { get; set; }
        string IBAN { get; set; }
        string BIC { get; set; }
        List<EnumUsage> Usages { get; set; }
        bool Equals(IBankRelation other);
    }
}
