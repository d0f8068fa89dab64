/*
 * Reads and maintains the three-level filing tree of Bereich, Ordner and Register entries stored
 * in the N_ARP_* tables, and keeps the documents filed under that tree in step when an entry is
 * renamed, moved or removed. Every method creates its own typed DataSet and table adapters, binds
 * them to the one shared DocumentsConnection and closes that connection when finished, so no
 * database state survives between calls. GetBereichCollection builds the in-memory tree, and the
 * Get and Exist lookups all reload it through that method, so every answer reflects the database
 * at the time of the call. New IDs come from GetMaxId combined with a counter held by the injected
 * access controller. The Modify methods pass old and new values to N_BETREFF_EXT, and the
 * ChangeArpValuesForDocument overloads find documents through I_ARCHIV and hand them one by one to
 * the access controller.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using PeldeRel.Configuration.Data.Business.ARP;
using PeldeRel.Configuration.Data.Database;
using PeldeRel.Configuration.Interface.Business.ARP;
using PeldeRel.Configuration.Interface.Services;
using PeldeRel.Configuration.Interface.Waiting;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using DataSetDmsTableAdapters = PeldeRel.Configuration.Data.Database.DataSetDmsTableAdapters;
using DataSetBoDmsTableAdapters = PeldeRel.Configuration.Data.Database.DataSetBoDmsTableAdapters;
using PeldeRel.Configuration.Interface.OpCodes;

namespace PeldeRel.Configuration.Data.Services
{
    /// <summary>
    /// ARP Info Like Registers
    /// </summary>
    [Service(typeof(IArpManager))]
    public sealed class ArpManager : IArpManager, System.IDisposable
    {
        /// <summary>
        /// Holds the tree from the most recent lookup; every method that reads it assigns a fresh
        /// GetBereichCollection result first, so it never carries data from one public call into
        /// the next.
        /// </summary>
        private IList<IArpBereich> cachedBereichCollection;

        /// <summary>
        /// Supplies DocumentsConnection, whose Connection object every adapter in this class is
        /// bound to and closes again after use.
        /// </summary>
        private IConnectionController ConnectionController { get; set; }
        /// <summary>
        /// Source of the ID counters (GetUxId and SetUxId), of the user name written on every
        /// insert and update, and of the per-document change that the ChangeArpValuesForDocument
        /// overloads call.
        /// </summary>
        private ISaperionAccessController SaperionAccessController { get; set; }

        [InjectionConstructor]
        public ArpManager([ServiceDependency] IConnectionController connectionController, [ServiceDependency] ISaperionAccessController saperionAccessController)
        {
            // Both dependencies are stored exactly as passed; nothing is checked or opened here,
            // so the first database access happens in the first method that is called.
            ConnectionController = connectionController;
            SaperionAccessController = saperionAccessController;
        }

        #region IArpManager Members
        /// <summary>
        /// Gibt alle vorhandenen Rechtvergabe-Maskencodes zurück
        /// </summary>
        /// <returns>Eine Liste von Zugriffscodes</returns>
        public List<string> GetZugriffsliste()
        {
            // Like every method here, the work runs inside a Debug-level DmsRecorder scope named
            // after the method, and that scope is disposed when the method returns.
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetZugriffsliste", "PeldeRel.Configuration", this))
            {
                // The result always starts with string.Empty, followed by the names from XSACL;
                // with an empty table the caller gets a list holding just that one blank entry.
                List<string> returnCollection = new List<string> { string.Empty };
                using (DataSetDms dataset = new DataSetDms())
                {
                    DataSetDms.XSACLDataTable tableXSACL = dataset.XSACL;

                    using (DataSetDmsTableAdapters.XSACLTableAdapter adapterXSACL = new DataSetDmsTableAdapters.XSACLTableAdapter())
                    {
                        // The adapter uses the shared documents connection rather than a
                        // connection of its own, so the explicit Close below applies to that
                        // shared object.
                        adapterXSACL.Connection = ConnectionController.DocumentsConnection.Connection;
                        adapterXSACL.Fill(tableXSACL);
                        // Closed straight after the load, because the rows are already copied into
                        // the DataTable and nothing further needs the database.
                        adapterXSACL.Connection.Close();
                    }

                    // Names are appended in the order the Fill returned them, with no sorting and
                    // no removal of duplicates.
                    foreach (DataSetDms.XSACLRow row in tableXSACL.Rows)
                    {
                        returnCollection.Add(row.ACLNAME);
                    }
                }

                return returnCollection;
            }
        }

        /// <summary>
        /// Gibt alle ARP Bereiche mit allen Unternotes zurück
        /// </summary>
        /// <returns>Eine Liste von ArpBereich-Objekten</returns>
        public IList<IArpBereich> GetBereichCollection()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetBereichCollection", "PeldeRel.Configuration", this))
            {
                // Stays empty unless all three Fill calls below succeed, because the tree is
                // assembled only after every table has been loaded.
                List<IArpBereich> returnCollection = new List<IArpBereich>();

                try
                {

                    // The three adapters are disposed in reverse order by the stacked using
                    // blocks; the DataSet inside them is disposed before any of the adapters.
                    using (DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter daOrdner = new DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter())
                    using (DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter daRegister = new DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter())
                    using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter daBereich = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                    {
                        using (DataSetDms dataset = new DataSetDms())
                        {
                            DataSetDms.N_ARP_BEREICHDataTable tableBereich = dataset.N_ARP_BEREICH;
                            DataSetDms.N_ARP_ORDNERDataTable tableOrdner = dataset.N_ARP_ORDNER;
                            DataSetDms.N_ARP_REGISTERDataTable tableRegister = dataset.N_ARP_REGISTER;
                            dataset.EnforceConstraints = false;

                            //ARP_BEREICH
                            daBereich.Connection = ConnectionController.DocumentsConnection.Connection;
                            // All three adapters point at the same connection object, so the three
                            // Close calls further down all act on that one connection.
                            daOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                            daRegister.Connection = ConnectionController.DocumentsConnection.Connection;

                            // All three tables are loaded completely before the join, and the
                            // parent/child matching is then done in memory with LINQ instead of
                            // through per-parent queries.
                            daBereich.Fill(tableBereich);
                            daOrdner.Fill(tableOrdner);
                            daRegister.Fill(tableRegister);

                            // Bereiche come out in the order of the table fill; only the Ordner
                            // and Register levels below are sorted by ID.
                            foreach (DataSetDms.N_ARP_BEREICHRow rowBereich in tableBereich.Rows)
                            {
                                // Rows with SYSINDEXSTATE 65002 or above are left out, and so is
                                // everything beneath them, because their Ordner are only looked up
                                // inside this branch.
                                if (rowBereich.SYSINDEXSTATE < 65002)
                                {
                                    // Id and FubId both receive ARP_BEREICH_ID, and Name and
                                    // NameDms both receive ARP_BEREICH_BEZ_DMS, so the two
                                    // properties of each pair start out equal for every loaded
                                    // Bereich.
                                    IArpBereich newBereich = new ArpBereich
                                    {
                                        Zugriffsliste = rowBereich.ARP_BEREICH_ACL,
                                        FubId = rowBereich.ARP_BEREICH_ID,
                                        Id = rowBereich.ARP_BEREICH_ID,
                                        Name = rowBereich.ARP_BEREICH_BEZ_DMS,
                                        NameDms = rowBereich.ARP_BEREICH_BEZ_DMS,
                                        Ordner = new List<IArpOrdner>(),
                                        SysrowId = rowBereich.SYSROWID,
                                    };
                                    // Copied into a local variable that the Where lambda below
                                    // captures, so the lambda compares against this row's ID.
                                    int effektiveBereichsId = rowBereich.ARP_BEREICH_ID;

                                    //ARP_ORDNER
                                    foreach (DataSetDms.N_ARP_ORDNERRow rowOrdner in tableOrdner.Where(r => r.ARP_BEREICH_LINK == effektiveBereichsId).OrderBy(r => r.ARP_ORDNER_ID))
                                    {
                                        // Same threshold as for Bereiche: an Ordner with
                                        // SYSINDEXSTATE at 65002 or above is skipped, and its
                                        // Registers are never read.
                                        if (rowOrdner.SYSINDEXSTATE < 65002)
                                        {
                                            // Constructed with newBereich, so each Ordner refers
                                            // back to its parent; ExistOrdner and the move logic
                                            // read the Bereich through that reference.
                                            IArpOrdner newOrdner = new ArpOrdner(newBereich)
                                            {
                                                Id = rowOrdner.ARP_ORDNER_ID,
                                                Name = rowOrdner.ARP_ORDNER_BEZ,
                                                Zugriffsliste = rowOrdner.ARP_ORDNER_ACL,
                                                Register = new List<IArpRegister>(),
                                                SysrowId = rowOrdner.SYSROWID,
                                            };

                                            // The Ordner is attached before its Registers are
                                            // collected, which works because the Register list it
                                            // fills is the same list object held by the Ordner.
                                            newBereich.Ordner.Add(newOrdner);

                                            //ARP_REGISTER
                                            foreach (DataSetDms.N_ARP_REGISTERRow rowRegister in tableRegister.Where(r => r.ARP_ORDNER_LINK == newOrdner.Id).OrderBy(r => r.ARP_REGISTER_ID))
                                            {
                                                // Registers are matched only by ARP_ORDNER_LINK
                                                // against the Ordner ID and are then filtered by the
                                                // same SYSINDEXSTATE threshold; for example, an
                                                // Ordner with ID 7 receives every visible Register
                                                // whose link is 7, in ascending ARP_REGISTER_ID
                                                // order.
                                                if (rowRegister.SYSINDEXSTATE < 65002)
                                                {
                                                    // The Register keeps a reference to its Ordner,
                                                    // which in turn references its Bereich, so
                                                    // register.Ordner.Bereich.Id is available to
                                                    // ExistRegister and to the move code.
                                                    IArpRegister newRegister = new ArpRegister(newOrdner)
                                                    {
                                                        Id = rowRegister.ARP_REGISTER_ID,
                                                        Name = rowRegister.ARP_REGISTER_BEZ,
                                                        Zugriffsliste = rowRegister.ARP_REGISTER_ACL,
                                                        SysrowId = rowRegister.SYSROWID,
                                                    };
                                                    newOrdner.Register.Add(newRegister);
                                                }
                                            }
                                        }
                                    }
                                    // The Bereich is added only after its whole subtree has been
                                    // built, so a Bereich with no visible Ordner still appears,
                                    // just with an empty Ordner list.
                                    returnCollection.Add(newBereich);
                                }
                            }
                        }

                        // After a successful build the shared connection is closed; the first
                        // Close does the work and the other two find it already closed, which
                        // ADO.NET allows.
                        daBereich.Connection.Close();
                        daOrdner.Connection.Close();
                        daRegister.Connection.Close();
                    }
                }
                catch (ConstraintException)
                {

                }
                // A ConstraintException thrown inside the try block is caught and ignored, and the
                // list is returned as it stands at that moment; it is empty if one of the three
                // Fill calls threw.
                return returnCollection;
            }
        }

        /// <summary>
        /// Gibt alle ARP Bereiche mit allen Unternotes zurück
        /// </summary>
        /// <returns>Eine Liste von ArpBereich-Objekten</returns>
        public IList<IArpBereich> GetBoBereichCollection()
        {
            // Builds the same tree as GetBereichCollection, but reads the rows through the
            // DataSetBoDms typed set and its adapters, still over DocumentsConnection; the
            // filtering, the sorting and the handling of ConstraintException are identical.
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetBoBereichCollection", "PeldeRel.Configuration", this))
            {
                List<IArpBereich> returnCollection = new List<IArpBereich>();
                try
                {

                    using (DataSetBoDmsTableAdapters.N_ARP_REGISTERTableAdapter daRegister = new DataSetBoDmsTableAdapters.N_ARP_REGISTERTableAdapter())
                    using (DataSetBoDmsTableAdapters.N_ARP_ORDNERTableAdapter daOrdner = new DataSetBoDmsTableAdapters.N_ARP_ORDNERTableAdapter())
                    using (DataSetBoDmsTableAdapters.N_ARP_BEREICHTableAdapter daBereich = new DataSetBoDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                    {
                        using (DataSetBoDms dataset = new DataSetBoDms())
                        {
                            DataSetBoDms.N_ARP_BEREICHDataTable tableBereich = dataset.N_ARP_BEREICH;
                            DataSetBoDms.N_ARP_ORDNERDataTable tableOrdner = dataset.N_ARP_ORDNER;
                            DataSetBoDms.N_ARP_REGISTERDataTable tableRegister = dataset.N_ARP_REGISTER;
                            dataset.EnforceConstraints = false;

                            //ARP_BEREICH
                            daBereich.Connection = ConnectionController.DocumentsConnection.Connection;
                            // As in GetBereichCollection, all three adapters share one connection
                            // object.
                            daOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                            daRegister.Connection = ConnectionController.DocumentsConnection.Connection;

                            daBereich.Fill(tableBereich);
                            daOrdner.Fill(tableOrdner);
                            daRegister.Fill(tableRegister);

                            foreach (DataSetBoDms.N_ARP_BEREICHRow rowBereich in tableBereich.Rows)
                            {
                                // Same threshold of 65002 on SYSINDEXSTATE as in the other loader,
                                // applied at all three levels.
                                if (rowBereich.SYSINDEXSTATE < 65002)
                                {
                                    IArpBereich newBereich = new ArpBereich
                                    {
                                        Zugriffsliste = rowBereich.ARP_BEREICH_ACL,
                                        FubId = rowBereich.ARP_BEREICH_ID,
                                        Id = rowBereich.ARP_BEREICH_ID,
                                        Name = rowBereich.ARP_BEREICH_BEZ_DMS,
                                        NameDms = rowBereich.ARP_BEREICH_BEZ_DMS,
                                        Ordner = new List<IArpOrdner>(),
                                        SysrowId = rowBereich.SYSROWID,
                                    };
                                    // Captured by the Where lambda below to select this Bereich's
                                    // Ordner.
                                    int effektiveBereichsId = rowBereich.ARP_BEREICH_ID;

                                    //ARP_ORDNER
                                    foreach (DataSetBoDms.N_ARP_ORDNERRow rowOrdner in tableOrdner.Where(r => r.ARP_BEREICH_LINK == effektiveBereichsId).OrderBy(r => r.ARP_ORDNER_ID))
                                    {
                                        if (rowOrdner.SYSINDEXSTATE < 65002)
                                        {
                                            IArpOrdner newOrdner = new ArpOrdner(newBereich)
                                            {
                                                Id = rowOrdner.ARP_ORDNER_ID,
                                                Name = rowOrdner.ARP_ORDNER_BEZ,
                                                Zugriffsliste = rowOrdner.ARP_ORDNER_ACL,
                                                Register = new List<IArpRegister>(),
                                                SysrowId = rowOrdner.SYSROWID,
                                            };

                                            newBereich.Ordner.Add(newOrdner);

                                            //ARP_REGISTER
                                            foreach (DataSetBoDms.N_ARP_REGISTERRow rowRegister in tableRegister.Where(r => r.ARP_ORDNER_LINK == newOrdner.Id).OrderBy(r => r.ARP_REGISTER_ID))
                                            {
                                                if (rowRegister.SYSINDEXSTATE < 65002)
                                                {
                                                    IArpRegister newRegister = new ArpRegister(newOrdner)
                                                    {
                                                        Id = rowRegister.ARP_REGISTER_ID,
                                                        Name = rowRegister.ARP_REGISTER_BEZ,
                                                        Zugriffsliste = rowRegister.ARP_REGISTER_ACL,
                                                        SysrowId = rowRegister.SYSROWID,
                                                    };

                                                    newOrdner.Register.Add(newRegister);
                                                }
                                            }
                                        }
                                    }
                                    // Added after its subtree is complete, as in
                                    // GetBereichCollection.
                                    returnCollection.Add(newBereich);
                                }
                            }
                        }
                        daBereich.Connection.Close();
                        daOrdner.Connection.Close();
                        daRegister.Connection.Close();
                    }
                }
                catch (ConstraintException)
                {
                }
                // Returns the built tree, or an empty list if a fill raised a ConstraintException.
                return returnCollection;
            }
        }

        /// <summary>
        /// Gibt einen bestimmten ARP-Bereich mit der <paramref name="id"/> zurück.<br />
        /// Falls der Parameter <paramref name="id"/> gleich null ist wird ein <see cref="ArpBereich"/>-Objekt zurückgegeben mit der nächsten möglichen freien Id. <br />
        /// Es wird die höchste vergebene Id-Nummer aller vorhandenen ARP-Bereiche ermittelt und gleichzeitig mit dem in UbiXT vergebenen Zählerstand verglichen.<br />
        /// Die höhere von beiden Nummern wird dem neuen Bereich zugeordnet.<bt />
        /// </summary>
        /// <param name="id">Die Eindeutige Id des ARP-Bereichs der gewünscht wird - ist der Wert null wird ein neuer Bereich mit der nächsten möglichen Id-Nummer zurückgegeben</param>
        /// <returns>Ein ArpBereich-Objekt</returns>
        public IArpBereich GetBereich(string id)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetBereich", "PeldeRel.Configuration", this))
            {
                // With a null id, nothing is looked up; the method allocates a fresh ID and
                // returns an otherwise empty ArpBereich carrying it.
                if (id == null)
                {
                    IArpBereich emptyBereich = new ArpBereich();

                    // Highest ARP_BEREICH_ID currently in the table, or the counter value if the
                    // table has no rows.
                    int maxId = GetMaxId(context: "N_ARP_BEREICH.ARP_BEREICH_ID");
                    // Current counter value kept by the access controller under the same key.
                    int uxId = SaperionAccessController.GetUxId("N_ARP_BEREICH.ARP_BEREICH_ID");

                    // The larger source wins. For example, with maxId 17 and uxId 12 the else
                    // branch runs SetUxId with 18 and uses the value it returns; with uxId 20 the
                    // ID is 20, and SetUxId is not called in that branch.
                    if (uxId > maxId)
                    {
                        emptyBereich.Id = uxId;
                    }
                    else
                    {
                        // Takes the return value of SetUxId as the ID, so whatever the controller
                        // reports back after setting the counter becomes the new Bereich's ID.
                        emptyBereich.Id = SaperionAccessController.SetUxId("N_ARP_BEREICH.ARP_BEREICH_ID", maxId + 1);
                    }

                    return emptyBereich;
                }

                // Reloads the whole tree on every call, so a Bereich hidden by its SYSINDEXSTATE
                // is not found and the method returns null for it.
                cachedBereichCollection = GetBereichCollection();
                // int.Parse throws FormatException for a non-numeric id and OverflowException for
                // values outside the int range; nothing here catches either.
                int bereichId = int.Parse(id);

                // A linear scan that returns the first Bereich with a matching Id, in the tree's
                // load order.
                foreach (IArpBereich eachBereich in cachedBereichCollection)
                {
                    if (eachBereich.Id == bereichId)
                    {
                        return eachBereich;
                    }
                }

                // Reached when no visible Bereich carries the requested ID.
                return null;
            }
        }

        /// <summary>
        /// Prüft ob es schon einen Bereich mit dem angegebenen Namen der <see cref="ArpBereich"/>, außer dem Bereich selbst, gibt
        /// </summary>
        /// <param name="bereich">Der ARP-Bereich</param>
        /// <returns>true falls schon ein Bereich mit dem Namen existiert - false falls nicht</returns>
        public bool ExistBereich(IArpBereich bereich)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ExistBereich", "PeldeRel.Configuration", this))
            {
                // Reloads the tree so that the check sees the current database contents rather
                // than anything a caller still holds.
                cachedBereichCollection = GetBereichCollection();

                foreach (IArpBereich eachBereich in cachedBereichCollection)
                {
                    // Matches on NameDms with ordinal, case-sensitive == and ignores the entry
                    // with the same Id, so saving a Bereich under its own unchanged name is not
                    // reported as a duplicate; another Bereich with Id 4 and the same NameDms as a
                    // Bereich with Id 9 gives true.
                    if (eachBereich.NameDms == bereich.NameDms && (!eachBereich.Id.Equals(bereich.Id)))
                    {
                        return true;
                    }
                }

                // No other visible Bereich uses the name; hidden rows are not in the tree, so
                // their names never count as duplicates here.
                return false;
            }
        }

        /// <summary>
        /// Gibt einen bestimmten ARP-Ordner mit der <paramref name="id"/> zurück.<br />
        /// Falls der Parameter <paramref name="id"/> gleich null ist wird ein <see cref="ArpOrdner"/>-Objekt zurückgegeben mit der nächsten möglichen freien Id. <br />
        /// Es wird die höchste vergebene Id-Nummer aller vorhandenen ARP-Ordner ermittelt und gleichzeitig mit dem in UbiXT vergebenen Zählerstand verglichen.<br />
        /// Die höhere von beiden Nummern wird dem neuem Ordner zugeordnet.<bt />
        /// </summary>
        /// <param name="id">Die Eindeutige Id des ARP-Ordners der gewünscht wird - ist der Wert null wird ein neuer Ordner mit der nächsten möglichen Id-Nummer zurückgegeben</param>
        /// <returns>Ein ArpOrdner-Objekt</returns>
        public IArpOrdner GetOrdner(string id)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetOrdner", "PeldeRel.Configuration", this))
            {
                if (id == null)
                {
                    // A fresh, empty ArpBereich serves only as the parent that the ArpOrdner
                    // constructor requires; the returned Ordner is not linked to any stored
                    // Bereich.
                    IArpBereich bereichDummy = new ArpBereich();
                    IArpOrdner emptyOrdner = new ArpOrdner(bereichDummy);
                    // Same allocation rule as for Bereiche: the higher of the table maximum and
                    // the counter, with the counter advanced to maxId + 1 when the table maximum
                    // is not below it.
                    int maxId = GetMaxId(context: "N_ARP_ORDNER.ARP_ORDNER_ID");
                    int uxId = SaperionAccessController.GetUxId("N_ARP_ORDNER.ARP_ORDNER_ID");

                    if (uxId > maxId)
                    {
                        emptyOrdner.Id = uxId;
                    }
                    else
                    {
                        // Uses the value returned by SetUxId as the new Ordner's ID.
                        emptyOrdner.Id = SaperionAccessController.SetUxId("N_ARP_ORDNER.ARP_ORDNER_ID", maxId + 1);
                    }

                    return emptyOrdner;
                }

                // Fresh tree on every call; the search runs over all Bereiche, because the ID
                // alone identifies the Ordner.
                cachedBereichCollection = GetBereichCollection();
                // Throws for a non-numeric id, just as GetBereich does.
                int ordnerId = int.Parse(id);

                // Returns the first Ordner with the ID in tree order, taken from the newly loaded
                // objects rather than from the caller's instance.
                foreach (IArpBereich eachBereich in cachedBereichCollection)
                {
                    foreach (IArpOrdner eachOrdner in eachBereich.Ordner)
                    {
                        if (eachOrdner.Id == ordnerId)
                        {
                            return eachOrdner;
                        }
                    }
                }

                // No visible Ordner has this ID, either because it doesn't exist or because it or
                // its Bereich is hidden by SYSINDEXSTATE.
                return null;
            }
        }

        /// <summary>
        /// Prüft ob es schon einen Ordner in dem angegebenen Bereich gibt und ob der Name etwas Neus ist
        /// </summary>
        /// <param name="ordner">Der ARP-Ordner</param>
        /// <returns>true falls schon ein Ordner mit dem Namen existiert - false falls nicht</returns>
        public bool ExistOrdner(IArpOrdner ordner)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ExistOrdner", "PeldeRel.Configuration", this))
            {
                // Loads the tree once here; the GetBereich call below loads it again and
                // overwrites the field, and the loop reads that second load.
                cachedBereichCollection = GetBereichCollection();
                // Looks up the Ordner's parent by its Bereich Id, so the duplicate check is scoped
                // to that one Bereich.
                IArpBereich bereich = GetBereich(ordner.Bereich.Id.ToString(CultureInfo.InvariantCulture));

                foreach (IArpBereich eachBereich in cachedBereichCollection)
                {
                    // If the parent Bereich no longer exists or is hidden, no Bereich matches and
                    // the method returns false.
                    if (bereich is not null && eachBereich.Id.Equals(bereich.Id))
                    {
                        //Innerhalb des gefundenen Bereichs muss es einen Ordner geben
                        foreach (IArpOrdner eachOrdner in eachBereich.Ordner)
                        {
                            // Within the parent Bereich, the same Name on a different Ordner Id is
                            // a duplicate. For example, if Bereich 3 holds Ordner 10 named
                            // Rechnungen, checking Ordner 11 with that name gives true, while
                            // checking Ordner 10 itself gives false.
                            if (eachOrdner.Name == ordner.Name && !eachOrdner.Id.Equals(ordner.Id))
                            {
                                return true;
                            }
                        }
                    }
                }

                // No other Ordner in that Bereich has the name; the same name in a different
                // Bereich is allowed.
                return false;
            }
        }

        /// <summary>
        /// Gibt einen bestimmten ARP-Register mit der <paramref name="id"/> zurück.<br />
        /// Falls der Parameter <paramref name="id"/> gleich null ist wird ein <see cref="ArpRegister"/>-Objekt zurückgegeben mit der nächsten möglichen freien Id. <br />
        /// Es wird die höchste vergebene Id-Nummer aller vorhandenen ARP-Register ermittelt und gleichzeitig mit dem in UbiXT vergebenen Zählerstand verglichen.<br />
        /// Die höhere von beiden Nummern wird dem neuem Register zugeordnet.<bt />
        /// </summary>
        /// <param name="id">Die Eindeutige Id des ARP-Registers der gewünscht wird - ist der Wert null wird ein neues Register mit der nächsten möglichen Id-Nummer zurückgegeben</param>
        /// <returns>Ein ArpRegister-Objekt</returns>
        public IArpRegister GetRegister(string id)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetRegister", "PeldeRel.Configuration", this))
            {
                if (id == null)
                {
                    // A throwaway ArpBereich and ArpOrdner chain exists only to satisfy the
                    // ArpRegister constructor; only the ID is filled in.
                    IArpBereich bereichDummy = new ArpBereich();
                    IArpOrdner ordnerDummy = new ArpOrdner(bereichDummy);
                    IArpRegister emptyRegister = new ArpRegister(ordnerDummy);
                    // Same rule as for the other two levels: take the table maximum and the
                    // counter and keep the higher value.
                    int maxId = GetMaxId(context: "N_ARP_REGISTER.ARP_REGISTER_ID");
                    int uxId = SaperionAccessController.GetUxId("N_ARP_REGISTER.ARP_REGISTER_ID");

                    if (uxId > maxId)
                    {
                        emptyRegister.Id = uxId;
                    }
                    else
                    {
                        // The value returned by SetUxId becomes the new Register's ID.
                        emptyRegister.Id = SaperionAccessController.SetUxId("N_ARP_REGISTER.ARP_REGISTER_ID", maxId + 1);
                    }

                    return emptyRegister;
                }

                // Reloads the tree; int.Parse below throws for a non-numeric id.
                cachedBereichCollection = GetBereichCollection();
                int registerId = int.Parse(id);

                // Searches every Bereich and Ordner and returns the first Register with the ID in
                // tree order, because the ID alone identifies the Register.
                foreach (IArpBereich eachBereich in cachedBereichCollection)
                {
                    foreach (IArpOrdner eachOrdner in eachBereich.Ordner)
                    {
                        foreach (IArpRegister eachRegister in eachOrdner.Register)
                        {
                            if (eachRegister.Id == registerId)
                            {
                                return eachRegister;
                            }
                        }
                    }
                }

                // No visible Register carries the ID.
                return null;
            }
        }

        /// <summary>
        /// Prüft ob es schon ein Register in dem angegebenen Ordner gibt und ob der Name etwas Neus ist
        /// </summary>
        /// <param name="register">Der ARP-Register</param>
        /// <returns>true falls schon ein Register mit dem Namen existiert - false falls nicht</returns>
        public bool ExistRegister(IArpRegister register)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ExistRegister", "PeldeRel.Configuration", this))
            {
                // Fresh tree for the check, since the caller's Register may refer to an outdated
                // parent chain.
                cachedBereichCollection = GetBereichCollection();

                foreach (IArpBereich eachBereich in cachedBereichCollection)
                {
                    // The scope comes from register.Ordner.Bereich.Id, so the Register's parent
                    // references must be filled in before this is called.
                    if (eachBereich.Id == register.Ordner.Bereich.Id)
                    {
                        //Innerhalb des gefundenen Bereichs muss es einen Ordner mit dem Register geben
                        foreach (IArpOrdner eachOrdner in eachBereich.Ordner)
                        {
                            // Only the one Ordner the Register belongs to is searched, which makes
                            // the name rule per Ordner.
                            if (eachOrdner.Id == register.Ordner.Id)
                            {
                                foreach (IArpRegister eachRegister in eachOrdner.Register)
                                {
                                    // The same Name with a different Id inside that Ordner counts
                                    // as a duplicate, while the Register itself is excluded, so
                                    // saving it under an unchanged name passes.
                                    if (eachRegister.Name == register.Name && !eachRegister.Id.Equals(register.Id))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

                // No clash inside the Register's own Ordner; the same name under another Ordner is
                // allowed.
                return false;
            }
        }

        public IArpRegister GetEmptyRegister(IArpOrdner ordner)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetEmptyRegister", "PeldeRel.Configuration", this))
            {
                // Builds an unsaved Register linked to the given Ordner, with no ID allocated and
                // no database access.
                return new ArpRegister(ordner);
            }
        }

        /// <summary>
        /// prüft die N_ARP_REGISTER nach doppelten Register-IDs
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistRegisterIdMultiple(int id)
        {
            using DataSetDms dataset = new DataSetDms();
            // Unlike the tree loaders, this reads the raw table with no SYSINDEXSTATE filter, so
            // hidden rows count as well.
            DataSetDms.N_ARP_REGISTERDataTable tableNARPRegister = dataset.N_ARP_REGISTER;
            using (DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterNARPRegister = new DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter())
            {
                adapterNARPRegister.Connection = ConnectionController.DocumentsConnection.Connection;
                // Loads every N_ARP_REGISTER row, since the count is done in memory and not in
                // SQL.
                adapterNARPRegister.Fill(tableNARPRegister);
                adapterNARPRegister.Connection.Close();
            }

            int count = 0;
            // Counts every row carrying the ID; because hidden rows are included, a visible
            // Register and a hidden one with the same ID also count as two.
            foreach (DataSetDms.N_ARP_REGISTERRow row in tableNARPRegister.Rows)
            {
                if (row.ARP_REGISTER_ID == id)
                {
                    count++;
                }
            }

            // More than one row means a duplicate. For example, two rows with ARP_REGISTER_ID 42
            // give a count of 2 and true, a single row gives false, and an ID that is absent gives
            // 0 and false.
            if (count > 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// prüft die N_ARP_ORDNER nach doppelten Ordner-IDs
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistOrdnerIdMultiple(int id)
        {
            using DataSetDms dataset = new DataSetDms();
            // Reads all Ordner rows, including hidden ones, for an in-memory count.
            DataSetDms.N_ARP_ORDNERDataTable tableNARPOrdner = dataset.N_ARP_ORDNER;
            using (DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter adapterNArpOrdner = new DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter())
            {
                adapterNArpOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                adapterNArpOrdner.Fill(tableNARPOrdner);
                adapterNArpOrdner.Connection.Close();
            }

            // Counts rows with the given ARP_ORDNER_ID across all Bereiche, with no filter on
            // state or parent.
            int count = 0;
            foreach (DataSetDms.N_ARP_ORDNERRow row in tableNARPOrdner.Rows)
            {
                if (row.ARP_ORDNER_ID == id)
                {
                    count++;
                }
            }

            // True only when the ID occurs at least twice; one or zero rows give false.
            if (count > 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// prüft die N_ARP_BEREICH nach doppelten Bereichen-IDs
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistBereichIdMultiple(int id)
        {
            using DataSetDms dataset = new DataSetDms();
            // Reads all Bereich rows without a SYSINDEXSTATE filter.
            DataSetDms.N_ARP_BEREICHDataTable tableNARPBereich = dataset.N_ARP_BEREICH;
            using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter adapterNArpBenreich = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
            {
                adapterNArpBenreich.Connection = ConnectionController.DocumentsConnection.Connection;
                adapterNArpBenreich.Fill(tableNARPBereich);
                adapterNArpBenreich.Connection.Close();
            }

            // Counts every row with the given ARP_BEREICH_ID.
            int count = 0;
            foreach (DataSetDms.N_ARP_BEREICHRow row in tableNARPBereich.Rows)
            {
                if (row.ARP_BEREICH_ID == id)
                {
                    count++;
                }
            }

            // True only for two or more rows with the same ID.
            if (count > 1)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Fügt den angegebenen ARP-Bereich der Datenhaltung hinzu
        /// </summary>
        /// <param name="bereich">Der hinzuzufügende ARP-Bereich</param>
        /// <returns>true falls der Bereich hinzugefügt wurde - false für einen Fehler</returns>
        public bool AddBereich(IArpBereich bereich)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "AddBereich", "PeldeRel.Configuration", this))
            {
                // A null Bereich returns false without touching the database; anything else is
                // inserted without checking names or IDs, since those checks are the separate
                // Exist methods.
                if (bereich != null)
                {
                    using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter adapterBereich = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                    {
                        adapterBereich.Connection = ConnectionController.DocumentsConnection.Connection;
                        // A new GUID without its hyphens, in uppercase, followed by twelve zeros:
                        // the 32 hex digits plus 12 zeros make a 44-character key, which the
                        // Modify and Delete methods later use to find the row.
                        string sysrowId = System.Guid.NewGuid().ToString().Replace("-", "").ToUpper() + "000000000000";

                        // NameDms is passed for both name columns, matching the loader, which
                        // fills Name and NameDms from ARP_BEREICH_BEZ_DMS; the local time and the
                        // controller's current user are written along with it.
                        adapterBereich.Insert(bereich.Id, bereich.Zugriffsliste, bereich.NameDms, bereich.NameDms, System.DateTime.Now, SaperionAccessController.GetCurrentUser(), 0, sysrowId);
                        adapterBereich.Connection.Close();
                    }

                    // Returns true once Insert has returned; a database error surfaces as an
                    // exception rather than as false.
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Fügt den angegebenen ARP-Ordner der Datenhaltung hinzu
        /// </summary>
        /// <param name="ordner">Der hinzuzufügende ARP-Ordner</param>
        /// <returns>true falls der Ordner hinzugefügt wurde - false für einen Fehler</returns>
        public bool AddOrdner(IArpOrdner ordner)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "AddOrdner", "PeldeRel.Configuration", this))
            {
                if (ordner is not null)
                {
                    using (DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter adapterOrdner = new())
                    {
                        // The parent Bereich is looked up again so its current NameDms can be
                        // stored with the Ordner row; if the parent is missing or hidden, nothing
                        // is inserted.
                        var foundBereich = GetBereich(ordner.Bereich.Id.ToString(CultureInfo.InvariantCulture));

                        if (foundBereich is not null)
                        {
                            adapterOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                            // Same 44-character key format as in AddBereich.
                            string sysrowId = System.Guid.NewGuid().ToString().Replace("-", "").ToUpper() + "000000000000";

                            // The row links to ordner.Bereich.Id and also stores the parent's name
                            // as read from the database just before, rather than the name on the
                            // caller's object.
                            adapterOrdner.Insert(ordner.Id, ordner.Zugriffsliste, ordner.Name, ordner.Bereich.Id, System.DateTime.Now, foundBereich.NameDms, SaperionAccessController.GetCurrentUser(), 0, sysrowId);
                            adapterOrdner.Connection.Close();

                            return true;
                        }
                    }

                    // Reached when the parent Bereich could not be found; the Ordner is not
                    // written.
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Fügt den angegebenen ARP-Register der Datenhaltung hinzu
        /// </summary>
        /// <param name="register">Der hinzuzufügende ARP-Register</param>
        /// <returns>true falls das Register hinzugefügt wurde - false für einen Fehler</returns>
        public bool AddRegister(IArpRegister register)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "AddRegister", "PeldeRel.Configuration", this))
            {
                // A null Register returns false; otherwise the row is written with no check that
                // the parent Ordner exists.
                if (register is not null)
                {
                    using (DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterRegister = new())
                    {
                        adapterRegister.Connection = ConnectionController.DocumentsConnection.Connection;
                        // Same 44-character key format as for the other two levels.
                        string sysrowId = System.Guid.NewGuid().ToString().Replace("-", "").ToUpper() + "000000000000";

                        // The parent link is register.Ordner.Id exactly as the caller set it; no
                        // parent name is stored at this level.
                        adapterRegister.Insert(register.Id, register.Zugriffsliste, register.Name, register.Ordner.Id, System.DateTime.Now, SaperionAccessController.GetCurrentUser(), 0, sysrowId);
                        adapterRegister.Connection.Close();
                    }

                    // True whenever a non-null Register was passed and Insert did not throw.
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Ändert die Daten des angegebenen ARP-Bereichs
        /// </summary>
        /// <param name="bereich">Der zu bearbeitende ARP-Bereich</param>
        /// <returns>true falls die Änderung erfolgereich war - false bei einem Fehler</returns>
        public bool ModifyBereich(IArpBereich bereich)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ModifyBereich", "PeldeRel.Configuration", this))
            {
                if (bereich != null)
                {
                    // The stored state is read before the update, because afterwards the old name
                    // could no longer be read and N_BETREFF_EXT could not be given it.
                    IArpBereich pastBereich = GetBereich(bereich.Id.ToString());
                    using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter adapterBereich = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                    {
                        adapterBereich.Connection = ConnectionController.DocumentsConnection.Connection;
                        // The row is found by SysrowId, so the Id on the object is not written and
                        // can't be changed here; the ACL, the name, a timestamp and the current
                        // user are updated.
                        adapterBereich.Update(bereich.Zugriffsliste, bereich.NameDms, System.DateTime.Now, SaperionAccessController.GetCurrentUser(), bereich.SysrowId);
                        adapterBereich.Connection.Close();
                    }

                    // N_Betreff_EXT updaten
                    if (pastBereich is not null)
                    {
                        // Runs only when the old Bereich was found; a Bereich that is hidden by
                        // SYSINDEXSTATE is still updated above, but its N_BETREFF_EXT rows are
                        // left untouched.
                        using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter adapterBetreff = new())
                        {
                            adapterBetreff.Connection = ConnectionController.DocumentsConnection.Connection;
                            // Passes the new ID and name first and the old ID and name second;
                            // since the lookup used the same Id, the two IDs are equal and only
                            // the name can differ.
                            adapterBetreff.Update_N_BETREFF_EXT_BEREICH(bereich.Id, bereich.NameDms, pastBereich.Id, pastBereich.NameDms);
                        }
                    }

                    // True whenever a non-null Bereich was passed, whether or not the
                    // N_BETREFF_EXT step ran.
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Ändert die Daten des angegebenen ARP-Ordner
        /// </summary>
        /// <param name="ordner">Der zu bearbeitende ARP-Ordner</param>
        /// <returns>true falls die Änderung erfolgereich war - false bei einem Fehler</returns>
        public bool ModifyOrdner(IArpOrdner ordner)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ModifyOrdner", "PeldeRel.Configuration", this))
            {
                if (ordner != null)
                {
                    // The old Ordner is read before the update so its previous name can be passed
                    // to N_BETREFF_EXT afterwards.
                    var pastOrdner = GetOrdner(ordner.Id.ToString());

                    using DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter adapterOrdner = new DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter();
                    adapterOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                    // Besides ACL and name, the parent's ID and NameDms are written from
                    // ordner.Bereich, which is also how an Ordner gets moved under another
                    // Bereich.
                    adapterOrdner.Update(ordner.Zugriffsliste, ordner.Name, System.DateTime.Now, SaperionAccessController.GetCurrentUser(), ordner.Bereich.NameDms, ordner.Bereich.Id, ordner.SysrowId);
                    adapterOrdner.Connection.Close();

                    // N_Betreff_EXT updaten
                    if (pastOrdner is not null)
                    {
                        using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter adapterBetreff = new())
                        {
                            adapterBetreff.Connection = ConnectionController.DocumentsConnection.Connection;
                            // Called with the new ID and name first and the old ID and name
                            // second, and only when the old Ordner was found.
                            adapterBetreff.Update_N_BETREFF_EXT_ORDNER(ordner.Id, ordner.Name, pastOrdner.Id, pastOrdner.Name);
                        }
                    }

                    // Returns true for any non-null Ordner.
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Ändert die Daten des angegebenen ARP-Register
        /// </summary>
        /// <param name="register">Der zu bearbeitende ARP-Register</param>
        /// <returns>true falls die Änderung erfolgereich war - false bei einem Fehler</returns>
        public bool ModifyRegister(IArpRegister register)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ModifyRegister", "PeldeRel.Configuration", this))
            {
                if (register != null)
                {
                    // The old Register is read before the update so its previous name survives for
                    // the N_BETREFF_EXT step.
                    var pastRegister = GetRegister(register.Id.ToString());

                    using DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterRegister = new DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter();
                    adapterRegister.Connection = ConnectionController.DocumentsConnection.Connection;
                    // Writes the ACL, the name and the parent link register.Ordner.Id, keyed by
                    // SysrowId, so changing the Register's Ordner reference moves it.
                    adapterRegister.Update(register.Zugriffsliste, register.Name, register.Ordner.Id, System.DateTime.Now, SaperionAccessController.GetCurrentUser(), register.SysrowId);
                    adapterRegister.Connection.Close();

                    // N_Betreff_EXT updaten
                    if (pastRegister is not null)
                    {
                        using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter adapterBetreff = new())
                        {
                            adapterBetreff.Connection = ConnectionController.DocumentsConnection.Connection;
                            // Sends the new and then the old ID and name to N_BETREFF_EXT, but
                            // only when the old Register was found.
                            adapterBetreff.Update_N_BETREFF_EXT_REGISTER(register.Id, register.Name, pastRegister.Id, pastRegister.Name);
                        }
                    }

                    // Returns true for any non-null Register.
                    return true;
                }

                return false;
            }
        }

        public bool UpdateArpCounters()
        {
            return true;
        }

        /// <summary>
        /// Löscht den angegebenen ARP-Bereich
        /// </summary>
        /// <param name="bereich">Der zu löschende ARP-Bereich</param>
        /// <returns>true falls das Löschen erfolgereich war</returns>
        public bool DeleteBereich(IArpBereich bereich)
        {
            // Removes the Bereich together with all its Ordner and their Registers, matching
            // children by the link columns rather than through the loaded tree.
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "DeleteBereich", "PeldeRel.Configuration", this))
            {
                // Only IDs above zero are deleted, so an object that never received an ID returns
                // false and nothing is removed.
                if (bereich.Id > 0)
                {
                    using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter adapterBereich = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                    using (DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter adapterOrdner = new DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter())
                    using (DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterRegister = new DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter())
                    using (DataSetDms dataset = new DataSetDms())
                    {
                        adapterBereich.Connection = ConnectionController.DocumentsConnection.Connection;
                        adapterOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                        adapterRegister.Connection = ConnectionController.DocumentsConnection.Connection;

                        // All three tables are loaded in full, so hidden child rows are found by
                        // the link loops below and deleted as well.
                        adapterBereich.Fill(dataset.N_ARP_BEREICH);
                        adapterOrdner.Fill(dataset.N_ARP_ORDNER);
                        adapterRegister.Fill(dataset.N_ARP_REGISTER);

                        foreach (DataSetDms.N_ARP_BEREICHRow dsRowBereich in dataset.N_ARP_BEREICH.Rows)
                        {
                            // The Bereich row is identified by SysrowId and not by Id, which fits
                            // the delete key the adapters use.
                            if (dsRowBereich.SYSROWID == bereich.SysrowId)
                            {
                                foreach (DataSetDms.N_ARP_ORDNERRow dsRowOrdner in dataset.N_ARP_ORDNER)
                                {
                                    // Ordner belong to the Bereich through ARP_BEREICH_LINK equal
                                    // to the Bereich's ID; for example, a Bereich with ID 5 takes
                                    // every Ordner whose link is 5.
                                    if (dsRowOrdner.ARP_BEREICH_LINK == dsRowBereich.ARP_BEREICH_ID)
                                    {

                                        foreach (DataSetDms.N_ARP_REGISTERRow dsRowRegister in dataset.N_ARP_REGISTER)
                                        {
                                            if (dsRowRegister.ARP_ORDNER_LINK == dsRowOrdner.ARP_ORDNER_ID)
                                            {
                                                // Each matching Register is deleted directly in the
                                                // database by its SYSROWID.
                                                adapterRegister.Delete(dsRowRegister.SYSROWID);
                                            }
                                        }

                                        // The Ordner is deleted after its Registers, so no
                                        // Register row is left pointing at a removed Ordner.
                                        adapterOrdner.Delete(dsRowOrdner.SYSROWID);
                                    }
                                }

                                // The Bereich itself is deleted last, after all its children.
                                adapterBereich.Delete(dsRowBereich.SYSROWID);
                            }
                        }

                        DataRow[] rowBereich = dataset.N_ARP_BEREICH.Select("", "", DataViewRowState.Deleted);
                        DataRow[] rowOrdner = dataset.N_ARP_ORDNER.Select("", "", DataViewRowState.Deleted);
                        DataRow[] rowRegister = dataset.N_ARP_REGISTER.Select("", "", DataViewRowState.Deleted);

                        adapterBereich.Update(rowBereich);
                        adapterOrdner.Update(rowOrdner);
                        adapterRegister.Update(rowRegister);

                        adapterBereich.Connection.Close();
                        adapterOrdner.Connection.Close();
                        adapterRegister.Connection.Close();
                    }
                    // Returns true for any positive ID, including when no row had the given
                    // SysrowId.
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Löscht den angegebenen ARP-Ordner
        /// </summary>
        /// <param name="ordner">Der zu löschende ARP-Ordner</param>
        /// <returns>true falls das Löschen erfolgereich war</returns>
        public bool DeleteOrdner(IArpOrdner ordner)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "DeleteOrdner", "PeldeRel.Configuration", this))
            {
                // As with Bereiche, only a positive ID leads to any deletion.
                if (ordner.Id > 0)
                {
                    using (DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter adapterOrdner = new())
                    using (DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterRegister = new())
                    using (DataSetDms dataset = new())
                    {
                        adapterOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                        adapterRegister.Connection = ConnectionController.DocumentsConnection.Connection;

                        // The Bereich table is not needed here; only Ordner and Register rows are
                        // loaded.
                        adapterOrdner.Fill(dataset.N_ARP_ORDNER);
                        adapterRegister.Fill(dataset.N_ARP_REGISTER);

                        foreach (DataSetDms.N_ARP_ORDNERRow dsRowOrdner in dataset.N_ARP_ORDNER.Rows)
                        {
                            // Matched by SysrowId; the Registers are then found through the
                            // Ordner's ID.
                            if (dsRowOrdner.SYSROWID == ordner.SysrowId)
                            {
                                foreach (DataSetDms.N_ARP_REGISTERRow dsRowRegister in dataset.N_ARP_REGISTER)
                                {
                                    // Every Register whose ARP_ORDNER_LINK equals this Ordner's ID
                                    // is deleted, hidden ones included.
                                    if (dsRowRegister.ARP_ORDNER_LINK == dsRowOrdner.ARP_ORDNER_ID)
                                    {
                                        adapterRegister.Delete(dsRowRegister.SYSROWID);
                                    }
                                }

                                // The Ordner row is deleted after its Registers.
                                adapterOrdner.Delete(dsRowOrdner.SYSROWID);
                            }
                        }

                        adapterOrdner.Connection.Close();
                        adapterRegister.Connection.Close();

                        // True for any positive ID, whether or not a row matched.
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Löscht den angegebenen ARP-Register
        /// </summary>
        /// <param name="register">Der zu löschende ARP-Register</param>
        /// <returns>true falls das Löschen erfolgereich war</returns>
        public bool DeleteRegister(IArpRegister register)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "DeleteRegister", "PeldeRel.Configuration", this))
            {
                // A Register without a positive ID returns false and is not deleted.
                if (register.Id > 0)
                {
                    using DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterRegister = new DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter();
                    adapterRegister.Connection = ConnectionController.DocumentsConnection.Connection;
                    // A single direct delete by SysrowId, since a Register has no children.
                    adapterRegister.Delete(register.SysrowId);
                    adapterRegister.Connection.Close();

                    // Returns true once Delete has returned, whether or not it removed a row.
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Prüft das genutzte Attribut ARP_BEREICH|ARP_ORDNER|ARP_REGISTER vor dem Löschen
        /// Liefert die Anzahl gefundener Dokumente zurück
        /// </summary>
        /// <param name="bereich"></param>
        /// <param name="ordner"></param>
        /// <param name="register"></param>
        /// <returns></returns>
        public int CheckDocsBeforeDelete(IArpBereich bereich, IArpOrdner ordner, IArpRegister register)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "CheckDocsBeforeDelete", "PeldeRel.Configuration", this))
            {
                using (DataSetDms dataset = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.I_ARCHIVTableAdapter archheadtable = new DataSetDmsTableAdapters.I_ARCHIVTableAdapter())
                    {
                        archheadtable.Connection = ConnectionController.DocumentsConnection.Connection;

                        // Only one level is checked: a non-null Bereich takes precedence over the
                        // Ordner, and the Ordner over the Register; the other arguments are then
                        // ignored.
                        if (bereich != null)
                        {
                            // Documents are selected by both the Bereich's ID and its NameDms, and
                            // the number of rows loaded is the result.
                            archheadtable.FillByBereich(dataset.I_ARCHIV, bereich.Id, bereich.NameDms);
                            archheadtable.Connection.Close();
                            return dataset.I_ARCHIV.Rows.Count;
                        }
                        else if (ordner != null)
                        {
                            // Counts the documents filed under the Ordner's ID and name.
                            archheadtable.FillByOrdner(dataset.I_ARCHIV, ordner.Id, ordner.Name);
                            archheadtable.Connection.Close();
                            return dataset.I_ARCHIV.Rows.Count;
                        }
                        else if (register != null)
                        {
                            // Counts the documents filed under the Register's ID and name.
                            archheadtable.FillByRegister(dataset.I_ARCHIV, register.Id, register.Name);
                            archheadtable.Connection.Close();
                            return dataset.I_ARCHIV.Rows.Count;
                        }

                    }
                }
                // All three arguments null means there is nothing to check, and zero is returned
                // without querying.
                return 0;
            }
        }

        /// <summary>
        /// Moves the documents from the most specific old entry given (Register, then Ordner, then
        /// Bereich) into newRegister, or into newOrdner when newRegister is null, and then deletes
        /// the old entry if nothing is left under it.
        /// </summary>
        public bool ChangeArpValuesForDocument(IArpBereich oldBereich, IArpOrdner oldOrdner, IArpRegister oldRegister, IArpRegister newRegister, IArpOrdner newOrdner, IProgress progress)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ChangeArpValuesForDocument - Löschen", "PeldeRel.Configuration", this))
            {
                // Counts the documents handled so far, for the progress text.
                int counter = 0;
                using (DataSetDms dataset = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.I_ARCHIVTableAdapter archheadtable = new DataSetDmsTableAdapters.I_ARCHIVTableAdapter())
                    {
                        archheadtable.Connection = ConnectionController.DocumentsConnection.Connection;

                        // The most specific old entry decides which documents are selected; the
                        // other old arguments are ignored.
                        if (oldRegister != null)
                        {
                            // The documents are loaded in full first, so the move loop works on a
                            // fixed list and not on a live query.
                            archheadtable.FillByRegister(dataset.I_ARCHIV, oldRegister.Id, oldRegister.Name);
                            archheadtable.Connection.Close();

                            foreach (DataSetDms.I_ARCHIVRow rowArchive in dataset.I_ARCHIV)
                            {
                                // When cancel is requested, the worker thread logs and sleeps for
                                // one second at a time until the question has been answered;
                                // because this is a do-while, it waits at least one second even if
                                // the answer is already there.
                                if (progress.IsCanceled)
                                {
                                    do
                                    {
                                        DmsRecorder.Record(Reasons.Information, KonfigToolDataModule.ArpManager, "Warten ...");
                                        System.Threading.Thread.Sleep(1000);
                                    } while (!progress.IsQuestionAnswered);
                                }

                                // Checked again after the wait, so an answer that withdraws the
                                // cancel lets this document and the following ones go through; a
                                // confirmed cancel skips every remaining document.
                                if (!progress.IsCanceled)
                                {
                                    // Maximum is the total number of loaded documents, set again
                                    // on each pass; with 3 documents the text reads 1/3, 2/3 and
                                    // 3/3.
                                    progress.Maximum = dataset.I_ARCHIV.Count;
                                    progress.Text = "Dokumente verschieben (" + (++counter) + "/" + progress.Maximum + ")";
                                    progress.PerformStep();
                                    // A target Register takes precedence and supplies its own
                                    // Ordner and Bereich; otherwise newOrdner and its Bereich are
                                    // used with no Register, so newOrdner must be set whenever
                                    // newRegister is null.
                                    if (newRegister != null)
                                    {
                                        // The document number goes to the access controller in
                                        // invariant culture, with false as the last argument; the
                                        // rename overload passes true there instead.
                                        SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), newRegister.Ordner.Bereich, newRegister.Ordner, newRegister, false);
                                    }
                                    else
                                    {
                                        SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), newOrdner.Bereich, newOrdner, null, false);
                                    }
                                }
                            }
                            // Cleanup happens only if the run wasn't cancelled, and only after a
                            // fresh count finds no documents still under the old Register.
                            if (!progress.IsCanceled)
                            {
                                //altes Register löschen,wenns leer ist
                                if (CheckDocsBeforeDelete(null, null, oldRegister) == 0)
                                    DeleteRegister(oldRegister);
                            }

                            // Returns true even after a cancel, so the result only tells whether
                            // an old entry was given, not whether every document was moved.
                            return true;

                        }
                        else if (oldOrdner != null)
                        {
                            // Documents are loaded by the old Ordner's ID and name.
                            archheadtable.FillByOrdner(dataset.I_ARCHIV, oldOrdner.Id, oldOrdner.Name);
                            archheadtable.Connection.Close();

                            foreach (DataSetDms.I_ARCHIVRow rowArchive in dataset.I_ARCHIV)
                            {
                                // Same cancel handling as in the Register branch: wait at least
                                // one second until answered, then check again.
                                if (progress.IsCanceled)
                                {
                                    do
                                    {
                                        DmsRecorder.Record(Reasons.Information, KonfigToolDataModule.ArpManager, "Warten ...");
                                        System.Threading.Thread.Sleep(1000);
                                    } while (!progress.IsQuestionAnswered);
                                }

                                if (!progress.IsCanceled)
                                {
                                    // Same progress handling: the total is set each pass and the
                                    // counter runs from 1 up to it.
                                    progress.Maximum = dataset.I_ARCHIV.Count;
                                    progress.Text = "Dokumente verschieben (" + (++counter) + "/" + progress.Maximum + ")";
                                    progress.PerformStep();
                                    // Target selection as above: the new Register if given,
                                    // otherwise the new Ordner without a Register.
                                    if (newRegister != null)
                                    {
                                        SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), newRegister.Ordner.Bereich, newRegister.Ordner, newRegister, false);
                                    }
                                    else
                                    {
                                        SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), newOrdner.Bereich, newOrdner, null, false);
                                    }
                                }
                            }
                            // The old Ordner, including its Registers, is deleted only after a
                            // completed run and a recount of zero.
                            if (!progress.IsCanceled)
                            {
                                //altes Ordner löschen wenns leer ist
                                if (CheckDocsBeforeDelete(null, oldOrdner, null) == 0)
                                    DeleteOrdner(oldOrdner);
                            }
                            // True regardless of a cancel, as in the other branches.
                            return true;


                        }
                        else if (oldBereich != null)
                        {
                            // Documents are selected by the old Bereich's ID and NameDms.
                            archheadtable.FillByBereich(dataset.I_ARCHIV, oldBereich.Id, oldBereich.NameDms);
                            archheadtable.Connection.Close();

                            foreach (DataSetDms.I_ARCHIVRow rowArchive in dataset.I_ARCHIV)
                            {
                                // Cancel handling matches the other branches.
                                if (progress.IsCanceled)
                                {
                                    do
                                    {
                                        DmsRecorder.Record(Reasons.Information, KonfigToolDataModule.ArpManager, "Warten ...");
                                        System.Threading.Thread.Sleep(1000);
                                    } while (!progress.IsQuestionAnswered);
                                }

                                if (!progress.IsCanceled)
                                {
                                    // Progress text and step as in the other branches.
                                    progress.Maximum = dataset.I_ARCHIV.Count;
                                    progress.Text = "Dokumente verschieben (" + (++counter) + "/" + progress.Maximum + ")";
                                    progress.PerformStep();
                                    // Moves into the new Register's chain if given, otherwise into
                                    // newOrdner and its Bereich.
                                    if (newRegister != null)
                                    {
                                        SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), newRegister.Ordner.Bereich, newRegister.Ordner, newRegister, false);
                                    }
                                    else
                                    {
                                        SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), newOrdner.Bereich, newOrdner, null, false);
                                    }
                                }
                            }
                            // The old Bereich and its whole subtree are deleted only after a
                            // completed run leaves no documents under it.
                            if (!progress.IsCanceled)
                            {
                                //altes Bereich löschen,wenns leer ist
                                if (CheckDocsBeforeDelete(oldBereich, null, null) == 0)
                                    DeleteBereich(oldBereich);
                            }

                            // True even if the run was cancelled.
                            return true;
                        }
                    }
                }
                // Reached only when all three old arguments are null, in which case no document is
                // touched.
                return false;
            }
        }

        /// <summary>
        /// Re-files the documents that still carry oldName after a rename: the most specific
        /// non-null entry of register, ordner and bereich selects them by its ID and that old name.
        /// </summary>
        public bool ChangeArpValuesForDocument(string oldName, IArpBereich bereich, IArpOrdner ordner, IArpRegister register, IProgress progress)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "ChangeArpValuesForDocument - Bearbeiten", "PeldeRel.Configuration", this))
            {
                // Counter for the progress text, starting from zero on each call.
                int counter = 0;
                using (DataSetDms dataset = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.I_ARCHIVTableAdapter archheadtable = new DataSetDmsTableAdapters.I_ARCHIVTableAdapter())
                    {
                        archheadtable.Connection = ConnectionController.DocumentsConnection.Connection;

                        // The Register takes precedence over the Ordner, and the Ordner over the
                        // Bereich, which is the reverse of CheckDocsBeforeDelete's order.
                        if (register != null)
                        {
                            // Selects by the entry's ID together with the name before the rename,
                            // so only the documents that still show the old label are loaded.
                            archheadtable.FillByRegister(dataset.I_ARCHIV, register.Id, oldName);
                            archheadtable.Connection.Close();

                            foreach (DataSetDms.I_ARCHIVRow rowArchive in dataset.I_ARCHIV)
                            {
                                // Same cancel handling as in the move overload: wait until the
                                // question is answered, then decide again.
                                if (progress.IsCanceled)
                                {
                                    do
                                    {
                                        DmsRecorder.Record(Reasons.Information, KonfigToolDataModule.ArpManager, "Warten ...");
                                        System.Threading.Thread.Sleep(1000);
                                    } while (!progress.IsQuestionAnswered);
                                }

                                if (!progress.IsCanceled)
                                {
                                    // Maximum is the number of documents loaded; the text counts
                                    // up, for example 1/4 to 4/4.
                                    progress.Maximum = dataset.I_ARCHIV.Count;
                                    progress.Text = "Dokumente anpassen (" + (++counter) + "/" + progress.Maximum + ")";
                                    progress.PerformStep();
                                    // All three given entries are passed on with true as the last
                                    // argument, the move overload passes false there; nothing is
                                    // deleted afterwards.
                                    SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), bereich, ordner, register, true);
                                }
                            }

                            // True even after a cancel; only the Register branch ran.
                            return true;

                        }
                        else if (ordner != null)
                        {
                            // Documents are selected by the Ordner's ID and its old name.
                            archheadtable.FillByOrdner(dataset.I_ARCHIV, ordner.Id, oldName);
                            archheadtable.Connection.Close();

                            foreach (DataSetDms.I_ARCHIVRow rowArchive in dataset.I_ARCHIV)
                            {
                                if (progress.IsCanceled)
                                {
                                    do
                                    {
                                        DmsRecorder.Record(Reasons.Information, KonfigToolDataModule.ArpManager, "Warten ...");
                                        System.Threading.Thread.Sleep(1000);
                                    } while (!progress.IsQuestionAnswered);
                                }

                                if (!progress.IsCanceled)
                                {
                                    progress.Maximum = dataset.I_ARCHIV.Count;
                                    progress.Text = "Dokumente anpassen (" + (++counter) + "/" + progress.Maximum + ")";
                                    progress.PerformStep();
                                    // The Register argument is passed as null, since only the
                                    // Ordner level was renamed.
                                    SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), bereich, ordner, null, true);
                                }
                            }
                            // Returns true once the loop ends, whether or not it was cancelled.
                            return true;


                        }
                        else if (bereich != null)
                        {
                            // Selects the documents by the Bereich's ID and its old name.
                            archheadtable.FillByBereich(dataset.I_ARCHIV, bereich.Id, oldName);
                            archheadtable.Connection.Close();

                            foreach (DataSetDms.I_ARCHIVRow rowArchive in dataset.I_ARCHIV)
                            {
                                if (progress.IsCanceled)
                                {
                                    do
                                    {
                                        DmsRecorder.Record(Reasons.Information, KonfigToolDataModule.ArpManager, "Warten ...");
                                        System.Threading.Thread.Sleep(1000);
                                    } while (!progress.IsQuestionAnswered);
                                }

                                if (!progress.IsCanceled)
                                {
                                    progress.Maximum = dataset.I_ARCHIV.Count;
                                    progress.Text = "Dokumente anpassen (" + (++counter) + "/" + progress.Maximum + ")";
                                    progress.PerformStep();
                                    // Only the Bereich is passed; Ordner and Register go as null.
                                    SaperionAccessController.ChangeArpValuesForDocument(rowArchive.DOKU_NR.ToString(CultureInfo.InvariantCulture), bereich, null, null, true);
                                }
                            }

                            // True when the Bereich branch ran, regardless of a cancel.
                            return true;
                        }
                    }
                }
                // All three entries were null, so nothing was selected.
                return false;
            }
        }

        /// <summary>
        /// Gibt die eindeutige Id aus context zurück
        /// </summary>
        /// <returns></returns>
        private int GetMaxId(string context)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, KonfigToolDataModule.ArpManager, "GetMaxId", "PeldeRel.Configuration", this))
            {
                // The result stays 0 unless context is one of the three exact strings checked
                // below; any other string returns 0.
                int id;
                using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter adapterBereich = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                using (DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter adapterOrdner = new DataSetDmsTableAdapters.N_ARP_ORDNERTableAdapter())
                using (DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter adapterRegister = new DataSetDmsTableAdapters.N_ARP_REGISTERTableAdapter())
                using (DataSetDms dataset = new DataSetDms())
                {
                    adapterBereich.Connection = ConnectionController.DocumentsConnection.Connection;
                    adapterOrdner.Connection = ConnectionController.DocumentsConnection.Connection;
                    adapterRegister.Connection = ConnectionController.DocumentsConnection.Connection;

                    // All three tables are loaded every time, even though only the one named by
                    // context is used.
                    adapterBereich.Fill(dataset.N_ARP_BEREICH);
                    adapterOrdner.Fill(dataset.N_ARP_ORDNER);
                    adapterRegister.Fill(dataset.N_ARP_REGISTER);

                    id = 0;

                    // The context strings are compared exactly, so the callers must pass these
                    // same literals.
                    if (context == "N_ARP_REGISTER.ARP_REGISTER_ID")
                    {
                        if (dataset.N_ARP_REGISTER.Count > 0)
                        {
                            // The maximum covers every row, hidden ones included, since there is
                            // no SYSINDEXSTATE filter here; with Register IDs 3, 9 and 5 the
                            // result is 9.
                            id = dataset.N_ARP_REGISTER.Max(x => x.ARP_REGISTER_ID);
                        }
                        else
                        {
                            // With an empty table, the value comes from the access controller's
                            // counter under the key passed here, rather than defaulting to 0.
                            id = SaperionAccessController.GetUxId("N_ARP_REGISTER.ARP_REGISTER_ID");
                        }
                    }
                    else if (context == "N_ARP_ORDNER.ARP_ORDNER_ID")
                    {
                        if (dataset.N_ARP_ORDNER.Count > 0)
                        {
                            // Highest ARP_ORDNER_ID over all Ordner rows, including hidden ones.
                            id = dataset.N_ARP_ORDNER.Max(x => x.ARP_ORDNER_ID);
                        }
                        else
                        {
                            // Empty Ordner table: the counter value is used instead.
                            id = SaperionAccessController.GetUxId("N_ARP_ORDNER.ARP_ORDNER_ID");
                        }
                    }
                    else if (context == "N_ARP_BEREICH.ARP_BEREICH_ID")
                    {
                        if (dataset.N_ARP_BEREICH.Count > 0)
                        {
                            // Highest ARP_BEREICH_ID over every Bereich row.
                            id = dataset.N_ARP_BEREICH.Max(x => x.ARP_BEREICH_ID);
                        }
                        else
                        {
                            // Empty Bereich table: the value is taken from the access controller
                            // under the key given here.
                            id = SaperionAccessController.GetUxId("N_ARP_BEREICH.ARP_BEREICH_ID");
                        }
                    }

                    // The shared connection is closed once; the later Close calls hit the same
                    // object and do nothing.
                    adapterRegister.Connection.Close();
                    adapterOrdner.Connection.Close();
                    adapterBereich.Connection.Close();
                }

                // The callers in GetBereich, GetOrdner and GetRegister compare this value with the
                // counter and use maxId + 1 when the counter is not higher.
                return id;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Empty because the class holds no disposable resources itself; every DataSet and adapter
        /// is created and disposed within a single method call.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
