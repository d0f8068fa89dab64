/*
 * Declares the service contract for the three-level filing structure, in which an IArpBereich
 * holds IArpOrdner items and each IArpOrdner holds IArpRegister items. It covers lookups,
 * existence checks, add, modify and delete for each level, a counter update, and reassignment of
 * documents between nodes with progress reported through IProgress.
 */
namespace PeldeRel.Configuration.Interface.Business.ARP
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Waiting;

    /// <summary>The configuration tool's service ArpManager, implemented in PeldeRel.Configuration.Data.</summary>
    public interface IArpManager
    {
        List<string> GetZugriffsliste();

        IList<IArpBereich> GetBereichCollection();

        IList<IArpBereich> GetBoBereichCollection();

        /// <summary>
        /// Lookups take the id as a string, while the node Id properties and the Exist…IdMultiple
        /// checks use int.
        /// </summary>
        IArpBereich GetBereich(string id);

        bool ExistBereich(IArpBereich bereich);

        IArpOrdner GetOrdner(string id);

        bool ExistOrdner(IArpOrdner ordner);

        IArpRegister GetRegister(string id);

        bool ExistRegister(IArpRegister register);

        IArpRegister GetEmptyRegister(IArpOrdner ordner);

        bool ExistRegisterIdMultiple(int id);

        bool ExistOrdnerIdMultiple(int id);

        bool ExistBereichIdMultiple(int id);

        bool AddBereich(IArpBereich bereich);

        bool AddOrdner(IArpOrdner ordner);

        bool AddRegister(IArpRegister register);

        bool ModifyBereich(IArpBereich bereich);

        bool ModifyOrdner(IArpOrdner ordner);

        bool ModifyRegister(IArpRegister register);

        bool UpdateArpCounters();

        bool DeleteBereich(IArpBereich bereich);

        bool DeleteOrdner(IArpOrdner ordner);

        bool DeleteRegister(IArpRegister register);

        int CheckDocsBeforeDelete(IArpBereich bereich, IArpOrdner ordner, IArpRegister register);

        /// <summary>
        /// The old position gives all three levels, but the new position gives only a register and
        /// a folder, with no new area.
        /// </summary>
        bool ChangeArpValuesForDocument(IArpBereich oldBereich, IArpOrdner oldOrdner, IArpRegister oldRegister, IArpRegister newRegister, IArpOrdner newOrdner, IProgress progress);

        /// <summary>
        /// Takes a single old name instead of old nodes, together with the target area, folder and
        /// register.
        /// </summary>
        bool ChangeArpValuesForDocument(string oldName, IArpBereich bereich, IArpOrdner ordner, IArpRegister register, IProgress progress);
    }
}
