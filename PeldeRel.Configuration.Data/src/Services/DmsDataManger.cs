/*
 * Runs every read and write the configuration tool makes against the documents database and maps
 * the rows into business objects such as IStatus, IBetreff, IStempel and IDmsUser. Each method
 * creates its own typed table adapter or SqlCommand and points it at the one shared connection
 * from the connection controller's DocumentsConnection. Many methods close that shared connection
 * when they finish, so no method may assume it is still open after another has run. New status ids
 * come from the access controller's stored counter, raised to the table maximum when that is
 * higher and written back after the insert. The stored install scenario decides which description
 * columns are mapped and which fields file is loaded.
 */
namespace PeldeRel.Configuration.Data.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using Torderel.ConfigDB.Application;
    using Torderel.ConfigDB.Interfaces;
    using PeldeRel.Configuration.Data.Business;
    using PeldeRel.Configuration.Data.Database;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.OpCodes;
    using PeldeRel.Configuration.Interface.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.Framework.Environment;
    using Torderel.Framework.PlugInModel;
    using Framework = Torderel.Framework;

    using DataSetBoDmsTableAdapters = PeldeRel.Configuration.Data.Database.DataSetBoDmsTableAdapters;
    using DataSetDmsTableAdapters = PeldeRel.Configuration.Data.Database.DataSetDmsTableAdapters;
    using SqlClient = System.Data.SqlClient;

    /// <summary>
    /// DMS DataManger Klasse
    /// Sämtliche Abfragen aus SaperionDB werden hier ausgeführt.
    /// </summary>
    [Service(typeof(PeldeRel.Configuration.Interface.Services.IDmsDataManger))]
    public sealed class DmsDataManger : IDmsDataManger
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DmsDataManger"/> class.
        /// </summary>
        /// <param name="connectionController">Die Instanz des ConnectionController</param>
        /// <param name="saperionAccessController">Die Instanz des  SaperionAccessController </param>
        /// <param name="environmentManager">Die Instanz des EnvironmentManager</param>
        public DmsDataManger(
            [Framework.ServiceModel.ServiceDependency] PeldeRel.Configuration.Interface.Services.IConnectionController connectionController,
            [Framework.ServiceModel.ServiceDependency] PeldeRel.Configuration.Interface.Services.ISaperionAccessController saperionAccessController,
            [Framework.ServiceModel.ServiceDependency] Torderel.Framework.Environment.IEnvironmentManager environmentManager)
        {
            // Stores the three injected services for the life of the instance without a null
            // check, so a missing connection controller only shows up at the first database call;
            // GetFieldsList is the one method that tests the environment manager for null before
            // using it.
            this.ConnectionController = connectionController;
            this.SaperionAccessController = saperionAccessController;
            this.EnvironmentManager = environmentManager;
        }

        #region Properties

        /// <summary>Die ConnectionController Instanz</summary>
        private IConnectionController ConnectionController { get; set; }
        /// <summary> Die SaperionAccessController Instanz</summary>
        private ISaperionAccessController SaperionAccessController { get; set; }
        /// <summary> Die EnvironmentManager Instanz</summary>
        private IEnvironmentManager EnvironmentManager { get; set; }

        #endregion

        /// <summary> Methode ermittelt die Daten für den Dokumentstatus</summary>
        /// <returns>Dokumentstatus-Liste</returns>
        public IList<IStatus> GetDokumentstatusData()
        {
            // Opens a recorder scope named after this method. The using block disposes it on every
            // exit path, including an exception thrown by the fill below.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetDokumentstatusData", "PeldeRel.Configuration", this))
            {
                // The result is always a list and never null; it is empty when the table holds no
                // rows.
                IList<IStatus> list = new List<IStatus>();
                using (DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter dokustatusTableAdapter = new DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter())
                {
                    using (DataSetDms dokustatusDataSet = new DataSetDms())
                    {
                        // The adapter is pointed at the shared documents connection. The generated
                        // Fill opens a closed connection itself and restores its earlier state
                        // afterwards, so this works whether or not another call left the
                        // connection open.
                        dokustatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Loads every row of the document status table without a filter, so
                        // statuses that are not editable or were deactivated are included as well.
                        dokustatusTableAdapter.Fill(dokustatusDataSet.N_DOKU_STATUS);

                        foreach (DataSetDms.N_DOKU_STATUSRow row in dokustatusDataSet.N_DOKU_STATUS.Rows)
                        {
                            // One Status object is built per row, in the order the adapter returns
                            // them.
                            IStatus status = new Status();
                            status.StatusSysrowid = row.SYSROWID;
                            status.StatusId = row.DOKU_STATUS_ID;
                            status.StatusBez = row.DOKU_STATUS_BEZ;

                            // The flag columns hold text, and only the exact value "1" counts as
                            // set; "0", an empty string or NULL all give false. The null test has
                            // to come first because reading a typed column whose cell is NULL
                            // throws.
                            if (!row.IsDOKU_STATUS_KONTEXTNull() && row.DOKU_STATUS_KONTEXT == "1")
                            {
                                status.StatusKontext = true;
                            }
                            else
                            {
                                status.StatusKontext = false;
                            }

                            // KOLI follows the same rule as KONTEXT: true only for "1".
                            if (!row.IsDOKU_STATUS_KOLINull() && row.DOKU_STATUS_KOLI == "1")
                            {
                                status.StatusKoli = true;
                            }
                            else
                            {
                                status.StatusKoli = false;
                            }

                            // A NULL STANDARD column leaves StatusStandard at whatever default
                            // Status gives it. "1" maps to the standard marker text and every
                            // other value to "individuell". AddNewDokumentstatus later turns the
                            // marker text, or a raw "1", back into "1".
                            if (!row.IsDOKU_STATUS_STANDARDNull())
                            {
                                if (row.DOKU_STATUS_STANDARD == "1")
                                {
                                    status.StatusStandard = "TORDEREL";
                                }
                                else
                                {
                                    status.StatusStandard = "individuell";
                                }
                            }

                            // A NULL sort position also leaves StatusReihenfolge untouched instead
                            // of writing 0 into it.
                            if (!row.IsDOKU_STATUS_REIHENFOLGENull())
                            {
                                status.StatusReihenfolge = row.DOKU_STATUS_REIHENFOLGE;
                            }

                            // "1" marks a status as not editable; DeactivateDokumentstatus writes
                            // exactly this value.
                            if (!row.IsDOKU_STATUS_NICHTEDITIERBARNull() && row.DOKU_STATUS_NICHTEDITIERBAR == "1")
                            {
                                status.StatusNichteditierbar = true;
                            }
                            else
                            {
                                status.StatusNichteditierbar = false;
                            }

                            // This overload adds every row; the overload taking a bool applies the
                            // only filter.
                            list.Add(status);
                        }
                    }

                    // This closes the shared connection object owned by the connection controller,
                    // not a private copy, so a later plain SqlCommand needs the connection to be
                    // opened again before it can run.
                    dokustatusTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode ermittelt die Daten für den Dokumentstatus</summary>
        /// <param name="withNichtEditierbar">Bool</param>
        /// <returns>Dokumentstatus-Liste</returns>
        public IList<IStatus> GetDokumentstatusData(bool withNichtEditierbar)
        {
            // Uses the same column mapping as the parameterless overload, including the null-first
            // tests and the "1" rule. The only difference is the filter applied just before each
            // row is added.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetDokumentstatusData", "PeldeRel.Configuration", this))
            {
                IList<IStatus> list = new List<IStatus>();
                using (DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter dokustatusTableAdapter = new DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter())
                {
                    using (DataSetDms dokustatusDataSet = new DataSetDms())
                    {
                        // The adapter shares the documents connection; Fill opens it when needed.
                        dokustatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        dokustatusTableAdapter.Fill(dokustatusDataSet.N_DOKU_STATUS);

                        foreach (DataSetDms.N_DOKU_STATUSRow row in dokustatusDataSet.N_DOKU_STATUS.Rows)
                        {
                            IStatus status = new Status();
                            status.StatusSysrowid = row.SYSROWID;
                            status.StatusId = row.DOKU_STATUS_ID;
                            status.StatusBez = row.DOKU_STATUS_BEZ;

                            if (!row.IsDOKU_STATUS_KONTEXTNull() && row.DOKU_STATUS_KONTEXT == "1")
                            {
                                status.StatusKontext = true;
                            }
                            else
                            {
                                status.StatusKontext = false;
                            }

                            if (!row.IsDOKU_STATUS_KOLINull() && row.DOKU_STATUS_KOLI == "1")
                            {
                                status.StatusKoli = true;
                            }
                            else
                            {
                                status.StatusKoli = false;
                            }

                            if (!row.IsDOKU_STATUS_STANDARDNull())
                            {
                                if (row.DOKU_STATUS_STANDARD == "1")
                                {
                                    status.StatusStandard = "TORDEREL";
                                }
                                else
                                {
                                    status.StatusStandard = "individuell";
                                }
                            }

                            if (!row.IsDOKU_STATUS_REIHENFOLGENull())
                            {
                                status.StatusReihenfolge = row.DOKU_STATUS_REIHENFOLGE;
                            }

                            if (!row.IsDOKU_STATUS_NICHTEDITIERBARNull() && row.DOKU_STATUS_NICHTEDITIERBAR == "1")
                            {
                                status.StatusNichteditierbar = true;
                            }
                            else
                            {
                                status.StatusNichteditierbar = false;
                            }

                            // With withNichtEditierbar true every row is kept; with false, rows
                            // whose NICHTEDITIERBAR is "1" are dropped. Example: an editable
                            // status A and a deactivated status B give [A, B] for true and [A] for
                            // false.
                            if (withNichtEditierbar || !status.StatusNichteditierbar)
                            {
                                list.Add(status);
                            }
                        }
                    }

                    // Closes the shared connection after the list is complete.
                    dokustatusTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode ermittelt die Daten für den Belegstatus</summary>
        /// <returns>Belegstatus-Liste</returns>
        public IList<IStatus> GetBelegstatusData()
        {
            // Reads the receipt status table with the same rules as the document status reader:
            // only "1" sets KONTEXT, KOLI and NICHTEDITIERBAR, and a NULL STANDARD or REIHENFOLGE
            // leaves the property unset.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBelegstatusData", "PeldeRel.Configuration", this))
            {
                IList<IStatus> list = new List<IStatus>();
                using (DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter belegstatusTableAdapter = new DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter())
                {
                    using (DataSetDms belegstatusDataSet = new DataSetDms())
                    {
                        belegstatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Fills the typed receipt status table with every row, unfiltered.
                        belegstatusTableAdapter.Fill(belegstatusDataSet.N_BELEG_STATUS);

                        foreach (DataSetDms.N_BELEG_STATUSRow row in belegstatusDataSet.N_BELEG_STATUS.Rows)
                        {
                            IStatus status = new Status();
                            status.StatusSysrowid = row.SYSROWID;
                            status.StatusId = row.BELEG_STATUS_ID;
                            status.StatusBez = row.BELEG_STATUS_BEZ;

                            // The null test comes before the comparison because reading a NULL
                            // typed column throws.
                            if (!row.IsBELEG_STATUS_KONTEXTNull() && row.BELEG_STATUS_KONTEXT == "1")
                            {
                                status.StatusKontext = true;
                            }
                            else
                            {
                                status.StatusKontext = false;
                            }

                            if (!row.IsBELEG_STATUS_KOLINull() && row.BELEG_STATUS_KOLI == "1")
                            {
                                status.StatusKoli = true;
                            }
                            else
                            {
                                status.StatusKoli = false;
                            }

                            // "1" gives the standard marker text, any other non-null value
                            // "individuell", and NULL leaves the property as Status creates it.
                            if (!row.IsBELEG_STATUS_STANDARDNull())
                            {
                                if (row.BELEG_STATUS_STANDARD == "1")
                                {
                                    status.StatusStandard = "TORDEREL";
                                }
                                else
                                {
                                    status.StatusStandard = "individuell";
                                }
                            }

                            if (!row.IsBELEG_STATUS_REIHENFOLGENull())
                            {
                                status.StatusReihenfolge = row.BELEG_STATUS_REIHENFOLGE;
                            }

                            // Rows that DeactivateBelegstatus touched carry "1" here.
                            if (!row.IsBELEG_STATUS_NICHTEDITIERBARNull() && row.BELEG_STATUS_NICHTEDITIERBAR == "1")
                            {
                                status.StatusNichteditierbar = true;
                            }
                            else
                            {
                                status.StatusNichteditierbar = false;
                            }

                            list.Add(status);
                        }
                    }

                    // Closes the shared connection held by the connection controller.
                    belegstatusTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode ermittelt die Daten für den Belegstatus</summary>
        /// <param name="withNichtEditierbar">bool</param>
        /// <returns>Belegstatus-Liste</returns>
        public IList<IStatus> GetBelegstatusData(bool withNichtEditierbar)
        {
            // Receipt status counterpart of GetDokumentstatusData(bool): the same mapping followed
            // by the same filter on the not-editable flag.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBelegstatusData", "PeldeRel.Configuration", this))
            {
                IList<IStatus> list = new List<IStatus>();
                using (DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter belegstatusTableAdapter = new DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter())
                {
                    using (DataSetDms belegstatusDataSet = new DataSetDms())
                    {
                        belegstatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        belegstatusTableAdapter.Fill(belegstatusDataSet.N_BELEG_STATUS);

                        foreach (DataSetDms.N_BELEG_STATUSRow row in belegstatusDataSet.N_BELEG_STATUS.Rows)
                        {
                            IStatus status = new Status();
                            status.StatusSysrowid = row.SYSROWID;
                            status.StatusId = row.BELEG_STATUS_ID;
                            status.StatusBez = row.BELEG_STATUS_BEZ;

                            if (!row.IsBELEG_STATUS_KONTEXTNull() && row.BELEG_STATUS_KONTEXT == "1")
                            {
                                status.StatusKontext = true;
                            }
                            else
                            {
                                status.StatusKontext = false;
                            }

                            if (!row.IsBELEG_STATUS_KOLINull() && row.BELEG_STATUS_KOLI == "1")
                            {
                                status.StatusKoli = true;
                            }
                            else
                            {
                                status.StatusKoli = false;
                            }

                            if (!row.IsBELEG_STATUS_STANDARDNull())
                            {
                                if (row.BELEG_STATUS_STANDARD == "1")
                                {
                                    status.StatusStandard = "TORDEREL";
                                }
                                else
                                {
                                    status.StatusStandard = "individuell";
                                }
                            }

                            if (!row.IsBELEG_STATUS_REIHENFOLGENull())
                            {
                                status.StatusReihenfolge = row.BELEG_STATUS_REIHENFOLGE;
                            }

                            if (!row.IsBELEG_STATUS_NICHTEDITIERBARNull() && row.BELEG_STATUS_NICHTEDITIERBAR == "1")
                            {
                                status.StatusNichteditierbar = true;
                            }
                            else
                            {
                                status.StatusNichteditierbar = false;
                            }

                            // Keeps a row when all rows are requested or when it is editable, so a
                            // deactivated receipt status is returned only for true.
                            if (withNichtEditierbar || !status.StatusNichteditierbar)
                            {
                                list.Add(status);
                            }
                        }
                    }

                    belegstatusTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode setzt die Daten für den Dokumentstatus</summary>
        /// <param name="list">Status-Liste</param>
        public void SetDokumentstatus(IList<IStatus> list)
        {
            // Writes KONTEXT, KOLI and REIHENFOLGE for each entry with its own UPDATE keyed by
            // SYSROWID. No transaction surrounds the loop, so if one statement throws, earlier
            // rows stay changed and later ones are not touched. An empty list sends no statement.
            // The name, STANDARD and NICHTEDITIERBAR are never written here.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetDokumentstatus", "PeldeRel.Configuration", this, list))
            {
                foreach (IStatus status in list)
                {
                    // A fresh command is created and disposed for each status in the list.
                    using (SqlClient.SqlCommand setCommand = new SqlClient.SqlCommand())
                    {
                        setCommand.CommandType = CommandType.Text;
                        setCommand.CommandText = "UPDATE N_DOKU_STATUS SET DOKU_STATUS_KONTEXT = @DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI = @DOKU_STATUS_KOLI, DOKU_STATUS_REIHENFOLGE = @DOKU_STATUS_REIHENFOLGE WHERE SYSROWID = @SYSROWID";
                        // AddWithValue infers a bit parameter from the bool, so true is sent as 1
                        // and false as 0, which is the value the readers test for as "1".
                        setCommand.Parameters.AddWithValue("@DOKU_STATUS_KONTEXT", status.StatusKontext);
                        setCommand.Parameters.AddWithValue("@DOKU_STATUS_KOLI", status.StatusKoli);
                        setCommand.Parameters.AddWithValue("@DOKU_STATUS_REIHENFOLGE", status.StatusReihenfolge);
                        // The key is the row id read by GetDokumentstatusData. An id that matches
                        // no row changes nothing and raises no error.
                        setCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                        // Unlike the table adapters, a bare SqlCommand does not open its
                        // connection, so ExecuteNonQuery needs the shared connection to be open
                        // already.
                        setCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        setCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary> Methode setzt die Daten für den Rp </summary>
        /// <param name="list">Status-Liste</param>
        public void SetBelegstatus(IList<IStatus> list)
        {
            // Receipt status counterpart of SetDokumentstatus: one keyed UPDATE per entry, no
            // transaction, and nothing sent for an empty list.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetBelegstatus", "PeldeRel.Configuration", this, list))
            {
                foreach (IStatus status in list)
                {
                    using (SqlClient.SqlCommand setCommand = new SqlClient.SqlCommand())
                    {
                        setCommand.CommandType = CommandType.Text;
                        setCommand.CommandText = "UPDATE N_BELEG_STATUS SET BELEG_STATUS_KONTEXT = @BELEG_STATUS_KONTEXT, BELEG_STATUS_KOLI = @BELEG_STATUS_KOLI, BELEG_STATUS_REIHENFOLGE = @BELEG_STATUS_REIHENFOLGE WHERE SYSROWID = @SYSROWID";
                        // The bool flags become bit parameters, so true arrives as 1.
                        setCommand.Parameters.AddWithValue("@BELEG_STATUS_KONTEXT", status.StatusKontext);
                        setCommand.Parameters.AddWithValue("@BELEG_STATUS_KOLI", status.StatusKoli);
                        setCommand.Parameters.AddWithValue("@BELEG_STATUS_REIHENFOLGE", status.StatusReihenfolge);
                        setCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                        // ExecuteNonQuery needs the shared connection to be open already; the
                        // command does not open it.
                        setCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        setCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary> Methode setzt die Daten für den Rp für uMarkt </summary>
        public void SetBelegstatusForUMarktRp()
        {
            // Clears KONTEXT and KOLI on every receipt status row in one statement. There is no
            // WHERE clause, so rows that are not editable are reset as well.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetBelegstatusForUMarktRP", "PeldeRel.Configuration", this))
            {
                using (SqlClient.SqlCommand setCommand = new SqlClient.SqlCommand())
                {
                    setCommand.CommandType = CommandType.Text;
                    setCommand.CommandText = "UPDATE N_BELEG_STATUS SET BELEG_STATUS_KONTEXT = 0, BELEG_STATUS_KOLI = 0";

                    setCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Runs as a single statement against the shared connection, which must already
                    // be open.
                    setCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode setzt die Daten für den Rp für uMarkt </summary>
        public void SetDokumentstatusForUMarktRp()
        {
            // Document status counterpart: clears both flags on every row of the table in one
            // statement.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetDokumentstatusForUMarktRP", "PeldeRel.Configuration", this))
            {
                using (SqlClient.SqlCommand setCommand = new SqlClient.SqlCommand())
                {
                    setCommand.CommandType = CommandType.Text;
                    setCommand.CommandText = "UPDATE N_DOKU_STATUS SET DOKU_STATUS_KONTEXT = 0, DOKU_STATUS_KOLI = 0";

                    setCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The shared connection must already be open for ExecuteNonQuery.
                    setCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode benennt den Dokumentstatus um </summary>
        /// <param name="status">Status</param>
        public void RenameDokumentstatus(IStatus status)
        {
            // Writes only the display name; order and flags stay as they are. ExistDokumentstatus,
            // DeleteDokumentstatus and ExistDocumentsWithDokumentstatus all work with the name, so
            // a rename changes what those calls find.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "RenameDokumentstatus", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand updateCommand = new SqlClient.SqlCommand())
                {
                    updateCommand.CommandType = CommandType.Text;
                    updateCommand.CommandText = "UPDATE N_DOKU_STATUS SET DOKU_STATUS_BEZ = @DOKU_STATUS_BEZ WHERE SYSROWID = @SYSROWID";
                    updateCommand.Parameters.AddWithValue("@DOKU_STATUS_BEZ", status.StatusBez);
                    updateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    updateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // If no row matches SYSROWID, the statement changes nothing and reports no
                    // error.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode speichert die Reihenfolge des Dokumentstatus </summary>
        /// <param name="status">Status</param>
        public void SaveReihenfolgeDokumentstatus(IStatus status)
        {
            // Stores the sort value exactly as given. Other rows are not shifted, so two statuses
            // keep the same position unless the caller renumbers them.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SaveReihenfolgeDokumentstatus", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand updateCommand = new SqlClient.SqlCommand())
                {
                    updateCommand.CommandType = CommandType.Text;
                    updateCommand.CommandText = "UPDATE N_DOKU_STATUS SET DOKU_STATUS_REIHENFOLGE = @DOKU_STATUS_REIHENFOLGE WHERE SYSROWID = @SYSROWID";
                    updateCommand.Parameters.AddWithValue("@DOKU_STATUS_REIHENFOLGE", status.StatusReihenfolge);
                    updateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    updateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // One statement per call. A caller moving several statuses calls this once for
                    // each of them.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode speichert die Reihenfolge des Belegstatus </summary>
        /// <param name="status">Status</param>
        public void SaveReihenfolgeBelegstatus(IStatus status)
        {
            // Receipt status version of SaveReihenfolgeDokumentstatus: the value is written as
            // given and no other row is renumbered.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SaveReihenfolgeBelegstatus", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand updateCommand = new SqlClient.SqlCommand())
                {
                    updateCommand.CommandType = CommandType.Text;
                    updateCommand.CommandText = "UPDATE N_BELEG_STATUS SET BELEG_STATUS_REIHENFOLGE = @BELEG_STATUS_REIHENFOLGE WHERE SYSROWID = @SYSROWID";
                    updateCommand.Parameters.AddWithValue("@BELEG_STATUS_REIHENFOLGE", status.StatusReihenfolge);
                    updateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    updateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The shared connection must be open; the command does not open it.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode speichert die Kontext- und Koli-Änderungen DokumentStatus </summary>
        /// <param name="status">Status</param>
        public void SaveDokuStatusKontextOrKoliChanges(IStatus status)
        {
            // Updates only KONTEXT and KOLI of one document status, sent as bit parameters, so
            // true becomes 1.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SaveDokuStatusKontextOrKoliChanges", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand updateCommand = new SqlClient.SqlCommand())
                {
                    updateCommand.CommandType = CommandType.Text;
                    updateCommand.CommandText = "UPDATE N_DOKU_STATUS SET DOKU_STATUS_KONTEXT = @DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI = @DOKU_STATUS_KOLI WHERE SYSROWID = @SYSROWID";
                    updateCommand.Parameters.AddWithValue("@DOKU_STATUS_KONTEXT", status.StatusKontext);
                    updateCommand.Parameters.AddWithValue("@DOKU_STATUS_KOLI", status.StatusKoli);
                    updateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    updateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Keyed by SYSROWID; a row id that is not found changes nothing.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode speichert die Kontext- und Koli-Änderungen BelegStatus </summary>
        /// <param name="status">Status</param>
        public void SaveBelegStatusKontextOrKoliChanges(IStatus status)
        {
            // Receipt status counterpart of SaveDokuStatusKontextOrKoliChanges, writing the two
            // flags for one row.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SaveBelegStatusKontextOrKoliChanges", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand updateCommand = new SqlClient.SqlCommand())
                {
                    updateCommand.CommandType = CommandType.Text;
                    updateCommand.CommandText = "UPDATE N_BELEG_STATUS SET BELEG_STATUS_KONTEXT = @BELEG_STATUS_KONTEXT, BELEG_STATUS_KOLI = @BELEG_STATUS_KOLI WHERE SYSROWID = @SYSROWID";
                    updateCommand.Parameters.AddWithValue("@BELEG_STATUS_KONTEXT", status.StatusKontext);
                    updateCommand.Parameters.AddWithValue("@BELEG_STATUS_KOLI", status.StatusKoli);
                    updateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    updateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Runs on the shared connection, which has to be open at this point.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode für das Deaktivieren des Dokumentstatus </summary>
        /// <param name="status">Status</param>
        public void DeactivateDokumentstatus(IStatus status)
        {
            // Deactivation keeps the row. It clears both flags, marks the row as not editable and
            // sets SYSINDEXSTATE to 65002. GetDokumentstatusData(false) then leaves it out through
            // the not-editable test, and GetDokuStatusDataForCombo leaves it out because it keeps
            // only rows whose SYSINDEXSTATE is below 65002.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "DeactivateDokumentstatus", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand deactivateCommand = new SqlClient.SqlCommand())
                {
                    deactivateCommand.CommandType = CommandType.Text;
                    deactivateCommand.CommandText = "UPDATE N_DOKU_STATUS SET DOKU_STATUS_KONTEXT = 0, DOKU_STATUS_KOLI = 0, DOKU_STATUS_NICHTEDITIERBAR = 1, SYSINDEXSTATE = 65002 WHERE SYSROWID = @SYSROWID";
                    deactivateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    deactivateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // One row is changed, found by its SYSROWID.
                    deactivateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode für das Deaktivieren des Belegstatus </summary>
        /// <param name="status">Status</param>
        public void DeactivateBelegstatus(IStatus status)
        {
            // Same change as DeactivateDokumentstatus on the receipt status table. The command
            // text is built from two literals joined into one statement.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "DeactivateBelegstatus", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand deactivateCommand = new SqlClient.SqlCommand())
                {
                    deactivateCommand.CommandType = CommandType.Text;
                    deactivateCommand.CommandText = "UPDATE N_BELEG_STATUS SET BELEG_STATUS_KONTEXT = 0, BELEG_STATUS_KOLI = 0" + ",BELEG_STATUS_NICHTEDITIERBAR = 1, SYSINDEXSTATE = 65002 WHERE SYSROWID = @SYSROWID";
                    deactivateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    deactivateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The shared connection must already be open for the command to run.
                    deactivateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode zum Umbenennen eines Belegstatus </summary>
        /// <param name="status">Status</param>
        public void RenameBelegstatus(IStatus status)
        {
            // Writes only the receipt status name. ExistBelegstatus and
            // ExistDocumentsWithBelegStatus look rows up by this name.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "RenameBelegstatus", "PeldeRel.Configuration", this, status))
            {
                using (SqlClient.SqlCommand updateCommand = new SqlClient.SqlCommand())
                {
                    updateCommand.CommandType = CommandType.Text;
                    updateCommand.CommandText = "UPDATE N_BELEG_STATUS SET BELEG_STATUS_BEZ = @BELEG_STATUS_BEZ WHERE SYSROWID = @SYSROWID";
                    updateCommand.Parameters.AddWithValue("@BELEG_STATUS_BEZ", status.StatusBez);
                    updateCommand.Parameters.AddWithValue("@SYSROWID", status.StatusSysrowid);

                    updateCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The update is keyed by SYSROWID, so the new name may equal another row's
                    // name unless ExistBelegstatus was consulted first.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary> Methode zum Löschen eines Dokumentstatus</summary>
        /// <param name="status">Status</param>
        public void DeleteDokumentstatus(IStatus status)
        {
            // Removes the row through the adapter's Delete query, passing the status id and name;
            // unlike deactivation, nothing of the row remains. This method does not check whether
            // documents still use the status; ExistDocumentsWithDokumentstatus answers that
            // separately.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "DeleteDokumentstatus", "PeldeRel.Configuration", this))
            {
                using (DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter dokuStatusTableAdapter = new DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter())
                {
                    dokuStatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Both id and name are passed, so a name changed in memory but not saved can
                    // miss the stored row.
                    dokuStatusTableAdapter.Delete(status.StatusId, status.StatusBez);
                    dokuStatusTableAdapter.Connection.Close();
                }
            }
        }

        /// <summary> Methode zum Löschen eines Belegstatus </summary>
        /// <param name="status">Status</param>
        public void DeleteBelegstatus(IStatus status)
        {
            // Receipt status counterpart of DeleteDokumentstatus, passing id and name to the
            // adapter's Delete.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "DeleteBelegstatus", "PeldeRel.Configuration", this))
            {
                using (DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter belegStatusTableAdapter = new DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter())
                {
                    belegStatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Runs through the adapter, which opens the shared connection when it is
                    // closed.
                    belegStatusTableAdapter.Delete(status.StatusId, status.StatusBez);
                    belegStatusTableAdapter.Connection.Close();
                }
            }
        }

        /// <summary> Methode prüft, ob es den Dokumentstatus schon in der Saperion-Datenbank gibt. (true ja / false nein) </summary>
        /// <param name="status">Status</param>
        /// <returns>bool</returns>
        public bool ExistDokumentstatus(IStatus status)
        {
            // Asks the adapter's ExistEntry query with the status name as the only argument and
            // reports whether any row came back.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "ExistDokumentstatus", "PeldeRel.Configuration", this))
            {
                using (var ds = new DataSetDms())
                {
                    using (var dokuStatusTableAdapter = new DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter())
                    {
                        dokuStatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The adapter is disposed right after the fill, while the dataset stays
                        // alive until its count has been read.
                        dokuStatusTableAdapter.ExistEntry(ds.N_DOKU_STATUS, status.StatusBez);
                    }

                    // Any returned row gives true. The using block disposes the dataset whichever
                    // return runs.
                    if (ds.N_DOKU_STATUS.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary> Methode prüft, ob es den Belegstatus schon in der Saperion-Datenbank gibt. (true ja / false nein) </summary>
        /// <param name="status">Status</param>
        /// <returns>bool</returns>
        public bool ExistBelegstatus(IStatus status)
        {
            // Receipt status counterpart of ExistDokumentstatus, looking the status up by name
            // only.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "ExistBelegstatus", "PeldeRel.Configuration", this))
            {
                using (var ds = new DataSetDms())
                {
                    using (var belegStatusTableAdapter = new DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter())
                    {
                        belegStatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Only StatusBez is passed, so id and other fields play no part in the
                        // check.
                        belegStatusTableAdapter.ExistEntry(ds.N_BELEG_STATUS, status.StatusBez);
                    }

                    if (ds.N_BELEG_STATUS.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary> Methode zum Hinzufügen einer neuen DokumentStatusEntry </summary>
        /// <param name="dokumentstatus">Neuer Dokumentstatus</param>
        public void AddNewDokumentstatus(IStatus dokumentstatus)
        {
            // A null argument is ignored without error. Otherwise the method works out a sort
            // position and a new id, inserts one row, and then stores the new id as the counter
            // value.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "AddNewDokumentstatus", "PeldeRel.Configuration", this, dokumentstatus))
            {
                if (dokumentstatus != null)
                {
                    // Hole größte Reihenfolgen-Zahl
                    int reihenfolge;
                   
                    // A position given by the caller is stored unchanged: it is lowered by one
                    // here and raised by one in the Insert, so 4 becomes 3 and is written as 4.
                    // Zero or a negative value takes the highest position in the table instead, so
                    // a table whose top value is 7 gets the new row at 8.
                    if (dokumentstatus.StatusReihenfolge > 0)
                    {
                        reihenfolge = dokumentstatus.StatusReihenfolge - 1;
                    }
                    else
                    {
                        using (var getReihenfolgeCommand = new SqlClient.SqlCommand())
                        {
                            getReihenfolgeCommand.CommandType = CommandType.Text;
                            getReihenfolgeCommand.CommandText = "select top 1 DOKU_STATUS_REIHENFOLGE from N_DOKU_STATUS order by DOKU_STATUS_REIHENFOLGE desc";
                            getReihenfolgeCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            // ExecuteScalar returns the first column of the top row. The int cast
                            // needs the table to hold at least one row with a position, since an
                            // empty result comes back as null.
                            reihenfolge = (int)getReihenfolgeCommand.ExecuteScalar();
                        }
                    }

                    // The row uid is the 32 hex digits of a new GUID without dashes, followed by
                    // twelve zeros, 44 characters in all. It stays lower case here, while the
                    // description methods upper-case theirs.
                    var uid = System.Guid.NewGuid().ToString().Replace("-", string.Empty) + "000000000000";

                    // Gespeicherten UXID Wert ziehen
                    var dokuStatusId = this.SaperionAccessController.GetUxId("N_DOKU_STATUS.DOKU_STATUS_ID");

                    // Reads the highest id already in the table, so a stored counter lower than
                    // existing ids cannot produce a duplicate. Example: counter 12 and table
                    // maximum 15 use 15, and the row gets 16; counter 20 and maximum 15 give 21.
                    using (var getIdCommand = new SqlClient.SqlCommand())
                    {
                        getIdCommand.CommandType = CommandType.Text;
                        getIdCommand.CommandText = "select top 1 DOKU_STATUS_ID from N_DOKU_STATUS order by DOKU_STATUS_ID desc";
                        getIdCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Like the position query, the cast needs at least one row in the table.
                        var maxId = (int)getIdCommand.ExecuteScalar();

                        // Wenn gefundene ID größer ist, dann benutze diese
                        if (maxId > dokuStatusId)
                        {
                            dokuStatusId = maxId;
                        }
                    }

                    // IStatus Bool Kontext in "1" und "0" konvertieren für SQL
                    var kontext = bool.Parse(dokumentstatus.StatusKontext.ToString()) ? "1" : "0";
                    // The bool is printed as "True" or "False" and parsed back, so the result is
                    // simply "1" for true and "0" for false.
                    var koli = bool.Parse(dokumentstatus.StatusKoli.ToString()) ? "1" : "0";

                    // IStatus string TORDEREL für SQL in 1 konvertieren, für alles andere 0
                    string statusbez = "0";
                    // Both the marker text produced by the readers and a raw "1" count as
                    // standard; null, "individuell" or any other text stores "0".
                    if (dokumentstatus.StatusStandard == "TORDEREL" || dokumentstatus.StatusStandard == "1")
                    {
                        statusbez = "1";
                    }

                    using (DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter dataSetTableAdapter = new DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter())
                    {
                        dataSetTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The arguments are positional and follow the generated adapter's
                        // signature: id, name, a literal 0, kontext, koli, standard, position, "0"
                        // for not editable, uid, current user and local time. A newly added status
                        // is therefore always editable.
                        dataSetTableAdapter.Insert(
                        dokuStatusId + 1,
                        dokumentstatus.StatusBez,
                        0,
                        kontext,
                        koli,
                        statusbez,
                        reihenfolge + 1,
                        "0",
                        uid,
                        this.SaperionAccessController.GetCurrentUser(),
                        DateTime.Now);

                        // The counter below is written only after the insert has returned, so an
                        // insert that throws leaves the stored counter unchanged.
                        dataSetTableAdapter.Connection.Close();
                    }

                    // UXID-Wert updaten
                    this.SaperionAccessController.SetUxId("N_DOKU_STATUS.DOKU_STATUS_ID", dokuStatusId + 1);
                }
            }
        }

        /// <summary> Methode zum Hinzufügen einer neuen BelegStatusEntry </summary>
        /// <param name="belegstatus">Neuer Belegstatus</param>
        public void AddNewBelegstatus(IStatus belegstatus)
        {
            // Same steps as AddNewDokumentstatus on the receipt tables: sort position, id taken
            // from the counter or the table maximum, uid, flag conversion, insert, and finally the
            // counter update. A null argument does nothing.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "AddNewBelegstatus", "PeldeRel.Configuration", this, belegstatus))
            {
                if (belegstatus != null)
                {
                    // Hole größte Reihenfolgen-Zahl
                    int reihenfolge;

                    // A positive caller value ends up stored unchanged, for example 3 → 2 →
                    // inserted as 3; otherwise the table's highest position plus one is used.
                    if (belegstatus.StatusReihenfolge > 0)
                    {
                        reihenfolge = belegstatus.StatusReihenfolge - 1;
                    }
                    else
                    {
                        using (var getReihenfolgeCommand = new SqlClient.SqlCommand())
                        {
                            getReihenfolgeCommand.CommandType = CommandType.Text;
                            getReihenfolgeCommand.CommandText = "select top 1 BELEG_STATUS_REIHENFOLGE from N_BELEG_STATUS order by BELEG_STATUS_REIHENFOLGE desc";
                            getReihenfolgeCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            // The int cast needs at least one row in the receipt status table.
                            reihenfolge = (int)getReihenfolgeCommand.ExecuteScalar();
                        }
                    }

                    // A 44-character uid made of the GUID's 32 hex digits and twelve zeros, left
                    // in lower case.
                    var uid = System.Guid.NewGuid().ToString().Replace("-", string.Empty) + "000000000000";

                    // Gespeicherten UXID Wert ziehen
                    var dokuStatusId = this.SaperionAccessController.GetUxId("N_BELEG_STATUS.BELEG_STATUS_ID");

                    // The local named dokuStatusId holds the receipt status id here. It ends up as
                    // the larger of the stored counter and the table maximum.
                    using (var getIdCommand = new SqlClient.SqlCommand())
                    {
                        getIdCommand.CommandType = CommandType.Text;
                        getIdCommand.CommandText = "select top 1 BELEG_STATUS_ID from N_BELEG_STATUS order by BELEG_STATUS_ID desc";
                        getIdCommand.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        var maxId = (int)getIdCommand.ExecuteScalar();

                        // Wenn gefundene ID größer ist, dann benutze diese
                        if (maxId > dokuStatusId)
                        {
                            dokuStatusId = maxId;
                        }
                    }

                    // IStatus Bool Kontext in "1" und "0" konvertieren für SQL
                    var kontext = bool.Parse(belegstatus.StatusKontext.ToString()) ? "1" : "0";
                    // Converted through the bool's text form, so true gives "1" and false "0".
                    var koli = bool.Parse(belegstatus.StatusKoli.ToString()) ? "1" : "0";

                    // IStatus string TORDEREL für SQL in 1 konvertieren, für alles andere 0
                    string statusbez = "0";
                    // The marker text or "1" store "1"; everything else, null included, stores
                    // "0".
                    if (belegstatus.StatusStandard == "TORDEREL" || belegstatus.StatusStandard == "1")
                    {
                        statusbez = "1";
                    }

                    using (DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter dataSetTableAdapter = new DataSetDmsTableAdapters.N_BELEG_STATUSTableAdapter())
                    {
                        dataSetTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The receipt adapter's Insert takes its arguments in a different order
                        // from the document one: name, id, uid, kontext, koli, standard, "0" for
                        // not editable, position, time, user and a literal 0. Reordering them to
                        // match the other method would shift values into the wrong columns.
                        dataSetTableAdapter.Insert(
                        belegstatus.StatusBez,
                        dokuStatusId + 1,
                        uid,
                        kontext,
                        koli,
                        statusbez,
                        "0",
                        reihenfolge + 1,
                        DateTime.Now,
                        this.SaperionAccessController.GetCurrentUser(),
                        0);

                        // The counter update that follows runs only after this insert has
                        // succeeded.
                        dataSetTableAdapter.Connection.Close();
                    }

                    // UXID-Wert updaten
                    this.SaperionAccessController.SetUxId("N_BELEG_STATUS.BELEG_STATUS_ID", dokuStatusId + 1);
                }
            }
        }

        /// <summary> Methode ermittelt die Daten für das storage-Feld </summary>
        /// <param name="spalte">Wo-Status</param>
        /// <param name="wert">Wo-Statuswert</param>
        /// <returns>Filter-Lisyte</returns>
        public IList<IFilter> GetFilterWhereStatusChange(string spalte, string wert)
        {
            // Fills the Filter table through a query that takes a column name and a value, then
            // keeps only rows whose standard flag is false. Example: a row with standard false, an
            // empty LANGNAME and name X becomes Ersteller "Kanzleiweit" and Filtername X.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetFilterWhereDokuStatusChange", "PeldeRel.Configuration", this))
            {
                IList<IFilter> list = new List<IFilter>();
                using (DataSetDmsTableAdapters.FilterTableAdapter filterTableAdapter = new DataSetDmsTableAdapters.FilterTableAdapter())
                {
                    using (DataSetDms filterDataSet = new DataSetDms())
                    {
                        filterTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Both strings go to the adapter's query unchanged; this method does not
                        // check them.
                        filterTableAdapter.Fill(filterDataSet.Filter, spalte, wert);

                        foreach (DataSetDms.FilterRow row in filterDataSet.Filter)
                        {
                            // Rows with the standard flag set are skipped entirely.
                            if (row.standard == false)
                            {
                                IFilter filter = new Filter();
                                // Null and empty LANGNAME are both shown as "Kanzleiweit".
                                filter.Ersteller = string.IsNullOrEmpty(row.LANGNAME) ? "Kanzleiweit" : row.LANGNAME;
                                filter.Filtername = row.name;
                                list.Add(filter);
                            }
                        }
                    }

                    // Closes the shared connection once the list has been built.
                    filterTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode, die zurückgibt, welche Dokumente den gleichen DokuStatus haben </summary>
        /// <param name="status">status</param>
        /// <returns>Stringlist DokuNr</returns>
        public IList<string> ExistDocumentsWithDokumentstatus(IStatus status)
        {
            // Returns the document numbers that FillByStatus finds for the status name, as
            // strings. A null status or no match gives an empty list, never null.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "ExistDocumentsWithStatus", "PeldeRel.Configuration", this, status))
            {
                IList<string> list = new List<string>();

                if (status != null)
                {
                    using (DataSetDmsTableAdapters.I_ARCHIVTableAdapter tableAdapter = new DataSetDmsTableAdapters.I_ARCHIVTableAdapter())
                    {
                        using (DataSetDms ds = new DataSetDms())
                        {
                            tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            // The lookup uses StatusBez, not the id, so it finds documents by the
                            // name currently stored with them.
                            tableAdapter.FillByStatus(ds.I_ARCHIV, status.StatusBez);

                            if (ds.I_ARCHIV.Count > 0)
                            {
                                foreach (DataSetDms.I_ARCHIVRow row in ds.I_ARCHIV)
                                {
                                    // Each number is converted with int.ToString, so the list
                                    // carries plain decimal text such as "1042".
                                    list.Add(row.DOKU_NR.ToString());
                                }
                            }
                        }

                        tableAdapter.Connection.Close();
                    }
                }

                return list;
            }
        }

        /// <summary>Methode, die zurückgibt, welche Dokumente den gleichen BelegStatus haben</summary>
        /// <param name="status">status</param>
        /// <returns>Stringlist BelegNr</returns>
        public IList<string> ExistDocumentsWithBelegStatus(IStatus status)
        {
            // Receipt counterpart: the receipt numbers whose status name matches, empty for a null
            // status.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "ExistDocumentsWithBelegStatus", "PeldeRel.Configuration", this, status))
            {
                IList<string> list = new List<string>();

                if (status != null)
                {
                    using (DataSetDmsTableAdapters.I_BELEGTableAdapter tableAdapter = new DataSetDmsTableAdapters.I_BELEGTableAdapter())
                    {
                        using (DataSetDms ds = new DataSetDms())
                        {
                            tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            // Uses the status name, like the document version.
                            tableAdapter.FillByStatus(ds.I_BELEG, status.StatusBez);

                            if (ds.I_BELEG.Count > 0)
                            {
                                foreach (DataSetDms.I_BELEGRow row in ds.I_BELEG)
                                {
                                    list.Add(row.BELEG_NR.ToString());
                                }
                            }
                        }

                        tableAdapter.Connection.Close();
                    }
                }

                return list;
            }
        }

        /// <summary> Methode, die einen NEUEN Betreff erzeugt </summary>
        /// <returns>Betreff</returns>
        public IBetreff CreateNewBetreff()
        {
            // Builds an unsaved Betreff with ArpRegisterId, ArpOrdnerId and ArpBereichId set to 0;
            // nothing is written to the database.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "CreateNewBetreff", "PeldeRel.Configuration", this))
            {
                IBetreff betreff = new Betreff();
                betreff.ArpRegisterId = 0;
                betreff.ArpOrdnerId = 0;
                betreff.ArpBereichId = 0;

                return betreff;
            }
        }

        /// <summary> Methode, die einen NEUEN Betreff erzeugt </summary>
        /// <returns>boBetreff</returns>
        public IBoBetreff CreateNewBoBetreff()
        {
            // Bo version of CreateNewBetreff. Here ArpBereichId comes from GetBoDefaultBereichId,
            // which queries the database and yields 0 unless exactly one area row exists.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "CreateNewBoBetreff", "PeldeRel.Configuration", this))
            {
                IBoBetreff boBetreff = new BoBetreff();
                boBetreff.ArpRegisterId = 0;
                boBetreff.ArpOrdnerId = 0;
                boBetreff.ArpBereichId = this.GetBoDefaultBereichId();

                return boBetreff;
            }
        }

        /// <summary> Methode, die eine Dictionaly für eine Combo erzeugt </summary>
        /// <returns>Dictionary int = DokuStatusId string = DokuStatusBez</returns>
        public IDictionary<int, string> GetDokuStatusDataForCombo()
        {
            // Builds an id-to-name map of document statuses for a combo box. It keeps only rows
            // whose SYSINDEXSTATE is below 65002, which drops statuses set to that value by
            // DeactivateDokumentstatus. Dictionary.Add throws ArgumentException on a repeated key,
            // so two rows with the same DOKU_STATUS_ID make the call fail.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetDokuStatusDataForCombo", "PeldeRel.Configuration", this))
            {
                IDictionary<int, string> list = new Dictionary<int, string>();
                using (DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter tableAdapter = new DataSetDmsTableAdapters.N_DOKU_STATUSTableAdapter())
                {
                    using (DataSetDms ds = new DataSetDms())
                    {
                        tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Loads all rows; the filtering happens in the loop below, not in the
                        // query.
                        tableAdapter.Fill(ds.N_DOKU_STATUS);

                        foreach (DataSetDms.N_DOKU_STATUSRow row in ds.N_DOKU_STATUS.Rows)
                        {
                            if (row.SYSINDEXSTATE < 65002)
                            {
                                list.Add(row.DOKU_STATUS_ID, row.DOKU_STATUS_BEZ);
                            }
                        }
                    }

                    tableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Link zur Saperion Datenbank herstellen und bekomme eine Auflistung der Beschreibungen</summary>
        /// <returns>Liste von Beschreibungen</returns>
        public IList<IBetreff> GetBetreffList()
        {
            // Reads every description row and maps it into a Betreff. The incoming and outgoing
            // document columns are mapped only when IsBo is false; in install scenario 6 those
            // properties keep their defaults.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBetreffList", "PeldeRel.Configuration", this))
            {
                IList<IBetreff> list;
                using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                {
                    using (DataSetDms betreffDataSet = new DataSetDms())
                    {
                        betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Loads the whole description table without a filter.
                        betreffExtTableAdapter.Fill(betreffDataSet.N_BETREFF_EXT);
                        list = new List<IBetreff>();
                        foreach (DataSetDms.N_BETREFF_EXTRow row in betreffDataSet.N_BETREFF_EXT)
                        {
                            IBetreff betreff = new Betreff();
                            betreff.ArpBereichBez = row.ARP_BEREICH_BEZ;
                            betreff.ArpBereichId = row.ARP_BEREICH_ID;
                            betreff.ArpOrdnerBez = row.ARP_ORDNER_BEZ;
                            betreff.ArpOrdnerId = row.ARP_ORDNER_ID;
                            betreff.ArpRegisterBez = row.ARP_REGISTER_BEZ;
                            betreff.ArpRegisterId = row.ARP_REGISTER_ID;
                            betreff.BetreffExt = row.BETREFF_EXT;
                            betreff.Formatregel = row.FORMATREGEL;
                            // HANDAKTE_CHECK is text holding a number: "1" gives true and "0"
                            // gives false; a null field gives false through the explicit branch.
                            if (row.HANDAKTE_CHECK != null) { betreff.HandakteCheck = Convert.ToBoolean(Convert.ToInt32(row.HANDAKTE_CHECK)); } else { betreff.HandakteCheck = false; }
                            // IsBo calls GetInstallSzenario, which is a database query, so the
                            // scenario is read once per description row rather than once per call.
                            if (!this.IsBo())
                            {
                                betreff.PaDokuartBez = row.PA_DOKUART_BEZ;
                                betreff.PaDokuartNr = row.PA_DOKUART_NR;
                                betreff.PaDokuartNr = row.PA_DOKUART_NR;
                                betreff.PaEmpfaengerBez = row.PA_EMPFAENGER_BEZ;
                                // PA_STATUS and PE_STATUS go through Convert.ToInt32 first, so
                                // they must hold a number. "0" gives false, and "1" or any other
                                // non-zero number gives true.
                                betreff.PaStatus = Convert.ToBoolean(Convert.ToInt32(row.PA_STATUS));
                                betreff.PeAbsenderBez = row.PE_ABSENDER_BEZ;
                                betreff.PeDokuartBez = row.PE_DOKUART_BEZ;
                                betreff.PeDokuartNr = row.PE_DOKUART_NR;
                                betreff.PeStatus = Convert.ToBoolean(Convert.ToInt32(row.PE_STATUS));
                            }

                            // The system columns are copied as stored, so SYSROWID can be used as
                            // the key by UpdateBeschreibung and DeleteBeschreibung.
                            betreff.Sysindexstate = row.SYSINDEXSTATE;
                            betreff.Sysmodifyuser = row.SYSMODIFYUSER;
                            betreff.Sysrowid = row.SYSROWID;
                            betreff.Systimestamp = row.SYSTIMESTAMP;
                            betreff.WiBez = row.WI_BEZ;

                            list.Add(betreff);
                        }
                    }

                    betreffExtTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary>Link zur Saperion Datenbank herstellen und bekomme eine Auflistung der Beschreibungen</summary>
        /// <returns>Liste von Beschreibungen</returns>
        public IList<IBoBetreff> GetBoBetreffList()
        {
            // Reads descriptions through the Bo dataset. Its rows have no incoming or outgoing
            // document columns, but carry DOKU_STATUS_BEZ, ERLEDIGUNG_BEZ, KENNTNIS_BEZ, PRIO_BEZ
            // and MANDANT_BEZ as plain text.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBoBetreffList", "PeldeRel.Configuration", this))
            {
                IList<IBoBetreff> list;
                using (DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                {
                    using (DataSetBoDms betreffDataSet = new DataSetBoDms())
                    {
                        betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The Bo adapter reads the same description table through its own dataset
                        // layout.
                        betreffExtTableAdapter.Fill(betreffDataSet.N_BETREFF_EXT);
                        list = new List<IBoBetreff>();
                        foreach (DataSetBoDms.N_BETREFF_EXTRow row in betreffDataSet.N_BETREFF_EXT)
                        {
                            IBoBetreff betreff = new BoBetreff();
                            betreff.ArpBereichBez = row.ARP_BEREICH_BEZ;
                            betreff.ArpBereichId = row.ARP_BEREICH_ID;
                            betreff.ArpOrdnerBez = row.ARP_ORDNER_BEZ;
                            betreff.ArpOrdnerId = row.ARP_ORDNER_ID;
                            betreff.ArpRegisterBez = row.ARP_REGISTER_BEZ;
                            betreff.ArpRegisterId = row.ARP_REGISTER_ID;
                            betreff.BetreffExt = row.BETREFF_EXT;
                            betreff.Formatregel = row.FORMATREGEL;

                            // These five values are names, not ids, and are copied as text.
                            betreff.DokuStatusBez = row.DOKU_STATUS_BEZ;
                            betreff.ErledigungBez = row.ERLEDIGUNG_BEZ;
                            betreff.KenntnisBez = row.KENNTNIS_BEZ;
                            betreff.PrioBez = row.PRIO_BEZ;
                            betreff.MandantBez = row.MANDANT_BEZ;

                            betreff.Sysindexstate = row.SYSINDEXSTATE;
                            betreff.Sysmodifyuser = row.SYSMODIFYUSER;
                            betreff.Sysrowid = row.SYSROWID;
                            betreff.Systimestamp = row.SYSTIMESTAMP;
                            betreff.WiBez = row.WI_BEZ;

                            list.Add(betreff);
                        }
                    }

                    betreffExtTableAdapter.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode, die Fields.xml Datei einliestund in eine Liste schreibt</summary>
        /// <returns>Field-Datensatz</returns>
        public IList<Field> GetFieldsList()
        {
            // Loads the field definitions from an XML file that holds a serialised List<Field>.
            // The file is Fields_BO.xml in install scenario 6 and Fields.xml otherwise. It is
            // looked for in a fixed order: the working directory, then the KonfigTool folder under
            // ProgPath and ProgPathLocal of the first environment component, and only when that
            // component is not installed, the same two folders of the second one. When no file is
            // found, an empty list is returned.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetFieldsList", "PeldeRel.Configuration", this))
            {
                // The serializer is built for List<Field>, so the file's root must be that list;
                // any other root makes Deserialize throw InvalidOperationException.
                XmlSerializer serializerFldContainer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<Field>));
                System.IO.TextReader readerFldContainer = null;
                IList<Field> fldContainer = new System.Collections.Generic.List<Field>();

                try
                {
                    string filename = null;

                    // GetInstallSzenario runs a database query, so this method needs the documents
                    // connection even though it otherwise only reads a file.
                    if (this.GetInstallSzenario() == 6)
                    {
                        filename = @"Fields_BO.xml";
                    }
                    else
                    {
                        filename = @"Fields.xml";
                    }

                    // File ist im aktuellen Work-Dir
                    if (System.IO.File.Exists(filename))
                    {
                        // A bare file name resolves against the process's current directory, so
                        // this first check depends on where the tool was started.
                        readerFldContainer = new System.IO.StreamReader(filename);
                    }

                    // File ist nicht im aktuellen Work-Dir, Reader wenn möglich auf Environment-Path setzen
                    else
                    {
                        // Without an environment manager, only the working directory is searched.
                        if (this.EnvironmentManager != null)
                        {
                            // Environment für 4.0
                            if (this.EnvironmentManager.GetComponent("K0000150").IsSuccessfullyInstalled())
                            {
                                // ProgPath is tried before ProgPathLocal, and the first file that
                                // exists wins.
                                if (System.IO.File.Exists(this.EnvironmentManager.GetComponent("K0000150").ProgPath + @"\KonfigTool\" + filename))
                                {
                                    readerFldContainer = new System.IO.StreamReader(this.EnvironmentManager.GetComponent("K0000150").ProgPath + @"\KonfigTool\" + filename);
                                }
                                else if (System.IO.File.Exists(this.EnvironmentManager.GetComponent("K0000150").ProgPathLocal + @"\KonfigTool\" + filename))
                                {
                                    readerFldContainer = new System.IO.StreamReader(this.EnvironmentManager.GetComponent("K0000150").ProgPathLocal + @"\KonfigTool\" + filename);
                                }
                            }

                            // Environment für 3.x
                            else if (this.EnvironmentManager.GetComponent("K0000128").IsSuccessfullyInstalled())
                            {
                                // Reached only when the first component reports that it is not
                                // installed. If it is installed but holds no file, the second
                                // component is never tried.
                                if (System.IO.File.Exists(this.EnvironmentManager.GetComponent("K0000128").ProgPath + @"\KonfigTool\" + filename))
                                {
                                    readerFldContainer = new System.IO.StreamReader(this.EnvironmentManager.GetComponent("K0000128").ProgPath + @"\KonfigTool\" + filename);
                                }
                                else if (System.IO.File.Exists(this.EnvironmentManager.GetComponent("K0000128").ProgPathLocal + @"\KonfigTool\" + filename))
                                {
                                    readerFldContainer = new System.IO.StreamReader(this.EnvironmentManager.GetComponent("K0000128").ProgPathLocal + @"\KonfigTool\" + filename);
                                }
                            }
                        }
                    }

                    // A null reader means no file was found anywhere, and the empty list created
                    // above is returned.
                    if (readerFldContainer != null)
                    {
                        // The cast matches the type the serializer was created for.
                        fldContainer = (List<Field>)serializerFldContainer.Deserialize(readerFldContainer);
                    }
                }
                finally
                {
                    // The reader is released even when deserialising throws. The exception itself
                    // is not caught and reaches the caller.
                    if (readerFldContainer != null)
                    {
                        readerFldContainer.Dispose();
                    }
                }

                // The result is either the deserialised list or an empty list, never null.
                return fldContainer;
            }
        }

        /// <summary> Methode, die die Pe-Dokuarten erzeugt </summary>
        /// <returns>Pe-Dokuart</returns>
        public IList<IPeDokuArt> GetPeDokuArt()
        {
            // Returns all incoming document types preceded by one blank entry, so a combo bound to
            // the list offers an empty choice at index 0.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetPeDokuArt", "PeldeRel.Configuration", this))
            {
                IList<IPeDokuArt> list = new List<IPeDokuArt>();
                using (DataSetDmsTableAdapters.N_PE_DOKUARTTableAdapter peDokuart = new DataSetDmsTableAdapters.N_PE_DOKUARTTableAdapter())
                {
                    using (DataSetDms dataSetPeDokuart = new DataSetDms())
                    {
                        peDokuart.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The table is filled before the blank entry is built, but the blank entry
                        // is still added first.
                        peDokuart.Fill(dataSetPeDokuart.N_PE_DOKUART);
                        IPeDokuArt dokuEmpty = new PeDokuArt();
                        dokuEmpty.PeDokuartBez = string.Empty;
                        // The blank entry gets a new random GUID on every call, so it never
                        // matches a stored row or the blank entry from an earlier call.
                        dokuEmpty.PeDokuartGuid = Guid.NewGuid().ToString();
                        // A null number marks the blank entry. Stored rows follow it in adapter
                        // order.
                        dokuEmpty.PeDokuartNr = null;
                        list.Add(dokuEmpty);
                        foreach (DataSetDms.N_PE_DOKUARTRow row in dataSetPeDokuart.N_PE_DOKUART)
                        {
                            list.Add(new PeDokuArt { PeDokuartNr = row.PE_DOKUART_NR, PeDokuartBez = row.PE_DOKUART_BEZ, PeDokuartGuid = row.PE_DOKUART_GUID });
                        }
                    }

                    peDokuart.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode, die die Pa-Dokuarten erzeugt </summary>
        /// <returns>Pa-Dokuart</returns>
        public IList<IPaDokuArt> GetPaDokuArt()
        {
            // Outgoing document type version: the same blank-first layout with a fresh GUID and a
            // null number for the empty choice.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetPaDokuArt", "PeldeRel.Configuration", this))
            {
                IList<IPaDokuArt> list = new List<IPaDokuArt>();
                using (DataSetDmsTableAdapters.N_PA_DOKUARTTableAdapter paDokuart = new DataSetDmsTableAdapters.N_PA_DOKUARTTableAdapter())
                {
                    using (DataSetDms dataSetPaDokuart = new DataSetDms())
                    {
                        paDokuart.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        paDokuart.Fill(dataSetPaDokuart.N_PA_DOKUART);
                        IPaDokuArt dokuEmpty = new PaDokuArt();
                        dokuEmpty.PaDokuartBez = string.Empty;
                        // A new GUID on every call, so the blank entry cannot be confused with a
                        // stored type.
                        dokuEmpty.PaDokuartGuid = Guid.NewGuid().ToString();
                        dokuEmpty.PaDokuartNr = null;
                        list.Add(dokuEmpty);
                        foreach (DataSetDms.N_PA_DOKUARTRow row in dataSetPaDokuart.N_PA_DOKUART)
                        {
                            list.Add(new PaDokuArt { PaDokuartNr = row.PA_DOKUART_NR, PaDokuartBez = row.PA_DOKUART_BEZ, PaDokuartGuid = row.PA_DOKUART_GUID });
                        }
                    }

                    paDokuart.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode, die die Abs/Empf erzeugt </summary>
        /// <returns>Abs/Empf</returns>
        public IList<IAbsenderEmpfaenger> GetAbsEmpf()
        {
            // Same blank-first layout as the document type lists, but the entries have no GUID, so
            // the blank one can be told apart only by its null number and empty name.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetAbsEmpf", "PeldeRel.Configuration", this))
            {
                IList<IAbsenderEmpfaenger> list = new List<IAbsenderEmpfaenger>();
                using (DataSetDmsTableAdapters.N_ABS_EMPFTableAdapter absEmpf = new DataSetDmsTableAdapters.N_ABS_EMPFTableAdapter())
                {
                    using (DataSetDms dataSetAbsEmpf = new DataSetDms())
                    {
                        absEmpf.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The adapter fills every sender and recipient row; no filter is applied.
                        absEmpf.Fill(dataSetAbsEmpf.N_ABS_EMPF);
                        IAbsenderEmpfaenger dokuEmpty = new AbsenderEmpfaenger();
                        dokuEmpty.AbsEmpfBez = string.Empty;
                        dokuEmpty.AbsEmpfNr = null;
                        list.Add(dokuEmpty);
                        foreach (DataSetDms.N_ABS_EMPFRow row in dataSetAbsEmpf.N_ABS_EMPF)
                        {
                            list.Add(new AbsenderEmpfaenger { AbsEmpfNr = row.ABS_EMPF_NR, AbsEmpfBez = row.ABS_EMPF_BEZ });
                        }
                    }

                    absEmpf.Connection.Close();
                }

                return list;
            }
        }

        /// <summary> Methode, die die Prioritaeten erzeugt </summary>
        /// <returns>Prio</returns>
        public IList<IBoPrioritaet> GetBoPrioritaet()
        {
            // Reads all Bo priorities with their system columns. The adapter is disposed right
            // after Fill, and the rows are mapped afterwards from the dataset that is still alive.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBoPrioritaet", "PeldeRel.Configuration", this))
            {
                IList<IBoPrioritaet> list = new List<IBoPrioritaet>();
                using (DataSetBoDms ds = new DataSetBoDms())
                {
                    using (DataSetBoDmsTableAdapters.N_BO_PRIORITAETTableAdapter prioTableAdapter = new DataSetBoDmsTableAdapters.N_BO_PRIORITAETTableAdapter())
                    {
                        prioTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Fill leaves the shared connection in the state it found it.
                        prioTableAdapter.Fill(ds.N_BO_PRIORITAET);
                    }

                    foreach (DataSetBoDms.N_BO_PRIORITAETRow row in ds.N_BO_PRIORITAET)
                    {
                        list.Add(new BoPrioritaet { PrioBez = row.PRIO_BEZ, PrioId = row.PRIO_ID, Sysindexstate = row.SYSINDEXSTATE, Sysmodifyuser = row.SYSMODIFYUSER, Sysrowid = row.SYSROWID, Systimestamp = row.SYSTIMESTAMP });
                    }
                }

                return list;
            }
        }

        /// <summary> Methode, die die Mandanten erzeugt </summary>
        /// <returns>Mandant</returns>
        public IList<IBoMandant> GetBoMandant()
        {
            // Reads every Bo mandant as an id and name pair, in adapter order, without a blank
            // entry.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBoMandant", "PeldeRel.Configuration", this))
            {
                IList<IBoMandant> list = new List<IBoMandant>();
                using (DataSetBoDms ds = new DataSetBoDms())
                {
                    using (DataSetBoDmsTableAdapters.N_MANDANTTableAdapter mandantTableAdapter = new DataSetBoDmsTableAdapters.N_MANDANTTableAdapter())
                    {
                        mandantTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The adapter is disposed before the mapping loop; the dataset keeps the
                        // rows.
                        mandantTableAdapter.Fill(ds.N_MANDANT);
                    }

                    foreach (DataSetBoDms.N_MANDANTRow row in ds.N_MANDANT)
                    {
                        list.Add(new BoMandant { MandantBez = row.MANDANT_BEZ, MandantId = row.MANDANT_ID });
                    }
                }

                return list;
            }
        }

        /// <summary>Methode, die die DokuStatus erzeugt</summary>
        /// <returns>DokuStatusBo</returns>
        public IList<IBoDokumentstatus> GetBoDokumentstatus()
        {
            // Reads the Bo document status table, which is separate from the one used by
            // GetDokumentstatusData, into id and name pairs.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBoDokumentstatus", "PeldeRel.Configuration", this))
            {
                IList<IBoDokumentstatus> list = new List<IBoDokumentstatus>();
                using (DataSetBoDms ds = new DataSetBoDms())
                {
                    using (DataSetBoDmsTableAdapters.N_BO_DOKU_STATUSTableAdapter dokuStatusTableAdapter = new DataSetBoDmsTableAdapters.N_BO_DOKU_STATUSTableAdapter())
                    {
                        dokuStatusTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // All rows are loaded, with no SYSINDEXSTATE filter unlike the combo
                        // method.
                        dokuStatusTableAdapter.Fill(ds.N_BO_DOKU_STATUS);
                    }

                    foreach (DataSetBoDms.N_BO_DOKU_STATUSRow row in ds.N_BO_DOKU_STATUS)
                    {
                        list.Add(new BoDokumentstatus { DokuStatusBez = row.DOKU_STATUS_BEZ, DokuStatusId = row.DOKU_STATUS_ID });
                    }
                }

                return list;
            }
        }

        /// <summary> Methode, um die ID des Default Bereichs für BO zu ermitteln</summary>
        /// <returns>Betreff-Id</returns>
        public int GetBoDefaultBereichId()
        {
            // Returns the id of the only area row when the table holds exactly one. With zero rows
            // or several there is no default, and 0 is returned. Example: one row with id 3 gives
            // 3; rows 3 and 5 give 0.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetBODefaultBereichId", "PeldeRel.Configuration", this))
            {
                using (DataSetDms ds = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter tableAdapter = new DataSetDmsTableAdapters.N_ARP_BEREICHTableAdapter())
                    {
                        tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        tableAdapter.Fill(ds.N_ARP_BEREICH);
                    }

                    if (ds.N_ARP_BEREICH.Count == 1)
                    {
                        // The loop runs once and returns on its first pass; it only serves to read
                        // the single row.
                        foreach (DataSetDms.N_ARP_BEREICHRow row in ds.N_ARP_BEREICH)
                        {
                            return row.ARP_BEREICH_ID;
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary> Import der Betreffliste. </summary>
        /// <param name="betreffExt">betreffExt</param>
        /// <param name="arpBereichBez">XML-Suchfeld N_ARP_BEREICH___ARP_BEREICH_BEZ</param>
        /// <param name="arpBereichId">XML-Suchfeld N_ARP_BEREICH___ARP_BEREICH_ID</param>
        /// <param name="arpOrdnerBez">XML-Suchfeld N_ARP_ORDNER___ARP_ORDNER_BEZ</param>
        /// <param name="arpOrdnerId">XML-Suchfeld N_ARP_ORDNER___ARP_ORDNER_ID</param>
        /// <param name="arpRegisterBez">XML-Suchfeld N_ARP_REGISTER___ARP_REGISTER_BEZ</param>
        /// <param name="arpRegisterId">XML-Suchfeld N_ARP_REGISTER___ARP_REGISTER_ID</param>
        /// <param name="peDokuartNr">XML-Suchfeld N_PE_DOKUART___PE_DOKUART_NR</param>
        /// <param name="peDokuartBez">XML-Suchfeld N_PE_DOKUART___PE_DOKUART_BEZ</param>
        /// <param name="peAbsenderBez">XML-Suchfeld N_PE_DOKUART___PE_DOKUART_BEZ</param>
        /// <param name="paDokuartNr">XML-Suchfeld N_PA_DOKUART___PA_DOKUART_NR</param>
        /// <param name="paDokuartBez">XML-Suchfeld N_PA_DOKUART___PA_DOKUART_BEZ</param>
        /// <param name="paEmpfaengerBez">XML-Suchfeld N_ABS_EMPF___ABS_EMPF_BEZ</param>
        /// <param name="paStatus">XML-Suchfeld N_ABS_EMPF___ABS_EMPF_NR</param>
        /// <param name="peStatus">XML-Suchfeld PA_STATUS und PE_STATUS glaub ungenutzt</param>
        /// <param name="sysindexstate">XML-Suchfeld SYSINDEXSTATE</param>
        /// <param name="wiBez">wi-Bez</param>
        /// <param name="formatregel">Formatregel</param>
        /// <param name="handakteCheck">HandakteCheck</param>
        /// <param name="sysrowid">Die lokale Id des Objektes in der Datanbank</param>
        public void ImportBeschreibungen(
            string betreffExt,
            string arpBereichBez,
            int arpBereichId,
            string arpOrdnerBez,
            int arpOrdnerId,
            string arpRegisterBez,
            int arpRegisterId,
            int peDokuartNr,
            string peDokuartBez,
            string peAbsenderBez,
            int paDokuartNr,
            string paDokuartBez,
            string paEmpfaengerBez,
            string paStatus,
            string peStatus,
            int sysindexstate,
            string wiBez,
            string formatregel,
            string handakteCheck,
            string sysrowid)
        {
            // Inserts one description row from imported values. An id of 0 nulls the matching
            // name, so a name is stored only together with a non-zero id. An empty Formatregel or
            // wiBez is stored as NULL instead of an empty string. sysindexstate is written as
            // passed in.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "ImportBeschreibungen", "PeldeRel.Configuration", this))
            {
                using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter setBetreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                {
                    setBetreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The uid is the upper-case GUID without dashes plus twelve zeros: 32 + 12 =
                    // 44 characters.
                    string uid = Guid.NewGuid().ToString().Replace("-", string.Empty).ToUpper();
                    uid += "000000000000";

                    // An outgoing document number of 0 stores the row without its type name.
                    if (paDokuartNr == 0)
                    {
                        paDokuartBez = null;
                    }

                    if (peDokuartNr == 0)
                    {
                        peDokuartBez = null;
                    }

                    // The same id-zero rule applies to area, folder and register.
                    if (arpBereichId == 0)
                    {
                        arpBereichBez = null;
                    }

                    if (arpOrdnerId == 0)
                    {
                        arpOrdnerBez = null;
                    }

                    if (arpRegisterId == 0)
                    {
                        arpRegisterBez = null;
                    }

                    // Empty and null both become null here.
                    if (string.IsNullOrEmpty(formatregel))
                    {
                        formatregel = null;
                    }

                    if (string.IsNullOrEmpty(wiBez))
                    {
                        wiBez = null;
                    }

                    // The three flag strings go through Convert.ToBoolean, which accepts "True" or
                    // "False" in any case and turns null into false, then through ToInt32 and
                    // invariant formatting. So "True" is stored as "1", and null or "False" as
                    // "0"; any other text, "1" included, throws FormatException before the insert.
                    setBetreffExtTableAdapter.Insert(
                        arpBereichBez,
                        arpBereichId,
                        arpOrdnerBez,
                        arpOrdnerId,
                        arpRegisterBez,
                        arpRegisterId,
                        betreffExt,
                        paDokuartBez,
                        paEmpfaengerBez,
                        paDokuartNr,
                        Convert.ToInt32(Convert.ToBoolean(paStatus)).ToString(CultureInfo.InvariantCulture),
                        peAbsenderBez,
                        peDokuartBez,
                        Convert.ToInt32(Convert.ToBoolean(peStatus)).ToString(CultureInfo.InvariantCulture),
                        peDokuartNr,
                        sysindexstate,
                        this.SaperionAccessController.GetCurrentUser(),
                        DateTime.Now,
                        wiBez,
                        formatregel,
                        Convert.ToInt32(Convert.ToBoolean(handakteCheck)).ToString(CultureInfo.InvariantCulture),
                        uid);

                    // Closes the shared connection after the single insert.
                    setBetreffExtTableAdapter.Connection.Close();
                }
            }
        }

        /// <summary> Methode zum Löschen der Beschreibung </summary>
        /// <param name="sysrowid">SysRowId</param>
        /// <returns>bool</returns>
        public bool DeleteBeschreibung(string sysrowid)
        {
            // Returns false without touching the database when the row id is null or empty.
            // Otherwise it deletes by SYSROWID and returns true whether or not a row matched;
            // exceptions from the delete reach the caller.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "DeleteBeschreibung", "PeldeRel.Configuration", this))
            {
                if (!string.IsNullOrEmpty(sysrowid))
                {
                    using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                    {
                        betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The adapter's Delete takes only the row id.
                        betreffExtTableAdapter.Delete(sysrowid);
                        betreffExtTableAdapter.Connection.Close();
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary> Methode zum Löschen der BOBeschreibung </summary>
        /// <param name="sysrowid">SysRowId</param>
        /// <returns>bool</returns>
        public bool DeleteBoBeschreibung(string sysrowid)
        {
            // Bo version of DeleteBeschreibung: the same empty-id guard and the same true result
            // after any delete that does not throw.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "DeleteBoBeschreibung", "PeldeRel.Configuration", this))
            {
                if (!string.IsNullOrEmpty(sysrowid))
                {
                    using (DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                    {
                        betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Deletes through the Bo adapter, which targets its own description table
                        // mapping.
                        betreffExtTableAdapter.Delete(sysrowid);
                        betreffExtTableAdapter.Connection.Close();
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary> Methode zum Speichern einer neuen Beschreibung </summary>
        /// <param name="betreff">Betreff</param>
        /// <returns>bool</returns>
        public bool AddBeschreibung(IBetreff betreff)
        {
            // Normalises the object, inserts it as a new row with a fresh uid and reports success.
            // A null argument returns false. Only SqlException is turned into false; other
            // exceptions, such as a failed flag conversion, reach the caller.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "AddBeschreibung", "PeldeRel.Configuration", this))
            {
                if (betreff != null)
                {
                    try
                    {
                        using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter setBetreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                        {
                            setBetreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            string uid = Guid.NewGuid().ToString().Replace("-", string.Empty).ToUpper();
                            uid += "000000000000";

                            // A missing nullable id is replaced by 0 and its name by null on the
                            // caller's own object, so the caller sees these changes after the
                            // call, even when the insert then fails.
                            if (!betreff.PaDokuartNr.HasValue)
                            {
                                betreff.PaDokuartNr = 0;
                                betreff.PaDokuartBez = null;
                            }

                            if (!betreff.PeDokuartNr.HasValue)
                            {
                                // Same rule for the incoming document type: no number means 0 and
                                // no name.
                                betreff.PeDokuartNr = 0;
                                betreff.PeDokuartBez = null;
                            }

                            if (!betreff.ArpBereichId.HasValue)
                            {
                                betreff.ArpBereichId = 0;
                                betreff.ArpBereichBez = null;
                            }

                            if (!betreff.ArpOrdnerId.HasValue)
                            {
                                betreff.ArpOrdnerId = 0;
                                betreff.ArpOrdnerBez = null;
                            }

                            if (!betreff.ArpRegisterId.HasValue)
                            {
                                betreff.ArpRegisterId = 0;
                                betreff.ArpRegisterBez = null;
                            }

                            // Empty strings become null so that they are stored as NULL.
                            if (string.IsNullOrEmpty(betreff.Formatregel))
                            {
                                betreff.Formatregel = null;
                            }

                            if (string.IsNullOrEmpty(betreff.WiBez))
                            {
                                betreff.WiBez = null;
                            }

                            // PaStatus, PeStatus and HandakteCheck go through Convert.ToBoolean,
                            // ToInt32 and ToString, so true is written as "1" and false as "0".
                            // The new row always gets SYSINDEXSTATE 0, the current user and the
                            // local time.
                            setBetreffExtTableAdapter.Insert(
                                betreff.ArpBereichBez,
                                betreff.ArpBereichId,
                                betreff.ArpOrdnerBez,
                                betreff.ArpOrdnerId,
                                betreff.ArpRegisterBez,
                                betreff.ArpRegisterId,
                                betreff.BetreffExt,
                                betreff.PaDokuartBez,
                                betreff.PaEmpfaengerBez,
                                betreff.PaDokuartNr,
                                Convert.ToString(Convert.ToInt32(Convert.ToBoolean(betreff.PaStatus))),
                                betreff.PeAbsenderBez,
                                betreff.PeDokuartBez,
                                Convert.ToString(Convert.ToInt32(Convert.ToBoolean(betreff.PeStatus))),
                                betreff.PeDokuartNr,
                                0, // sysindex_state
                                this.SaperionAccessController.GetCurrentUser(), // sysmodifyuser
                                DateTime.Now, // systimestamp
                                betreff.WiBez,
                                betreff.Formatregel,
                                Convert.ToString(Convert.ToInt32(Convert.ToBoolean(betreff.HandakteCheck))),
                                uid);

                            setBetreffExtTableAdapter.Connection.Close();
                        }

                        // true means the insert did not throw; the new SYSROWID is not returned,
                        // so a caller must reload the list to see it.
                        return true;
                    }
                    catch (SqlClient.SqlException)
                    {
                        // The exception details are dropped. The other add and update methods use
                        // the same pattern.
                        return false;
                    }
                }

                return false;
            }
        }

        /// <summary> Methode zum Speichern einer neuen BoBeschreibung </summary>
        /// <param name="betreff">Betreff</param>
        /// <returns>bool</returns>
        public bool AddBoBeschreibung(IBoBetreff betreff)
        {
            // Bo variant of AddBeschreibung. There are no incoming or outgoing document fields,
            // and the five name fields of the Bo dataset are written as text after the uid.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "AddBoBeschreibung", "PeldeRel.Configuration", this))
            {
                if (betreff != null)
                {
                    try
                    {
                        using (DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter setBetreffExtTableAdapter = new DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                        {
                            setBetreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            string uid = Guid.NewGuid().ToString().Replace("-", string.Empty).ToUpper();
                            uid += "000000000000";

                            // The caller's object is normalised in place, as in AddBeschreibung.
                            if (!betreff.ArpBereichId.HasValue)
                            {
                                betreff.ArpBereichId = 0;
                                betreff.ArpBereichBez = null;
                            }

                            if (!betreff.ArpOrdnerId.HasValue)
                            {
                                betreff.ArpOrdnerId = 0;
                                betreff.ArpOrdnerBez = null;
                            }

                            if (!betreff.ArpRegisterId.HasValue)
                            {
                                betreff.ArpRegisterId = 0;
                                betreff.ArpRegisterBez = null;
                            }

                            // Empty Formatregel and WiBez become null before the insert.
                            if (string.IsNullOrEmpty(betreff.Formatregel))
                            {
                                betreff.Formatregel = null;
                            }

                            if (string.IsNullOrEmpty(betreff.WiBez))
                            {
                                betreff.WiBez = null;
                            }

                            // The Bo adapter's Insert takes the folder id before the folder name,
                            // unlike the area pair, and the uid before the five name fields. The
                            // order has to follow that signature.
                            setBetreffExtTableAdapter.Insert(
                                betreff.ArpBereichBez,
                                betreff.ArpBereichId,
                                betreff.ArpOrdnerId,
                                betreff.ArpOrdnerBez,
                                betreff.ArpRegisterBez,
                                betreff.ArpRegisterId,
                                betreff.BetreffExt,
                                0, // sysindex_state
                                this.SaperionAccessController.GetCurrentUser(), // sysmodifyuser
                                DateTime.Now, // systimestamp
                                betreff.WiBez,
                                betreff.Formatregel,
                                uid,
                                betreff.DokuStatusBez,
                                betreff.ErledigungBez,
                                betreff.KenntnisBez,
                                betreff.PrioBez,
                                betreff.MandantBez);
                            // Closes the shared connection after the insert.
                            setBetreffExtTableAdapter.Connection.Close();
                        }

                        return true;
                    }
                    catch (SqlClient.SqlException)
                    {
                        return false;
                    }
                }

                return false;
            }
        }

        /// <summary> Methode zum Update einer Beschreibung </summary>
        /// <param name="betreff">Betreff</param>
        /// <returns>bool</returns>
        public bool UpdateBeschreibung(IBetreff betreff)
        {
            // Uses the same id normalisation as AddBeschreibung, applied to the caller's object,
            // but an empty Formatregel or WiBez is passed unchanged. The row is found by Sysrowid,
            // and 0 is passed for sysindex_state on every update.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "UpdateBeschreibung", "PeldeRel.Configuration", this))
            {
                if (betreff != null)
                {
                    try
                    {
                        // A missing outgoing document number becomes 0 and its name null, as on
                        // insert.
                        if (!betreff.PaDokuartNr.HasValue)
                        {
                            betreff.PaDokuartNr = 0;
                            betreff.PaDokuartBez = null;
                        }

                        if (!betreff.PeDokuartNr.HasValue)
                        {
                            betreff.PeDokuartNr = 0;
                            betreff.PeDokuartBez = null;
                        }

                        if (!betreff.ArpBereichId.HasValue)
                        {
                            betreff.ArpBereichId = 0;
                            betreff.ArpBereichBez = null;
                        }

                        if (!betreff.ArpOrdnerId.HasValue)
                        {
                            betreff.ArpOrdnerId = 0;
                            betreff.ArpOrdnerBez = null;
                        }

                        if (!betreff.ArpRegisterId.HasValue)
                        {
                            betreff.ArpRegisterId = 0;
                            betreff.ArpRegisterBez = null;
                        }

                        using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter setBetreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                        {
                            setBetreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            // The argument order follows the generated Update signature, which
                            // differs from Insert: the folder id comes before its name, BetreffExt
                            // before ArpRegisterId, PaDokuartNr before PaEmpfaengerBez, and
                            // PeDokuartNr before PeStatus.
                            setBetreffExtTableAdapter.Update(
                                betreff.ArpBereichBez,
                                betreff.ArpBereichId,
                                betreff.ArpOrdnerId,
                                betreff.ArpOrdnerBez,
                                betreff.ArpRegisterBez,
                                betreff.BetreffExt,
                                betreff.ArpRegisterId,
                                betreff.PaDokuartBez,
                                betreff.PaDokuartNr,
                                betreff.PaEmpfaengerBez,
                                Convert.ToString(Convert.ToInt32(Convert.ToBoolean(betreff.PaStatus))),
                                betreff.PeAbsenderBez,
                                betreff.PeDokuartBez,
                                betreff.PeDokuartNr,
                                Convert.ToString(Convert.ToInt32(Convert.ToBoolean(betreff.PeStatus))),
                                0, // sysindex_state
                                this.SaperionAccessController.GetCurrentUser(), // sysmodifyuser
                                DateTime.Now, // systimestamp
                                betreff.WiBez,
                                betreff.Formatregel,
                                Convert.ToString(Convert.ToInt32(Convert.ToBoolean(betreff.HandakteCheck))),
                                betreff.Sysrowid);
                            // Returns true once the update has run, whether or not a row with that
                            // Sysrowid existed.
                            setBetreffExtTableAdapter.Connection.Close();
                        }

                        return true;
                    }
                    catch (SqlClient.SqlException)
                    {
                        return false;
                    }
                }

                return false;
            }
        }

        /// <summary> Methode zum Update einer BoBeschreibung </summary>
        /// <param name="betreff">BodBetreff</param>
        /// <returns>bool</returns>
        public bool UpdateBoBeschreibung(IBoBetreff betreff)
        {
            // Bo version of UpdateBeschreibung: the ids are normalised on the caller's object, the
            // row is found by Sysrowid, and a SqlException gives false.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "UpdateBoBeschreibung", "PeldeRel.Configuration", this))
            {
                if (betreff != null)
                {
                    try
                    {
                        // No value means id 0 and name null, as in the other description writers.
                        if (!betreff.ArpBereichId.HasValue)
                        {
                            betreff.ArpBereichId = 0;
                            betreff.ArpBereichBez = null;
                        }

                        if (!betreff.ArpOrdnerId.HasValue)
                        {
                            betreff.ArpOrdnerId = 0;
                            betreff.ArpOrdnerBez = null;
                        }

                        if (!betreff.ArpRegisterId.HasValue)
                        {
                            betreff.ArpRegisterId = 0;
                            betreff.ArpRegisterBez = null;
                        }

                        using (DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter setBetreffExtTableAdapter = new DataSetBoDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                        {
                            setBetreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                            // Here the Bo adapter's Update takes the area, folder and register
                            // pairs in name-then-id order, with the five name fields before the
                            // key.
                            setBetreffExtTableAdapter.Update(
                                betreff.ArpBereichBez,
                                betreff.ArpBereichId,
                                betreff.ArpOrdnerBez,
                                betreff.ArpOrdnerId,
                                betreff.ArpRegisterBez,
                                betreff.ArpRegisterId,
                                betreff.BetreffExt,
                                0, // sysindex_state
                                this.SaperionAccessController.GetCurrentUser(), // sysmodifyuser
                                DateTime.Now, // systimestamp
                                betreff.WiBez,
                                betreff.Formatregel,
                                betreff.DokuStatusBez,
                                betreff.ErledigungBez,
                                betreff.KenntnisBez,
                                betreff.PrioBez,
                                betreff.MandantBez,
                                betreff.Sysrowid);
                            setBetreffExtTableAdapter.Connection.Close();
                        }

                        return true;
                    }
                    catch (SqlClient.SqlException)
                    {
                        return false;
                    }
                }

                return false;
            }
        }

        /// <summary> Methode, die eine Liste aller Formatregeln ermittelt </summary>
        /// <returns>Liste der Formatregeln</returns>
        public IList<string> GetFormatregeln()
        {
            // Collects FORMATREGEL from every row that the adapter's FilterBySysRowId query
            // returns, in that order; duplicates are kept.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetFormatregeln", "PeldeRel.Configuration", this))
            {
                IList<string> list = new List<string>();
                using (DataSetDms ds = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                    {
                        betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The adapter fills the typed description table, and only its FORMATREGEL
                        // column is used.
                        betreffExtTableAdapter.FilterBySysRowId(ds.N_BETREFF_EXT);
                        list = new List<string>();

                        foreach (DataSetDms.N_BETREFF_EXTRow row in ds.N_BETREFF_EXT)
                        {
                            list.Add(row.FORMATREGEL);
                        }

                        betreffExtTableAdapter.Connection.Close();
                    }
                }

                return list;
            }
        }

        /// <summary> Methode prüft, ob es die Beschreibung schon in der Saperion-Datenbank gibt. (true ja / false nein) </summary>
        /// <param name="beschreibung">Beschreibung</param>
        /// <returns>true / false bei schon vorhanden</returns>
        public bool ExistBeschreibung(string beschreibung)
        {
            // True when the adapter's ExistBeschreibung query returns any row for the given text.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "ExistBeschreibung", "PeldeRel.Configuration", this))
            {
                using (DataSetDms ds = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                    {
                        betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The adapter is disposed right after the fill; the dataset is checked
                        // afterwards.
                        betreffExtTableAdapter.ExistBeschreibung(ds.N_BETREFF_EXT, beschreibung);
                    }

                    if (ds.N_BETREFF_EXT.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>Fuehrt den Check auf Ordnungsmäßigkeit im Verschlagwortungsknigge der Saperion-DMS Datenbank aus </summary>
        /// <returns>Liste der fehlerhaften Beschreibungen für die Anzeige in einem Systemprotokoll</returns>
        public List<IBetreff> RunCheckVerschlagwortungsknigge()
        {
            // Runs the consistency check on the descriptions. The three adapter update queries run
            // first so that the check query sees their result; the check query then returns one
            // row per problem. Rows sharing a SYSROWID are merged into one Betreff. Unlike most
            // methods, this one opens no recorder scope.
            List<IBetreff> list = new List<IBetreff>();
            using (DataSetDms ds = new DataSetDms())
            {
                using (DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter betreffExtTableAdapter = new DataSetDmsTableAdapters.N_BETREFF_EXTTableAdapter())
                {
                    // All four queries run on the shared connection through the same adapter
                    // instance.
                    betreffExtTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;

                    // Update Strings bevor Check running
                    betreffExtTableAdapter.RunCheckUpdateBereich();
                    // The order of the three update queries is area, folder, register, and all of
                    // them finish before the check query.
                    betreffExtTableAdapter.RunCheckUpdateOrdner();
                    betreffExtTableAdapter.RunCheckUpdateRegister();

                    // Run Check
                    betreffExtTableAdapter.FillByExistsEntriesTheNotInArp(ds.N_BETREFF_EXT);

                    // The check query may return the same description several times, once per
                    // problem found.
                    foreach (DataSetDms.N_BETREFF_EXTRow row in ds.N_BETREFF_EXT)
                    {
                        // List.Find scans the list linearly, so each row costs one pass over the
                        // entries collected so far.
                        IBetreff betreff = list.Find(e => e.Sysrowid == row.SYSROWID);
                        if (betreff != null)
                        {
                            // Example: rows for one id with errors "A" and then "B" give a single
                            // entry with Fehler "A;B"; a third row "C" makes it "A;B;C".
                            betreff.Fehler = betreff.Fehler + ";" + row.Fehler;
                        }
                        else
                        {
                            IBetreff item = new Betreff();
                            item.ArpBereichBez = row.ARP_BEREICH_BEZ;
                            item.ArpBereichId = row.ARP_BEREICH_ID;
                            item.ArpOrdnerBez = row.ARP_ORDNER_BEZ;
                            item.ArpOrdnerId = row.ARP_ORDNER_ID;
                            item.ArpRegisterBez = row.ARP_REGISTER_BEZ;
                            item.ArpRegisterId = row.ARP_REGISTER_ID;
                            item.BetreffExt = row.BETREFF_EXT;
                            item.Formatregel = row.FORMATREGEL;
                            if (row.HANDAKTE_CHECK != null) { item.HandakteCheck = Convert.ToBoolean(Convert.ToInt32(row.HANDAKTE_CHECK)); } else { item.HandakteCheck = false; }
                            // IsBo runs a database query once for each new entry, as in
                            // GetBetreffList.
                            if (!this.IsBo())
                            {
                                item.PaDokuartBez = row.PA_DOKUART_BEZ;
                                item.PaDokuartNr = row.PA_DOKUART_NR;
                                item.PaEmpfaengerBez = row.PA_EMPFAENGER_BEZ;
                                item.PaStatus = Convert.ToBoolean(Convert.ToInt32(row.PA_STATUS));
                                item.PeAbsenderBez = row.PE_ABSENDER_BEZ;
                                item.PeDokuartBez = row.PE_DOKUART_BEZ;
                                item.PeDokuartNr = row.PE_DOKUART_NR;
                                item.PeStatus = Convert.ToBoolean(Convert.ToInt32(row.PE_STATUS));
                            }

                            item.Sysindexstate = row.SYSINDEXSTATE;
                            item.Sysmodifyuser = row.SYSMODIFYUSER;
                            item.Sysrowid = row.SYSROWID;
                            item.Systimestamp = row.SYSTIMESTAMP;
                            item.WiBez = row.WI_BEZ;
                            // The first error text starts the entry; later rows for the same id
                            // are appended above.
                            item.Fehler = row.Fehler;

                            list.Add(item);
                        }
                    }

                    betreffExtTableAdapter.Connection.Close();
                }
            }

            return list;
        }

        /// <summary> Methode die Stempel eines Benutzers/Kanzlei ermittelt und in einer Liste bereitstellt </summary>
        /// <param name="filterByUserId">Filter nach DMS-User-Id; filterByUserId -1 im ein Admin der doc_admin-Rechte besitzt (Configtool) und filterByUserId 0 für die Filterung der Kanzleiweiten Stempel</param>
        /// <returns>Liste der Stempel</returns>
        public List<IStempel> GetStempel(int filterByUserId)
        {
            // A filterByUserId of -1 loads every stamp; any other value, 0 included, loads through
            // FillByUserId with that id. For each stamp the assignment table is queried
            // separately, and the display text is chosen from the validity and the number of
            // assigned users.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetStempelKanzlei", "PeldeRel.Configuration", this))
            {
                List<IStempel> result = new List<IStempel>();
                using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapter = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
                {
                    using (DataSetDms dataset = new DataSetDms())
                    {
                        // The stamp adapter and the assignment queries in GetStempelZuordnung
                        // share one connection.
                        tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;

                        if (filterByUserId == -1)
                        {
                            tableAdapter.Fill(dataset.K_STEMPEL);
                        }
                        else if (filterByUserId == 0)
                        {
                            // 0 and a real user id go through the same FillByUserId query.
                            tableAdapter.FillByUserId(dataset.K_STEMPEL, filterByUserId);
                        }
                        else
                        {
                            tableAdapter.FillByUserId(dataset.K_STEMPEL, filterByUserId);
                        }

                        foreach (DataSetDms.K_STEMPELRow row in dataset.K_STEMPEL)
                        {
                            IStempel stempel = new Stempel();
                            stempel.Id = row.STEMPEL_ID;
                            // One extra query per stamp fetches its assigned user ids.
                            stempel.UserIds = this.GetStempelZuordnung(stempel.Id);
                            // Validity 1 means the stamp is bound to users: more than one
                            // assignment gives "mehrere Benutzer", exactly one gives that user's
                            // Langname, and none leaves GueltigkeitText unset. Any other stored
                            // validity is reported as 0 with "Kanzleiweit".
                            if (row.STEMPEL_GUELTIGKEIT == 1)
                            {
                                stempel.Gueltigkeit = 1;
                                if (stempel.UserIds.Count > 1)
                                {
                                    stempel.GueltigkeitText = "mehrere Benutzer";
                                }
                                else if (stempel.UserIds.Count == 1)
                                {
                                    // GetDmsUsers(false) loads the whole user table for each stamp
                                    // with exactly one user. When the id is not found, the text
                                    // stays unset.
                                    var user = this.GetDmsUsers(false)?.FirstOrDefault(u => u.Id == stempel.UserIds[0]);
                                    if (user != null)
                                    {
                                        stempel.GueltigkeitText = user.Langname;
                                    }
                                }
                            }
                            else
                            {
                                stempel.Gueltigkeit = 0;
                                stempel.GueltigkeitText = "Kanzleiweit";
                            }

                            // The remaining fields are copied one to one from the row.
                            stempel.Name = row.STEMPEL_NAME;
                            stempel.Pfad = row.STEMPEL_PFAD;
                            stempel.Position = row.STEMPEL_POSITION;
                            stempel.Schriftart = row.STEMPEL_TEXT_ART;
                            stempel.Skaliert = row.STEMPEL_SKALIERUNG;
                            stempel.TextForm = row.STEMPEL_TEXT_FORM;
                            stempel.Textfarbe = row.STEMPEL_TEXT_FARBE;
                            stempel.Textgroesse = row.STEMPEL_TEXT_GROESSE;
                            stempel.Text = row.STEMPEL_TEXT;
                            stempel.Guid = row.STEMPEL_GUID;

                            result.Add(stempel);
                        }
                    }

                    // Closes the shared connection; the GetStempelZuordnung calls above also close
                    // it after each query.
                    tableAdapter.Connection.Close();
                }

                return result;
            }
        }

        /// <summary> Methode die zu einer Stempel-Id die zugehörige Stempel-Zuordnungen ermittelt und als Liste bereitstellt </summary>
        /// <param name="stempelId">Stempel-Id</param>
        /// <returns>Liste der Stempel-Zuordnung</returns>
        private IList<int> GetStempelZuordnung(int stempelId)
        {
            // Returns the user ids assigned to one stamp in adapter order, or an empty list when
            // there are none. It opens no recorder scope and closes the shared connection when
            // done.
            IList<int> result = new List<int>();
            using (DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter tableAdapter = new DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter())
            {
                using (DataSetDms dataset = new DataSetDms())
                {
                    tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Only assignment rows for this stamp id are loaded.
                    tableAdapter.FillByStempelId(dataset.K_STEMPEL_ZUORDNUNG, stempelId);
                    foreach (DataSetDms.K_STEMPEL_ZUORDNUNGRow row in dataset.K_STEMPEL_ZUORDNUNG)
                    {
                        result.Add(row.USER_ID);
                    }
                }

                // Closes the shared connection after the read.
                tableAdapter.Connection.Close();
            }

            return result;
        }

        /// <summary> Methode zum Hinzufügen einer neuen Stempel-Konfiguration </summary>
        /// <param name="stempel">Stempel-Übergabeparameter</param>
        public void AddStempel(IStempel stempel)
        {
            // A stamp counts as existing when FillByExist finds a row with the same text, size,
            // form, colour, scaling, name, font, path and position; GUID and validity are not
            // compared. A new stamp is inserted with a fresh GUID. For an existing stamp, only
            // missing user assignments are added and its other fields stay as stored.
            if (!this.ExistStempel(stempel))
            {
                // Stempel nicht vorhanden
                using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapter = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
                {
                    using (DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter tableAdapterZuordnung = new DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter())
                    {
                        // Both adapters use the same shared connection.
                        tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        tableAdapterZuordnung.Connection = this.ConnectionController.DocumentsConnection.Connection;

                        // STempel neu anlegen
                        Guid guidStempel = Guid.NewGuid();
                        // byte.Parse of the printed validity means a value outside 0 to 255 throws
                        // OverflowException before anything is written.
                        tableAdapter.Insert(guidStempel, stempel.Text, stempel.Textgroesse, stempel.TextForm, stempel.Textfarbe, stempel.Skaliert, byte.Parse(stempel.Gueltigkeit.ToString()), stempel.Name, stempel.Schriftart, stempel.Pfad, stempel.Position);

                        // The stamp is read back by its GUID because the insert passes no id, and
                        // the assignment rows need the stored STEMPEL_ID.
                        IStempel saperionStempel = this.GetStempel(guidStempel);

                        // Zuordnung anlegen
                        if (saperionStempel != null && saperionStempel.Gueltigkeit == 1 && stempel.UserIds.Count > 0)
                        {
                            // Assignments are written only for validity 1 and a non-empty user
                            // list; a firm-wide stamp gets none even when user ids were passed.
                            foreach (int currUser in stempel.UserIds)
                            {
                                tableAdapterZuordnung.Insert(saperionStempel.Id, currUser);
                            }
                        }

                        // Closes the shared connection once the stamp and its assignments are
                        // written.
                        tableAdapter.Connection.Close();
                        tableAdapterZuordnung.Connection.Close();
                    }
                }
            }
            else
            {
                // Stempel ist vorhanden
                using (DataSetDms dataset = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapter = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
                    {
                        tableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Runs the same nine-field match as ExistStempel again, this time to get
                        // the stored row.
                        tableAdapter.FillByExist(dataset.K_STEMPEL, stempel.Text, stempel.Textgroesse, stempel.TextForm, stempel.Textfarbe, stempel.Skaliert, stempel.Name, stempel.Schriftart, stempel.Pfad, stempel.Position);
                        tableAdapter.Connection.Close();

                        // When several stored rows match, only the first is used.
                        if (dataset.K_STEMPEL.Rows.Count > 0)
                        {
                            DataSetDms.K_STEMPELRow row = dataset.K_STEMPEL.Rows[0] as DataSetDms.K_STEMPELRow;

                            // Stempel zuordnen
                            if (row?.STEMPEL_GUELTIGKEIT == 1)
                            {
                                // For each requested user, the current assignments are reloaded
                                // and the user is inserted only if not already present, so calling
                                // AddStempel twice with the same users adds no duplicate rows.
                                foreach (int currUserId in stempel.UserIds)
                                {
                                    using (DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter tableAdapterZuordnung = new DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter())
                                    {
                                        tableAdapterZuordnung.Connection = this.ConnectionController.DocumentsConnection.Connection;
                                        // Reloading inside the loop picks up a row inserted for
                                        // the previous user.
                                        tableAdapterZuordnung.FillByStempelId(dataset.K_STEMPEL_ZUORDNUNG, row.STEMPEL_ID);

                                        bool found = false;
                                        if (dataset.K_STEMPEL_ZUORDNUNG.Rows.Count > 0)
                                        {
                                            // found turns true when any assignment row holds this
                                            // user id.
                                            foreach (DataSetDms.K_STEMPEL_ZUORDNUNGRow currRow in dataset.K_STEMPEL_ZUORDNUNG)
                                            {
                                                if (currRow.USER_ID == currUserId)
                                                {
                                                    found = true;
                                                }
                                            }
                                        }

                                        if (!found)
                                        {
                                            tableAdapterZuordnung.Insert(row.STEMPEL_ID, currUserId);
                                        }

                                        tableAdapter.Connection.Close();
                                        tableAdapterZuordnung.Connection.Close();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary> Methode zum Ändern einer Stempel-Konfiguration </summary>
        /// <param name="stempel">Stempel-Übergabeparameter</param>
        public void EditStempel(IStempel stempel)
        {
            // Updates the stamp found by its GUID and then replaces its assignments: every
            // assignment row for stempel.Id is deleted, and one row per id in stempel.UserIds is
            // inserted. The fields are written only when exactly one row has that GUID, but the
            // assignment rewrite runs in every case and uses stempel.Id, not the id of the row
            // found.
            using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapterStempel = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
            {
                using (DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter tableAdapterStempelZuordnung = new DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter())
                {
                    using (DataSetDms ds = new DataSetDms())
                    {
                        tableAdapterStempel.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Both adapters share the documents connection.
                        tableAdapterStempelZuordnung.Connection = this.ConnectionController.DocumentsConnection.Connection;

                        // Stempel holen
                        tableAdapterStempel.FillByGuid(ds.K_STEMPEL, stempel.Guid);

                        // Stempel änern
                        if (ds.K_STEMPEL.Count == 1)
                        {
                            // BeginEdit and EndEdit group the field changes into one row change.
                            ds.K_STEMPEL[0].BeginEdit();
                            // As in AddStempel, a validity outside 0 to 255 makes byte.Parse
                            // throw.
                            ds.K_STEMPEL[0].STEMPEL_GUELTIGKEIT = byte.Parse(stempel.Gueltigkeit.ToString());
                            ds.K_STEMPEL[0].STEMPEL_NAME = stempel.Name;
                            ds.K_STEMPEL[0].STEMPEL_PFAD = stempel.Pfad;
                            ds.K_STEMPEL[0].STEMPEL_POSITION = stempel.Position;
                            ds.K_STEMPEL[0].STEMPEL_SKALIERUNG = stempel.Skaliert;
                            ds.K_STEMPEL[0].STEMPEL_TEXT = stempel.Text;
                            ds.K_STEMPEL[0].STEMPEL_TEXT_ART = stempel.Schriftart;
                            ds.K_STEMPEL[0].STEMPEL_TEXT_FARBE = stempel.Textfarbe;
                            ds.K_STEMPEL[0].STEMPEL_TEXT_FORM = stempel.TextForm;
                            ds.K_STEMPEL[0].STEMPEL_TEXT_GROESSE = stempel.Textgroesse;
                            ds.K_STEMPEL[0].EndEdit();
                            // Update sends the changed row through the adapter's update command.
                            tableAdapterStempel.Update(ds.K_STEMPEL);
                        }

                        // Zuordnung löschen
                        tableAdapterStempelZuordnung.FillByStempelId(ds.K_STEMPEL_ZUORDNUNG, stempel.Id);
                        // Each assignment is deleted by its stamp and user id pair, one statement
                        // per row.
                        foreach (DataSetDms.K_STEMPEL_ZUORDNUNGRow row in ds.K_STEMPEL_ZUORDNUNG)
                        {
                            tableAdapterStempelZuordnung.Delete(row.STEMPEL_ID, row.USER_ID);
                        }

                        // Zuordnung anlegen
                        foreach (int currUser in stempel.UserIds)
                        {
                            // An empty UserIds list leaves the stamp with no assignments at all.
                            tableAdapterStempelZuordnung.Insert(stempel.Id, currUser);
                        }

                        tableAdapterStempel.Connection.Close();
                        tableAdapterStempelZuordnung.Connection.Close();
                    }
                }
            }
        }

        /// <summary> Methode zum Ermitteln des Stempels anhand der Stempel-Guid </summary>
        /// <param name="guidStempel">Guid des Stempels</param>
        /// <returns>Stempel</returns>
        public IStempel GetStempel(Guid guidStempel)
        {
            // Returns the first row with the given GUID mapped into a Stempel, or null when there
            // is none; in that case the object created here is discarded.
            IStempel stempel = new Stempel();
            using (DataSetDms ds = new DataSetDms())
            {
                using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapterStempel = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
                {
                    tableAdapterStempel.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The adapter is disposed before the rows are read from the dataset.
                    tableAdapterStempel.FillByGuid(ds.K_STEMPEL, guidStempel);
                }

                foreach (DataSetDms.K_STEMPELRow row in ds.K_STEMPEL)
                {
                    stempel.Gueltigkeit = row.STEMPEL_GUELTIGKEIT;
                    stempel.Name = row.STEMPEL_NAME;
                    stempel.Pfad = row.STEMPEL_PFAD;
                    stempel.Position = row.STEMPEL_POSITION;
                    stempel.Schriftart = row.STEMPEL_TEXT_ART;
                    stempel.Skaliert = row.STEMPEL_SKALIERUNG;
                    stempel.TextForm = row.STEMPEL_TEXT_FORM;
                    stempel.Textfarbe = row.STEMPEL_TEXT_FARBE;
                    stempel.Textgroesse = row.STEMPEL_TEXT_GROESSE;
                    stempel.Text = row.STEMPEL_TEXT;
                    stempel.Guid = row.STEMPEL_GUID;
                    stempel.Id = row.STEMPEL_ID;
                    // Returns on the first row, so at most one row is mapped.
                    return stempel;
                }
            }

            return null;
        }

        /// <summary> Methode zum Ermitteln, ob der Stempel anhand seines Namens, Text, Pfad schon in der Datenbank vorhanden ist </summary>
        /// <param name="stempel">Stempel</param>
        /// <returns>vorhanden-Wert</returns>
        private bool ExistStempel(IStempel stempel)
        {
            // True when any stored row matches all nine compared fields; GUID, id and validity
            // play no part.
            using (DataSetDms ds = new DataSetDms())
            {
                using (var tableAdapterStempel = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
                {
                    tableAdapterStempel.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Passes the same nine values, in the same order, as the FillByExist call in
                    // AddStempel.
                    tableAdapterStempel.FillByExist(ds.K_STEMPEL, stempel.Text, stempel.Textgroesse, stempel.TextForm, stempel.Textfarbe, stempel.Skaliert, stempel.Name, stempel.Schriftart, stempel.Pfad, stempel.Position);
                    tableAdapterStempel.Connection.Close();
                }

                if (ds.K_STEMPEL.Rows.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary> Methode die alle Benutzer ermittelt und als Liste bereitstellt </summary>
        /// <param name="withExtraEntriesAllAndKanzleiweit">Gibt es einen zusätzlichen Eintrag für alle Benutzer und kanzleiweit</param>
        /// <returns>Liste der Benutzer</returns>
        public IList<IDmsUser> GetDmsUsers(bool withExtraEntriesAllAndKanzleiweit)
        {
            // With the extra entries, the list starts with id -1 "Alle" and id 0 "Kanzleiweit",
            // the same two values GetStempel(int) treats as all stamps and as the firm-wide
            // filter. Real users follow in adapter order.
            IList<IDmsUser> result = new List<IDmsUser>();

            if (withExtraEntriesAllAndKanzleiweit)
            {
                // Eintrag alle hinzufügen
                IDmsUser entryAll = new DmsUser();
                // -1 matches the value for which GetStempel(int) loads every stamp.
                entryAll.Id = -1;
                entryAll.Langname = "Alle";
                result.Add(entryAll);

                // Eintrag kanzleiweit hinzufügen
                IDmsUser entryGlobal = new DmsUser();
                entryGlobal.Id = 0;
                entryGlobal.Langname = "Kanzleiweit";
                result.Add(entryGlobal);
            }

            using (DataSetDms dataset = new DataSetDms())
            {
                using (DataSetDmsTableAdapters.XSUSR_SchemaTableAdapter tableAdapterUser = new DataSetDmsTableAdapters.XSUSR_SchemaTableAdapter())
                {
                    tableAdapterUser.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // Every user row is included, whatever its USER_STATUS or SYSINDEXSTATE.
                    tableAdapterUser.Fill(dataset.XSUSR_Schema);
                    foreach (DataSetDms.XSUSR_SchemaRow row in dataset.XSUSR_Schema.Rows)
                    {
                        result.Add(new DmsUser { Anmeldename = row.ANMELDENAME, Id = row.ID, Langname = row.LANGNAME, Vollname = row.VOLLNAME, Pnr = row.PNR, Sysindexstate = row.SYSINDEXSTATE, Sysrowid = row.SYSROWID, UserStatus = row.USER_STATUS });
                    }

                    tableAdapterUser.Connection.Close();
                }
            }

            return result;
        }

        /// <summary> Methode die alle BenutzerGruppen ermittelt und als Liste bereitstellt </summary>
        /// <returns>Liste der BenutzerGruppen</returns>
        public IList<IDmsGroup> GetDmsGroupList()
        {
            // Reads every group row into a DmsGroup with the id and three name fields; no recorder
            // scope is opened.
            IList<IDmsGroup> result = new List<IDmsGroup>();
            using (DataSetDms dataset = new DataSetDms())
            {
                using (DataSetDmsTableAdapters.XSGRPTableAdapter tableAdapterUserGroup = new DataSetDmsTableAdapters.XSGRPTableAdapter())
                {
                    tableAdapterUserGroup.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    // The whole group table is loaded without a filter.
                    tableAdapterUserGroup.Fill(dataset.XSGRP);
                    foreach (DataSetDms.XSGRPRow row in dataset.XSGRP)
                    {
                        result.Add(new DmsGroup { Id = row.ID, DisplayName = row.DISPLAYNAME, Fullname = row.FULLNAME, Description = row.DESCRIPTION });
                    }

                    tableAdapterUserGroup.Connection.Close();
                }
            }

            return result;
        }

        /// <summary> Methode zum Löschen der ausgewählten Stempel-Konfiguration </summary>
        /// <param name="stempel">Stempel-Übergabeparameter</param>
        public void DeleteStempel(IStempel stempel)
        {
            // Deletes the assignments for stempel.Id first and the stamp afterwards, so no
            // assignment row is left for a removed stamp. The stamp row is deleted only when
            // exactly one row has the GUID; the assignments are removed in every case.
            using (DataSetDms ds = new DataSetDms())
            {
                using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapterStempel = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
                {
                    using (DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter tableAdapterStempelZuordnung = new DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter())
                    {
                        tableAdapterStempel.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        tableAdapterStempelZuordnung.Connection = this.ConnectionController.DocumentsConnection.Connection;

                        // Stempel holen
                        tableAdapterStempel.FillByGuid(ds.K_STEMPEL, stempel.Guid);

                        // Zuordnung löschen
                        tableAdapterStempelZuordnung.FillByStempelId(ds.K_STEMPEL_ZUORDNUNG, stempel.Id);
                        foreach (DataSetDms.K_STEMPEL_ZUORDNUNGRow row in ds.K_STEMPEL_ZUORDNUNG)
                        {
                            // One delete per assignment row, keyed by stamp id and user id.
                            tableAdapterStempelZuordnung.Delete(row.STEMPEL_ID, row.USER_ID);
                        }

                        // Stempel löschen
                        if (ds.K_STEMPEL.Count == 1)
                        {
                            // The stamp is deleted by GUID, the same key used to load it.
                            tableAdapterStempel.Delete(stempel.Guid);
                        }
                    }
                }
            }
        }

        /// <summary> Methode zum Löschen aller Einträge der K_STEMPEL und K_STEMPEL_ZUORDNUNG-Tabelle </summary>
        public void ClearStempelTables()
        {
            // Empties the assignment table before the stamp table, the same order DeleteStempel
            // uses for a single stamp.
            using (DataSetDmsTableAdapters.K_STEMPELTableAdapter tableAdapterStempel = new DataSetDmsTableAdapters.K_STEMPELTableAdapter())
            {
                using (DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter tableAdapterStempelZuordnung = new DataSetDmsTableAdapters.K_STEMPEL_ZUORDNUNGTableAdapter())
                {
                    // Both adapters share the documents connection.
                    tableAdapterStempel.Connection = this.ConnectionController.DocumentsConnection.Connection;
                    tableAdapterStempelZuordnung.Connection = this.ConnectionController.DocumentsConnection.Connection;

                    // Zuordnung löschen
                    tableAdapterStempelZuordnung.ClearTable();
                }

                // Stempel löschen
                tableAdapterStempel.ClearTable();
            }
        }

        /// <summary> Methode zur Ermittlung des Installationsszenarios aus Datenbankeinstellung (ohne überhaupt etwas verifizieren zu müssen) </summary>
        /// <returns>Installationsszenario</returns>
        public int GetInstallSzenario()
        {
            // Reads the InstallScenario property and parses its first value as an int. A missing
            // property gives 0, and a value that is not a whole number makes int.Parse throw
            // FormatException. IsBo, IsUMarktWithRp and GetFieldsList all rely on this value and
            // query it afresh on each call.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetInstallSzenario", "PeldeRel.Configuration", this))
            {
                using (DataSetDms dataSetDms = new DataSetDms())
                {
                    using (DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter dmsEigenschaftenTableAdapter = new DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter())
                    {
                        dmsEigenschaftenTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The property name is fixed here and must match the one written by
                        // SetInstallSzenario.
                        dmsEigenschaftenTableAdapter.FillByEigenschaft(dataSetDms.u_dms_eigenschaften, "InstallScenario");

                        if (dataSetDms.u_dms_eigenschaften.Count > 0)
                        {
                            foreach (DataSetDms.u_dms_eigenschaftenRow row in dataSetDms.u_dms_eigenschaften.Rows)
                            {
                                // Returns on the first row; any further rows with the same name
                                // are ignored.
                                return int.Parse(row.wert);
                            }
                        }
                    }
                }

                return 0; // Standard
            }
        }

        /// <summary> Methode zum Setzen des Installationsszenario within the dms-Eigenschaften-Tabelle </summary>
        /// <param name="value">Wert</param>
        /// <returns>Erfolgswert</returns>
        public bool SetInstallSzenario(string value)
        {
            // Writes the InstallScenario value through the adapter's Update only, never Insert,
            // so, unlike SetEigenschaftenValue, it adds no row for a missing property. A
            // SqlException gives false; other exceptions reach the caller.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetInstallSzenario", "PeldeRel.Configuration", this))
            {
                try
                {
                    using (DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter dmsEigenschaftenTableAdapter = new DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter())
                    {
                        dmsEigenschaftenTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The new value comes first and the property name second, matching the
                        // adapter's Update signature.
                        dmsEigenschaftenTableAdapter.Update(value, "InstallScenario");
                        dmsEigenschaftenTableAdapter.Connection.Close();
                    }

                    return true;
                }
                catch (SqlClient.SqlException)
                {
                    return false;
                }
            }
        }

        /// <summary> Methode zum Setzen des Schemas innerhalb der sys_torderel-Tabelle </summary>
        /// <param name="value">Schema</param>
        /// <returns>Erfolgswert</returns>
        public bool SetSysTorderelScheme(string value)
        {
            // Passes the schema value to the adapter's Update, which takes no key argument. A
            // SqlException gives false, and any other exception propagates.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetSysTorderelScheme", "PeldeRel.Configuration", this))
            {
                try
                {
                    using (DataSetDmsTableAdapters.SYS_TORDERELTableAdapter sysTorderelTableAdapter = new DataSetDmsTableAdapters.SYS_TORDERELTableAdapter())
                    {
                        sysTorderelTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The value is passed on as given; this method does not check it.
                        sysTorderelTableAdapter.Update(value);
                        sysTorderelTableAdapter.Connection.Close();
                    }

                    return true;
                }
                catch (SqlClient.SqlException)
                {
                    return false;
                }
            }
        }

        /// <summary> Methode zum Ermitteln eines Eigenschaftenwerts </summary>
        /// <param name="eigenschaft">Eigenschaftsname</param>
        /// <returns>Eigenschaftswert</returns>
        public string GetEigenschaftenValue(string eigenschaft)
        {
            // Opens the shared connection itself when it is not open, then returns the value of
            // the first row for the property name. A missing property yields an empty string, so
            // an empty stored value and a missing one look the same to the caller.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "GetEigenschaftenValue", "PeldeRel.Configuration", this))
            {
                using (DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter dfsVersionTableAdapter = new DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter())
                {
                    using (DataSetDms dataSetDms = new DataSetDms())
                    {
                        dfsVersionTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // Checks the state first, since opening a connection that is already open
                        // throws.
                        if (dfsVersionTableAdapter.Connection.State != System.Data.ConnectionState.Open)
                        {
                            dfsVersionTableAdapter.Connection.Open();
                        }

                        // Only the first row found for the name is used below.
                        dfsVersionTableAdapter.FillByEigenschaft(dataSetDms.u_dms_eigenschaften, eigenschaft);

                        if (dataSetDms.u_dms_eigenschaften.Count > 0)
                        {
                            foreach (DataSetDms.u_dms_eigenschaftenRow row in dataSetDms.u_dms_eigenschaften.Rows)
                            {
                                return row.wert;
                            }
                        }
                    }

                    dfsVersionTableAdapter.Connection.Close();
                }

                return string.Empty;
            }
        }

        /// <summary> Methode zum Setzen eines Eigenschaftenwerts </summary>
        /// <param name="eigenschaft">Eigenschaftsname</param>
        /// <param name="value">Eigenschaftswert</param>
        public void SetEigenschaftenValue(string eigenschaft, string value)
        {
            // Insert or update: a missing property is inserted with the value, and an existing one
            // is updated.
            using (DmsRecorder.RecordScope(Reasons.DatabaseAccess, KonfigToolDataModule.DmsDataManager, "SetEigenschaftenValue", "PeldeRel.Configuration", this))
            {
                using (DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter dfsVersionTableAdapter = new DataSetDmsTableAdapters.u_dms_eigenschaftenTableAdapter())
                {
                    using (DataSetDms dataSetDms = new DataSetDms())
                    {
                        dfsVersionTableAdapter.Connection = this.ConnectionController.DocumentsConnection.Connection;
                        // The lookup decides which of the two writes runs.
                        dfsVersionTableAdapter.FillByEigenschaft(dataSetDms.u_dms_eigenschaften, eigenschaft);

                        if (dataSetDms.u_dms_eigenschaften.Count == 0)
                        {
                            // Arguments here are name then value, the reverse of the Update call
                            // below.
                            dfsVersionTableAdapter.Insert(eigenschaft, value);
                        }
                        else
                        {
                            // Update takes the value first and the name second.
                            dfsVersionTableAdapter.Update(value, eigenschaft);
                        }
                    }

                    dfsVersionTableAdapter.Connection.Close();
                }
            }
        }

        /// <summary> Ermittelt, ob in der Datenbank das Installationsszenario BusinessOrganizer steht</summary>
        /// <returns>wenn gesetzt -> true, else false</returns>
        public bool IsBo()
        {
            // Installationsszenario 6 steht für BusinessOrganizer
            if (this.GetInstallSzenario() == 6)
            {
                // Each call queries the database through GetInstallSzenario and nothing is cached,
                // so a changed scenario takes effect at the next call.
                return true;
            }

            return false;
        }

        /// <summary>Ermittelt, ob in der Datenbank das Installationsszenario uMarkt mit RP steht</summary>
        /// <returns>wenn gesetzt -> true, else false</returns>
        public bool IsUMarktWithRp()
        {
            //// Wenn in der Datenbank das Installprofil für uMarkt mit RP steht, hinterlegen wir true, ansonsten alles false
            if (this.GetInstallSzenario() == 5)
            {
                // Only scenario 5 gives true, so IsBo and this method can never both be true for
                // the same stored value.
                return true;
            }

            return false;
        }
    }
}
