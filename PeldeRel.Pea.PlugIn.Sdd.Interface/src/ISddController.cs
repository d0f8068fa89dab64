// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

using PeldeRel.Pea.PlugIn.Sdd.Business;

namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    public interface ISddController
    {
        bool FillSddObject(int domainId, string guid, string nation, int firmNumber, DateTime lastSynchTime, ISddObjectCollection sddObjectCollection);
        void FillRecipientsOfSddObject(int domainId, ISddObjectCollection sddObjectCollection);
    }
}
