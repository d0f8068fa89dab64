// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

using PeldeRel.Pea.PlugIn.Sdd.Business;

namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>
    /// Reads a domain's master data into ISddObjectCollection instances, and reads or writes a
    /// partner's e-mail addresses.
    /// </summary>
    public interface ISddManager
    {
        ISddObjectCollection NewSddObjectCollection();
        void GetRecipients(int domainId, ISddObjectCollection sddObjectCollection);
        ISddObjectCollection GetSddObjectCollection(int domainId);
        ISddObjectCollection GetSddObjectByGuid(int domainId, string guid);
        ISddObjectCollection GetSddObjectByGuid(int domainId, string guid, string nation);
        /// <summary>
        /// Fills the caller's mailInfoCollection instead of returning one, so the caller creates it
        /// first, e.g. with ISddBusinessObjectManager.NewMailInfoCollection.
        /// </summary>
        void GetMailAdresses(ISddObject partner, IMailInfoCollection mailInfoCollection);
        void WriteMailInfoToSdd(ISddObject partner, IMailInfo mailInfo, EnumSddObjectType type);
        /// <summary>
        /// The lastSynchTime overload takes the same DateTime kind of argument that
        /// ISddController.FillSddObject receives.
        /// </summary>
        ISddObjectCollection GetSddObjectCollection(int domainId, DateTime lastSynchTime);
    }
}
