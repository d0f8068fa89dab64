/*
 * Opens and holds one connection to the archive server through the UBI Application object, which
 * is created lazily on first use and shared by every member. The constructor prepares the process
 * PATH, and UserLogin must succeed before the user, group and document methods have a signed-in
 * user behind them. The settings members pass section, key, file type and, optionally, a user id
 * straight to the library and log each call in a record scope. WriteStampsFromDbToInis combines
 * those settings calls to rebuild the stamp lists from the database rows. The document methods
 * change fields under a document lock and add a revision comment, and Dispose logs out and
 * releases the UBI object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Com.Saperion.UBI;

using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Business.ARP;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.ServiceModel;
using Cursor = Com.Saperion.UBI.Cursor;
using Application = Com.Saperion.UBI.Application;
using PeldeRel.Configuration.Interface.OpCodes;

namespace PeldeRel.Configuration.Data.Services
{
    /// <summary>
    /// Diese Klasse managed die Anmeldung von Torderel.PeldeRel.Configuration an den Core Server
    /// </summary>
    [Service(typeof(ISaperionAccessController))]
    public sealed class SaperionAccessController : ISaperionAccessController, IDisposable
    {
        /// <summary>
        /// Konstruktor.
        /// Setzt den Pfad der DMS-Installation in die PATH-Variable.
        /// </summary>
        public SaperionAccessController()
        {
            // Runs before any member touches UbiApp, so the DMS program folder is already on PATH
            // when the UBI Application is first created and the process resolves files through
            // PATH.
            var dmsProgramPath = Component.GetDmsProgramPath();

            var path = Environment.GetEnvironmentVariable("PATH");
            // The DMS folder goes first so it is searched before every other entry; for example, a
            // program path "C:\Dms" and a PATH of "A;B" give "C:\Dms;A;B". Only the current
            // process's environment changes, and each new instance prepends the folder again.
            path = dmsProgramPath + ";" + path;
            Environment.SetEnvironmentVariable("PATH", path);
        }

        /// <summary>
        /// Zugriffsobjekt auf das UBI
        /// </summary>
        private Application ubiApp;

        /// <summary>
        /// Prüft, ob Anmeldung an den Core Server fehlgeschlagen ist,
        /// um mehrfache Anmeldeversuche in kurzer Zeit zu vermeiden
        /// </summary>
        private bool LoginLocked { get; set; }

        /// <summary>
        /// Ruft den Anmeldestatus ab
        /// </summary>
        public bool IsUserLogged { get; set; }

        /// <summary>
        /// Zwischenspeicher für CurrentUser
        /// </summary>
        private User currentUser;

        /// <summary>
        /// Ruft Informationen zum angemeldeten Benutzer ab
        /// </summary>
        private User CurrentUser
        {
            // Fetched from the server on the first read and then kept for the life of this
            // instance, so later group and name checks reuse it. If GetCurrentUser throws, nothing
            // is cached and the next read asks the server again.
            get { return currentUser ?? (currentUser = UbiApp.GetCurrentUser()); }
        }

        /// <summary>
        /// Set by the service framework through the attribute; WriteStampsFromDbToInis does nothing
        /// while it is null.
        /// </summary>
        [ServiceDependency]
        public IDmsDataManger DmsDataManger { get; set; }
        /// <summary>
        /// Stellt den Zugriff auf das UBI-Objekt sicher
        /// </summary>
        private Application UbiApp
        {
            // Every member that goes through this property shares the single instance kept in
            // ubiApp.
            get
            {
                // When creation failed earlier the field is still null, so every later access
                // tries again and shows the error message again. Initialize, UserLogin and Dispose
                // test for null; most other members use the result directly.
                if (ubiApp == null)
                {
                    try
                    {
                        ubiApp = new Application();
                    }
                    catch (ArgumentException)
                    {
                        // An ArgumentException from the constructor becomes a message box and a
                        // trace entry, and the property then returns null instead of throwing.
                        FailedOnSaperionCreating();
                    }
                }

                return ubiApp;
            }
        }


        /// <summary>
        /// Initialisiert den Zugriff auf den Core Server
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "Initialize", "PeldeRel.Configuration", this))
            {
                // Reports only whether the UBI object could be created; it does not sign anybody
                // in.
                return UbiApp != null;
            }
        }

        /// <summary>
        /// Liest einen Schlüssel aus der Ini-Datei des Cores.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="defaultValue">Der Schluesselwert, der im Fehlerfall zurueck gegeben wird.</param>
        /// <returns>Der Wert oder <paramref name="defaultValue"/> im Fehlerfall</returns>
        /// <remarks>Verwendet die Globale Ini-Datei.</remarks>
        public string ReadString(string section, string key, string defaultValue)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ReadString", "PeldeRel.Configuration", this, section, key, defaultValue))
            {
                // The library hands back defaultValue when it has no value, and the result is
                // logged together with section and key.
                string returnValue = this.UbiApp.ReadString(section, key, defaultValue);
                scope.RecordInformation("section: " + section + "; key: " + key + "; returnValue = " + returnValue);
                return returnValue;
            }
        }

        /// <summary>
        /// Liest einen Schlüssel aus der Ini-Datei des Cores.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="defaultValue">Der Schluesselwert, der im Fehlerfall zurueck gegeben wird.</param>
        /// <param name="iniType">IniType</param>
        /// <returns>Der Wert oder <paramref name="defaultValue"/> im Fehlerfall</returns>
        /// <remarks>Verwendet die Globale Ini-Datei.</remarks>
        public string ReadString(string section, string key, string defaultValue, int iniType)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ReadString", "PeldeRel.Configuration", this, section, key, iniType, defaultValue))
            {
                // iniType chooses which settings file is read. In this class type 0 is the file
                // written by the three-argument WriteString, and type 1 is the file that
                // WriteStampsFromDbToInis fills with entries for all users.
                var returnValue = this.UbiApp.ReadString(section, key, defaultValue, iniType);
                scope.RecordInformation("section: " + section + "; key: " + key + "; iniType: " + iniType + " returnValue = " + returnValue);
                return returnValue;
            }
        }

        /// <summary>
        /// Liest einen Schlüssel aus der Ini-Datei des Cores.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="defaultValue">Der Schluesselwert, der im Fehlerfall zurueck gegeben wird.</param>
        /// <param name="iniType">IniType</param>
        /// <param name="userId">UserId</param>
        /// <returns>Der Wert oder <paramref name="defaultValue"/> im Fehlerfall</returns>
        /// <remarks>Verwendet die Globale Ini-Datei.</remarks>
        public string ReadString(string section, string key, string defaultValue, int iniType, int userId)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ReadString", "PeldeRel.Configuration", this, section, key, iniType, defaultValue))
            {
                // The userId variant reads another user's copy of the file; the administrator
                // branch of the stamp rebuild uses it to read each user's stamp count.
                var returnValue = UbiApp.ReadString(section, key, defaultValue, iniType, userId);
                scope.RecordInformation("section: " + section + "; key: " + key + "; iniType: " + iniType + "; userId: " + userId + "; returnValue = " + returnValue);
                return returnValue;
            }
        }

        /// <summary>
        /// Löscht einen Schlüssel in einer Ini-Datei
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="iniType">IniType</param>
        /// <param name="userId">UserId</param>
        private void DeleteString(string section, string key, int iniType, int userId)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "DeleteString", "PeldeRel.Configuration", this, section, key, iniType))
            {
                var returnValue = string.Empty;
                // Used only by the stamp rebuild to clear entries in a named user's file; the
                // write result is not checked and the logged returnValue stays empty.
                this.UbiApp.DeleteString(section, key, iniType, userId);
                scope.RecordInformation("section: " + section + "; key: " + key + "; iniType: " + iniType + "; userId: " + userId + "; returnValue = " + returnValue);
            }
        }

        /// <summary>
        /// Löscht einen Abschnitt in einer Ini-Datei
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="iniType">IniType</param>
        /// <param name="userId">UserId</param>
        private void DeleteSection(string section, int iniType, int userId)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "DeleteString", "PeldeRel.Configuration", this, section, iniType))
            {
                var returnValue = string.Empty;
                // Removes the whole section, including keys that are not counted by the Count
                // entry.
                this.UbiApp.DeleteSection(section, iniType, userId);
                scope.RecordInformation("section: " + section + "; iniType: " + iniType + "; userId: " + userId + "; returnValue = " + returnValue);
            }
        }

        /// <summary>
        /// Signs in with a fallback chain. If an earlier attempt failed it returns false at once.
        /// Otherwise it tries empty credentials, then asks for a name and password in LogonDialog,
        /// and finally confirms the session by reading the current user. Most failed paths set
        /// LoginLocked, so the user is not asked again during the life of this instance. The
        /// finally block runs on every exit and attaches the library's dialogs to the main window
        /// of the process.
        /// </summary>
        public bool UserLogin()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "UserLogin", "PeldeRel.Configuration", this))
            {
                try
                {
                    // Stops a locked instance before any dialog appears. Because the finally block
                    // still runs, the parent window is set even on this early return.
                    if (LoginLocked)
                    {
                        return false;
                    }

                    if (UbiApp != null)
                    {
                        try
                        {
                            // The first attempt passes empty strings for name and password. If the
                            // server accepts them, no dialog is shown and the login counts as
                            // successful at once.
                            UbiApp.Login("", "", 3, 1);
                            IsUserLogged = true;
                            // Once signed in, the OCR setting is written through the new session.
                            ResetLocalOcrFlag();
                            return true;
                        }
                        catch (UBIRCException ex)
                        {
                            Tracer.Information(
                                "PeldeRel.Configuration.Data.Services.SaperionAccessController.UserLogin()", ex);

                            // The dialog is shown only when the empty-credential attempt raised
                            // UBIRCException, and the using block disposes it on every path.
                            using (var dialog = new LogonDialog())
                            {
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    var username = dialog.UserName;
                                    var password = dialog.PassWord;

                                    try
                                    {
                                        // A successful call does not return here. Control leaves
                                        // the dialog block and continues with the CurrentUser
                                        // check below, which decides the result.
                                        UbiApp.Login(username, password, 3, 1);
                                    }
                                    catch (UBIRCException e)
                                    {
                                        IsUserLogged = false;
                                        Tracer.Error(
                                            "PeldeRel.Configuration.Data.Services.SaperionAccessController.UserLogin()",
                                            "User: {0}, SaperionUBI.UBIRCException: {1}", username, e);

                                        MessageBox.Show(
                                            "Es konnte keine Verbindung zu TORDEREL DMS aufgebaut werden! Eventuell fehlt eine gültige Anmeldung.",
                                            "TORDEREL DMS classic", MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);

                                        // After a rejected password the instance stays locked, so
                                        // later calls return false without another dialog or
                                        // message.
                                        LoginLocked = true;
                                        return false;
                                    }
                                }
                                else
                                {
                                    Tracer.Information(
                                        "PeldeRel.Configuration.Data.Services.SaperionAccessController.UserLogin()",
                                        "Anmedlung durch Benutzer abgebrochen");
                                    // Cancelling the dialog is treated like a failed login and
                                    // also locks the instance.
                                    IsUserLogged = false;
                                    LoginLocked = true;
                                    return false;
                                }
                            }

                            try
                            {
                                // Reading CurrentUser confirms the session and caches the user for
                                // the later group and name checks. A null result falls through to
                                // the lock below.
                                if (CurrentUser != null)
                                {
                                    IsUserLogged = true;
                                    ResetLocalOcrFlag();
                                    return true;
                                }
                            }
                            catch (UBIRCException ubiException)
                            {
                                // A UBIRCException here is logged and shown to the user. Control
                                // then reaches the lock below and the method returns false.
                                Tracer.Error(
                                    "PeldeRel.Configuration.Data.Services.SaperionAccessController.UserLogin()", ubiException);

                                MessageBox.Show(
                                    "Es konnte keine Verbindung zu TORDEREL DMS aufgebaut werden! Eventuell fehlt eine gültige Anmeldung.",
                                    "TORDEREL DMS classic", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                            }
                        }
                        catch (ArgumentException argumentException)
                        {
                            // Catches an ArgumentException from anywhere in the login attempt
                            // above, including the dialog path. It is only logged, and the lock
                            // below follows.
                            Tracer.Error(
                                "PeldeRel.Configuration.Data.Services.SaperionAccessController.UserLogin()", argumentException);
                        }
                    }

                    // Reached when UbiApp is null, when the user check gave no user, or after one
                    // of the caught errors above.
                    LoginLocked = true;
                    return false;
                }
                catch (ArgumentException)
                {
                }

                finally
                {
                    // Erst alle Dialoge erzeugen, dann den Zugriff auf den ParentHandle setzen, der
                    // bestimmt, dass die Dialoge davon abhängig sind.
                    Tracer.Information("PeldeRel.Configuration",
                        "<- Torderel.PeldeRel.Data.Saperion.SaperionAccessController.UserLogin()");

                    // Because this is a finally block, it runs on every exit. When the UBI object
                    // is still null, reading UbiApp here tries to create it again.
                    if (UbiApp != null)
                    {
                        UbiApp.SetParenthWnd(CurrentProcessInfo.Process.MainWindowHandle);
                    }
                }
                // Reached only when the outer catch swallowed an ArgumentException. LoginLocked is
                // not set on this path, so a later call tries again.
                return false;
            }
        }

        /// <summary>
        /// Schreibt einen Schlüssel mit Wert Key in der Ini-Datei des Cores.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="value">Der zu schreibende Wert.</param>
        /// <param name="iniType">Legt den Inifile-Typ fest.</param>
        /// <param name="userId">Id des Benutzers</param>
        /// <returns></returns>
        public bool WriteString(string section, string key, string value, int iniType, int userId)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "WriteString", "PeldeRel.Configuration", this, section, key, value, iniType))
            {
                try
                {
                    scope.RecordInformation("section: " + section + "; key: " + key + "; value: " + value + "; userId: " + userId + "; iniType = " + iniType);
                    // Returns true or throws. An ArgumentException is rethrown with iniType in its
                    // message, and other exceptions pass unchanged. Unlike the four-argument
                    // overload, a null value is passed on as it is.
                    this.UbiApp.WriteString(section, key, value, iniType, userId);
                    return true;
                }
                catch (ArgumentException ex)
                {
                    throw new ArgumentException("Fehler beim Schreiben in die Ini-Datei. Type:" + Convert.ToString(iniType), ex);
                }
            }
        }

        /// <summary>
        /// Schreibt einen Schlüssel mit Wert Key in der Ini-Datei des Cores.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="value">Der zu schreibende Wert.</param>
        /// <param name="iniType">Legt den Inifile-Typ fest.</param>
        /// <returns></returns>
        public bool WriteString(string section, string key, string value, int iniType)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "WriteString", "PeldeRel.Configuration", this, section, key, value, iniType))
            {
                try
                {
                    scope.RecordInformation("section: " + section + "; key: " + key + "; value = " + value + "; iniType = " + iniType);
                    // A null value is written as an empty string. A key whose value is null
                    // therefore still exists afterwards with an empty value; it is not removed.
                    if (value == null)
                    {
                        value = string.Empty;
                    }

                    this.UbiApp.WriteString(section, key, value, iniType);

                    return true;
                }
                catch (ArgumentException ex)
                {
                    throw new ArgumentException("Fehler beim Schreiben in die Ini-Datei. Type:" + Convert.ToString(iniType), ex);
                }
            }
        }

        /// <summary>
        /// Schreibt einen Schlüssel mit Wert Key in der Ini-Datei des Cores.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="value">Der zu schreibende Wert.</param>
        /// <returns></returns>
        public bool WriteString(string section, string key, string value)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "WriteString", "PeldeRel.Configuration", this, section, key, value))
            {
                scope.RecordInformation("section: " + section + "; key: " + key + "; value = " + value);
                // Writes to settings file type 0. The call is recorded twice, once in this scope
                // and once in the scope of the overload it calls.
                return WriteString(section, key, value, 0);
            }
        }

        /// <summary>
        /// Löscht einen Schlüssel in einer Ini-Datei.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="key">Der gewuenschte Schluessel.</param>
        /// <param name="iniType">Legt den Inifile-Typ fest.</param>
        public bool DeleteString(string section, string key, int iniType)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "DeleteString", "PeldeRel.Configuration", this, section, key, iniType))
            {
                try
                {
                    // Returns true or throws; an ArgumentException is wrapped with the file type
                    // in its message.
                    this.UbiApp.DeleteString(section, key, iniType);
                    return true;
                }
                catch (ArgumentException ex)
                {
                    throw new ArgumentException("Fehler beim Löschen in der Ini-Datei. Type:" + Convert.ToString(iniType), ex);
                }
            }
        }

        /// <summary>
        /// Löscht einen Abschnitt in einer Ini-Datei.
        /// </summary>
        /// <param name="section">Der gewuenschte Abschnitt.</param>
        /// <param name="iniType">Legt den Inifile-Typ fest.</param>
        /// <returns></returns>
        public bool DeleteSection(string section, int iniType)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "DeleteSection", "PeldeRel.Configuration", this, section, iniType))
            {
                try
                {
                    // Same contract as DeleteString: true on return, a wrapped ArgumentException
                    // on failure.
                    this.UbiApp.DeleteSection(section, iniType);
                    return true;
                }
                catch (ArgumentException ex)
                {
                    throw new ArgumentException("Fehler beim Löschen in der Ini-Datei. Type:" + Convert.ToString(iniType), ex);
                }
            }
        }

        /// <summary>
        /// Gibt den aktuell angemeldeten Benutzer zurück
        /// </summary>
        /// <returns></returns>
        public string GetCurrentUser()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "GetCurrentUser", "PeldeRel.Configuration", this))
            {
                // This full name is the value that the status methods compare with a document's
                // checked-by name.
                return CurrentUser.GetFullname();
            }
        }

        /// <summary>
        /// Gibt die ID des aktuell angemeldeten Benutzer zurück
        /// </summary>
        /// <returns></returns>
        public int GetCurrentUserId()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "GetCurrentUserId", "PeldeRel.Configuration", this))
            {
                // The stamp rebuild compares this id with each stamp's UserIds.
                return CurrentUser.GetID();
            }
        }

        /// <summary>
        /// Gibt die ID des Benutzer in Bezug auf einen Kontext zurück
        /// </summary>
        /// <returns></returns>
        public int GetUxId(string context)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "GetUxId", "PeldeRel.Configuration", this))
            {
                // Reads the ubiApp field directly, so the UBI object must already exist, for
                // example after Initialize or UserLogin. A result of 0 counts as no id, and the
                // call is repeated with 1 as the second argument; if that also gives 0, the method
                // returns 0.
                var uxID = ubiApp.GetUniqueID(context, 0);

                if (uxID == 0)
                {
                    uxID = ubiApp.GetUniqueID(context, 1);
                }

                return uxID;
            }
        }

        /// <summary>
        /// Setzt die ID des Benutzer in Bezug auf einen Kontext
        /// </summary>
        /// <returns></returns>
        public int SetUxId(string context,int newId)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "SetUxId", "PeldeRel.Configuration", this))
            {
                // newId is passed as the second argument of GetUniqueID, and the library's result
                // is returned unchanged. Like GetUxId, it needs ubiApp to exist already.
                return ubiApp.GetUniqueID(context, newId);
            }
        }


        /// <summary>
        /// Setzt die Bereichswerte eines Dokuments im DMS
        /// <remarks>
        /// Wird ARP-ID NULL übergeben dann wird der Wert nicht geändert
        /// Wird -1 übergeben wird der Wert entfernt
        /// </remarks>
        /// </summary>
        /// <param name="docNr">ID des Dokuments</param>
        /// <param name="bereich">ARP Bereich</param>
        /// <param name="ordner">ARP Ordner</param>
        /// <param name="register">ARP Register</param>
        /// <param name="editMode">True um im Editmodus zu speichern, dabei wird Register nicht überschrieben</param>
        /// <returns></returns>
        public bool ChangeArpValuesForDocument(string docNr, IArpBereich bereich, IArpOrdner ordner, IArpRegister register, bool editMode)
        {
            // Changes a document's filing fields in the I_ARCHIV database. A null area or folder
            // leaves its fields unchanged. A null register clears the register fields unless
            // editMode is true. The changes are saved together with a new revision comment, and
            // only if nobody holds the document's lock or has it checked out.
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ChangeArpValuesForDocument", "PeldeRel.Configuration", this))
            {
                // docNr is inserted directly into the SQL filter text, so only strings that
                // long.TryParse accepts as an integer get through. For example, "123" and " -5 "
                // pass, while "12a", "" and null return false before any query is run.
                if (!IsNumericDocNumber(docNr))
                {
                    return false;
                }

                // With docNr "123" the filter is "DOKU_NR = 123". Only a single match is edited;
                // no rows or several rows leave everything unchanged.
                using (Cursor curArchiv = UbiApp.SelectSQL("I_ARCHIV", string.Format("DOKU_NR = {0}", docNr)))
                {
                    if (curArchiv != null && curArchiv.GetCount() == 1)
                    {
                        Document doc = curArchiv.GetDocument();
                        doc.Load();
                        string checkedBy = doc.GetCheckedBy();
                        // TryLock returns a name when another user holds the document. The status
                        // methods look that name up as a user, and an empty result lets the change
                        // go ahead.
                        string lockuser = doc.TryLock();
                        try
                        {
                            // The document is changed only when it is neither locked by another
                            // user nor checked out by anyone; otherwise nothing is saved, but the
                            // finally block still unlocks and disposes it.
                            if (string.IsNullOrEmpty(lockuser) && string.IsNullOrEmpty(checkedBy))
                            {
                                // The area uses NameDms for its label, while folder and register
                                // use Name. Empty defaults are only placeholders, since each value
                                // is written only when its object is not null.
                                var bereichDms = bereich != null ? bereich.NameDms : "";
                                var ordnerDms = ordner != null ? ordner.Name : "";
                                var registerDms = register != null ? register.Name : "";

                                if (bereich != null)
                                {
                                    doc.SetProperty("ARP_BEREICH_BEZ", bereichDms);
                                    doc.SetProperty("ARP_BEREICH_ID", bereich.Id.ToString());
                                }
                                if (ordner != null)
                                {
                                    doc.SetProperty("ARP_ORDNER_BEZ", ordnerDms);
                                    doc.SetProperty("ARP_ORDNER_ID", ordner.Id.ToString());
                                }
                                if (register != null)
                                {
                                    // A register object whose Name is empty clears both register
                                    // fields instead of writing its Id, so passing such an object
                                    // removes the register from the document.
                                    if (!string.IsNullOrEmpty(registerDms))
                                    {
                                        doc.SetProperty("ARP_REGISTER_BEZ", registerDms);
                                        doc.SetProperty("ARP_REGISTER_ID", register.Id.ToString());
                                    }
                                    else
                                    {
                                        doc.SetProperty("ARP_REGISTER_BEZ", string.Empty);
                                        doc.SetProperty("ARP_REGISTER_ID", string.Empty);
                                    }
                                }
                                else
                                {
                                    // With no register given, the register fields are cleared
                                    // unless editMode is true. In edit mode they are kept, so a
                                    // null register leaves the register untouched only in edit
                                    // mode.
                                    if (!editMode)
                                    {
                                        doc.SetProperty("ARP_REGISTER_BEZ", string.Empty);
                                        doc.SetProperty("ARP_REGISTER_ID", string.Empty);
                                    }
                                    
                                }
                                // The revision properties are set before SaveChanges so that they
                                // are stored in the same save as the filing fields.
                                CreateRevisionComment(doc,"Ablagestruktur geändert (DMS Konfiguration)");
                                doc.SaveChanges(true);
                                return true;
                            }
                        }
                        catch (ArgumentException)
                        {
                        }
                        finally
                        {
                            // Runs whether or not the edit happened, and also after a swallowed
                            // ArgumentException, so the document is unlocked and released on every
                            // path through the try.
                            doc.Unlock();
                            doc.Dispose();
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Setzt den Status eines Dokuments im DMS
        /// <para>Setzen des Status entspr. Enumeration StatusDokuTyp</para><para>Turquoise = 1, Gelb = 2, Gruen = 3, GeloescheVersion = -2, Fertig = 4, ClassicClient = -1, WebClient = 0</para>
        /// </summary>
        /// <param name="dokuStatus"></param>
        /// <param name="dokuNr"></param>
        /// <param name="error"></param>
        public void ChangeDokuStatusForDocument(string dokuStatus, string dokuNr, out IReturnFailChanges error)
        {
            // Sets DOKU_STATUS on one I_ARCHIV document and reports why it could not, through
            // error. The out value is an empty ReturnFailChanges on success, on a non-numeric
            // number or when no single row matches. Otherwise it carries the document number with
            // ACLLocked, LockedUser or CheckedByUser, and the name of the other user or the ACL
            // text.
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ChangeDokuStatusForDocument", "PeldeRel.Configuration", this))
            {
                if (!IsNumericDocNumber(dokuNr))
                {
                    error = new ReturnFailChanges();
                    return;
                }

                using (Cursor curArchiv = UbiApp.SelectSQL("I_ARCHIV", string.Format("DOKU_NR = {0}", dokuNr)))
                {
                    // error starts out empty, so an empty result also covers a missing row and a
                    // cursor that is null.
                    error = new ReturnFailChanges();
                    if (curArchiv != null)
                    {
                        // The ACL check uses the cursor's current document before the row count is
                        // tested. A non-empty ACL is recorded, but processing continues, and a
                        // successful save below replaces it with an empty result.
                        Document d = curArchiv.GetDocument();
                        if (d != null)
                        {
                            if (!string.IsNullOrEmpty(d.GetACL()))
                            {
                                ReturnFailChanges rfc = new ReturnFailChanges();
                                rfc.DokuNr = dokuNr;
                                rfc.Error = ErrorType.ACLLocked;
                                rfc.Info = d.GetACL();
                                error = rfc;
                            }
                        }

                        // Only a single matching row is edited; with several rows, any ACL result
                        // above is what the caller receives.
                        if (curArchiv.GetCount() == 1)
                        {
                            Document doc = curArchiv.GetDocument();
                            doc.Load();
                            string checkedBy = doc.GetCheckedBy();
                            string lockuser = doc.TryLock();
                            try
                            {

                                if (string.IsNullOrEmpty(lockuser))
                                {
                                    // A document checked out by the current user can still be
                                    // changed, because its checked-by value is compared with
                                    // CurrentUser's full name.
                                    if (string.IsNullOrEmpty(checkedBy) || checkedBy == CurrentUser.GetFullname())
                                    {
                                        // An empty status leaves DOKU_STATUS as it is, but the
                                        // revision comment is still written and the document
                                        // saved.
                                        if (!string.IsNullOrEmpty(dokuStatus))
                                        {
                                            doc.SetProperty("DOKU_STATUS", dokuStatus);
                                        }
                                        // The comment records the requested status and the short
                                        // name of the current user, not the full name used in the
                                        // check above.
                                        CreateRevisionComment(doc, $"(DMS Konfiguration)Status {dokuStatus} gesetzt - {CurrentUser.GetName()}");
                                        doc.SaveChanges(true);
                                        doc.Unlock();
                                        error = new ReturnFailChanges();
                                        return;
                                    }
                                    doc.Unlock();
                                }

                                // The lock holder is looked up by the name TryLock returned, and
                                // that user's short name goes into Info.
                                if (!string.IsNullOrEmpty(lockuser))
                                {
                                    User userlock = UbiApp.SearchUser(lockuser);
                                    ReturnFailChanges rfc = new ReturnFailChanges();
                                    rfc.DokuNr = dokuNr;
                                    rfc.Error = ErrorType.LockedUser;
                                    rfc.Info = userlock.GetName();
                                    error = rfc;
                                }

                                // Assigned after the lock check, so when a document is both locked
                                // and checked out, the reported error is CheckedByUser.
                                if (!string.IsNullOrEmpty(checkedBy))
                                {
                                    User usercheck = UbiApp.SearchUser(checkedBy);
                                    ReturnFailChanges rfc = new ReturnFailChanges();
                                    rfc.DokuNr = dokuNr;
                                    rfc.Error = ErrorType.CheckedByUser;
                                    rfc.Info = usercheck.GetName();
                                    error = rfc;
                                }


                            }
                            catch (UBIException)
                            {
                                // A UBIException unlocks the document but does not change error,
                                // so the caller keeps whatever result was set before the failure.
                                // Other exceptions pass on after the finally block disposes the
                                // document.
                                doc.Unlock();
                            }
                            finally
                            {
                                doc.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ChangeDokuStatusForDocument, with the same error results, but on the I_BELEG
        /// database: it looks rows up by BELEG_NR, writes BELEG_STATUS, and adds a fixed revision
        /// comment that does not contain the status.
        /// </summary>
        public void ChangeDokuStatusForBeleg(string belegStatus, string dokuNr, out IReturnFailChanges error)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ChangeDokuStatusForBeleg", "PeldeRel.Configuration", this))
            {
                if (!IsNumericDocNumber(dokuNr))
                {
                    error = new ReturnFailChanges();
                    return;
                }

                // The same numeric check guards this filter; for example, "42" gives "BELEG_NR =
                // 42".
                using (Cursor curArchiv = UbiApp.SelectSQL("I_BELEG", string.Format("BELEG_NR = {0}", dokuNr)))
                {
                    error = new ReturnFailChanges();
                    if (curArchiv != null)
                    {
                        Document d = curArchiv.GetDocument();
                        if (d != null)
                        {
                            if (!string.IsNullOrEmpty(d.GetACL()))
                            {
                                var rfc = new ReturnFailChanges();
                                rfc.DokuNr = dokuNr;
                                rfc.Error = ErrorType.ACLLocked;
                                rfc.Info = d.GetACL();
                                error = rfc;
                            }
                        }

                        if (curArchiv.GetCount() == 1)
                        {
                            Document doc = curArchiv.GetDocument();
                            doc.Load();
                            string checkedBy = doc.GetCheckedBy();
                            string lockuser = doc.TryLock();
                            try
                            {

                                if (string.IsNullOrEmpty(lockuser))
                                {
                                    // As in the document variant, the current user's own checkout
                                    // does not block the change.
                                    if (string.IsNullOrEmpty(checkedBy) || checkedBy == CurrentUser.GetFullname())
                                    {
                                        if (!string.IsNullOrEmpty(belegStatus))
                                        {
                                            doc.SetProperty("BELEG_STATUS", belegStatus);
                                        }
                                        CreateRevisionComment(doc, "Belegstatus geändert (DMS Konfiguration)");
                                        doc.SaveChanges(true);
                                        doc.Unlock();
                                        error = new ReturnFailChanges();
                                        return;
                                    }
                                    doc.Unlock();
                                }

                                if (!string.IsNullOrEmpty(lockuser))
                                {
                                    User userlock = UbiApp.SearchUser(lockuser);
                                    ReturnFailChanges rfc = new ReturnFailChanges();
                                    rfc.DokuNr = dokuNr;
                                    rfc.Error = ErrorType.LockedUser;
                                    rfc.Info = userlock.GetName();
                                    error = rfc;
                                }

                                // The checked-by result overwrites the lock result when both
                                // apply.
                                if (!string.IsNullOrEmpty(checkedBy))
                                {
                                    User usercheck = UbiApp.SearchUser(checkedBy);
                                    ReturnFailChanges rfc = new ReturnFailChanges();
                                    rfc.DokuNr = dokuNr;
                                    rfc.Error = ErrorType.CheckedByUser;
                                    rfc.Info = usercheck.GetName();
                                    error = rfc;
                                }


                            }
                            catch (UBIException)
                            {
                                doc.Unlock();
                            }
                            finally
                            {
                                doc.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt alle Inhalte aus der DMS-Datenbank in die entsprechenden Ini für 
        /// Stammpel
        /// </summary>
        public void WriteStampsFromDbToInis()
        {
            // Rebuilds the Stamps sections of the settings files from the stamp rows. Each section
            // holds Stamp1 to StampN plus a Count key. The branches depend on whether any stamp
            // has Gueltigkeit 1 and on whether the current user is an administrator.
            // Administrators clear every user's type-0 file and the type-1 file and then refill
            // them; other users clear and refill only their own type-0 file.
            if (DmsDataManger != null)
            {
                List<IStempel> stamps = DmsDataManger.GetStempel(-1);
                IList<IDmsUser> dmsUsers = DmsDataManger.GetDmsUsers(false);
                bool hasGlobalStamps = false;


                // The loop only detects whether at least one stamp has Gueltigkeit 1; it writes
                // nothing.
                foreach (var stempel in stamps.Where(stempel => stempel.Gueltigkeit == 1))
                {
                    hasGlobalStamps = true;
                }

                if (hasGlobalStamps)
                {
                    if (IsCurrentUserMemberOfAdminGroup())
                    {
                        //Ini-Globus-Eintrag-Delete
                        foreach (var user in dmsUsers)
                        {
                            // int.Parse throws when the stored count is not numeric, and the
                            // rebuild then stops part-way. For example, a count of "3" deletes
                            // Stamp1 to Stamp3 before the whole section goes.
                            int count = int.Parse(ReadString("Stamps", "count", "0", 0, user.Id));
                            for (int i = 1; i <= count; i++)
                            {
                                DeleteString("Stamps", "Stamp" + i, 0, user.Id);
                                DeleteString("Stamps", "Count", 0, user.Id);
                            }
                            // The section is removed even when the count was 0, which also drops
                            // stamp keys beyond the recorded count.
                            DeleteSection("Stamps", 0, user.Id);
                        }


                        //Ini-Globus-Stamps-Delete
                        int globusCount = int.Parse(ReadString("Stamps", "count", "0", 1));
                        for (int i = 1; i <= globusCount; i++)
                        {
                            DeleteString("Stamps", "Stamp" + i, 1);
                            DeleteString("Stamps", "Count", 1);
                        }
                        DeleteSection("Stamps", 1);

                        //Ini-Benutzer-Eintrag
                        List<int> iniUsers = new List<int>();

                        //Ini-Benutzer-Stamps
                        foreach (var iniStempel in stamps.Where(stempel => stempel.Gueltigkeit == 1))
                        {
                            //Umcodierung als TORDEREL-ASCII, wird für den Import benötigt
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);

                            // Builds one stamp line: path, scaling, position and id separated by
                            // commas, then "~" and text, name, font, size, form and colour
                            // separated by "°". For example:
                            // "a.bmp,1,2,7,~Eingang°Eingang°Arial°12°0°255".
                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position + "," + iniStempel.Id + 
                                ",~" + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart + 
                                "°" + iniStempel.Textgroesse + "°" + iniStempel.TextForm + "°" + iniStempel.Textfarbe;

                            foreach (var iniUserId in iniStempel.UserIds)
                            {
                                int count;

                                // Each append reads Count fresh and writes StampN before Count, so
                                // a user with two stamps first gets Stamp1 with Count 1 and then
                                // Stamp2 with Count 2, because the file was emptied above.
                                count = int.Parse(ReadString("Stamps", "Count", "0", 0, iniUserId));
                                count++;

                                WriteString("Stamps", "Stamp" + count, inhalt,0, iniUserId);
                                WriteString("Stamps", "Count", count.ToString(),0, iniUserId);

                                // iniUsers keeps each user who received a personal stamp, once;
                                // the shared stamps below are appended only to these users' files.
                                if (!iniUsers.Contains(iniUserId))
                                {
                                    iniUsers.Add(iniUserId);
                                }
                            }
                        }

                        //Ini-Globus-Stamps
                        foreach (var iniStempel in stamps.Where(stempel => stempel.Gueltigkeit == 0))
                        {
                            //TORDEREL-ASCII erstellung
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);

                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position + "," + iniStempel.Id + 
                                ",~" + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart + 
                                "°" + iniStempel.Textgroesse + "°" + iniStempel.TextForm + "°" + iniStempel.Textfarbe;

                            int globusCountUpdate = 0;

                            // Every stamp with Gueltigkeit 0 is appended after the personal ones
                            // in each collected user's file. Users without a personal stamp keep
                            // the empty section left by the clearing above.
                            foreach (int userId in iniUsers)
                            {
                                int count = int.Parse(ReadString("Stamps", "Count", "0", 0, userId));
                                count++;

                                WriteString("Stamps", "Stamp" + count, inhalt, 0, userId);
                                WriteString("Stamps", "Count", count.ToString(), 0, userId);
                            }

                            // The type-1 file gets every shared stamp as well, numbered from its
                            // own Count, which starts at 0 after the clearing.
                            globusCountUpdate = int.Parse(ReadString("Stamps", "Count", "0", 1));
                            globusCountUpdate++;

                            WriteString("Stamps", "Stamp" + globusCountUpdate, inhalt, 1);
                            WriteString("Stamps", "Count", globusCountUpdate.ToString(), 1);
                        }
                    }
                    else
                    {
                        //Ini-Delete
                        int count = int.Parse(ReadString("Stamps", "count", "0", 0));
                        for (int i = 1; i <= count; i++)
                        {
                            DeleteString("Stamps", "Stamp" + i, 0);
                            DeleteString("Stamps", "Count", 0);
                        }
                        DeleteSection("Stamps", 0);
                        
                        //Ini-Stamps
                        foreach (var iniStempel in stamps.Where(stempel => stempel.Gueltigkeit == 1))
                        {
                            //TORDEREL-ASCII erstellung
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);

                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position 
                                + "," + iniStempel.Id + ",~" + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart +
                                "°" + iniStempel.Textgroesse + "°" + iniStempel.TextForm + "°" + iniStempel.Textfarbe;
                            // The current user's id is compared with each stamp's UserIds;
                            // CurrentUser is cached, so repeated calls do not go back to the
                            // server.
                            if (iniStempel.UserIds.Contains(GetCurrentUserId()))
                            {
                                int count2 = int.Parse(ReadString("Stamps", "Count", "0", 0));
                                count2++;

                                WriteString("Stamps", "Stamp" + count2, inhalt, 0);
                                WriteString("Stamps", "Count", count2.ToString(), 0);


                            }

                        }

                        //Ini-Globus-Stamps
                        foreach (var iniStempel in stamps.Where(stempel => stempel.Gueltigkeit == 0))
                        {
                            //TORDEREL-ASCII erstellung
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);

                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position 
                                + "," + iniStempel.Id + ",~" + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart 
                                + "°" + iniStempel.Textgroesse + "°" + iniStempel.TextForm + "°" + iniStempel.Textfarbe;

                            // The shared stamps are appended after the user's own ones and
                            // continue the same numbering.
                            int count2 = int.Parse(ReadString("Stamps", "Count", "0", 0));
                            count2++;
                            WriteString("Stamps", "Stamp" + count2, inhalt, 0);
                            WriteString("Stamps", "Count", count2.ToString(), 0);
                            

                        }
                    }
                }
                else
                {
                    // With no Gueltigkeit 1 stamps, an administrator clears all files as above and
                    // then writes the list only to the type-1 file; the users' type-0 sections
                    // stay empty.
                    if (IsCurrentUserMemberOfAdminGroup())
                    {
                        //Ini-Globus-Eintrag-Delete
                        foreach (var user in dmsUsers)
                        {
                            int count = int.Parse(ReadString("Stamps", "count", "0", 0, user.Id));
                            for (int i = 1; i <= count; i++)
                            {
                                DeleteString("Stamps", "Stamp" + i, 0, user.Id);
                                DeleteString("Stamps", "Count", 0, user.Id);
                            }
                            DeleteSection("Stamps", 0, user.Id);
                        }

                        //Ini-Globus-Stamps-Delete
                        int globusCount = int.Parse(ReadString("Stamps", "count", "0", 1));
                        for (int i = 1; i <= globusCount; i++)
                        {
                            DeleteString("Stamps", "Stamp" + i, 1);
                            DeleteString("Stamps", "Count", 1);
                        }
                        DeleteSection("Stamps", 1);

                        //Ini-Benutzer-Stamps
                        int count2 = 0;
                        // Every stamp in the list is written here, whatever its Gueltigkeit,
                        // numbered in list order from Stamp1.
                        foreach (var iniStempel in stamps)
                        {
                            //TORDEREL-ASCII erstellung
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);
                            count2++;

                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position + "," + iniStempel.Id + ",~" 
                                + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart + "°" + iniStempel.Textgroesse + "°" 
                                + iniStempel.TextForm + "°" + iniStempel.Textfarbe;

                            WriteString("Stamps", "Stamp" + count2, inhalt, 1);

                        }
                        // count2 equals stamps.Count at this point. With an empty list no Count
                        // key is written, so the type-1 section stays absent.
                        if (count2 > 0)
                        {
                            WriteString("Stamps", "Count", stamps.Count.ToString(), 1);
                        }
                    }
                    else
                    {
                        //Ini
                        int count = int.Parse(ReadString("Stamps", "count", "0", 0));
                        for (int i = 1; i <= count; i++)
                        {
                            DeleteString("Stamps", "Stamp" + i, 0);
                            DeleteString("Stamps", "Count", 0);
                        }
                        DeleteSection("Stamps", 0);

                        //Ini-Stamps
                        foreach (var iniStempel in stamps.Where(stempel => stempel.Gueltigkeit == 1))
                        {
                            //TORDEREL-ASCII erstellung
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);

                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position + "," 
                                + iniStempel.Id + ",~" + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart 
                                + "°" + iniStempel.Textgroesse + "°" + iniStempel.TextForm + "°" + iniStempel.Textfarbe;
                            if (iniStempel.UserIds.Contains(GetCurrentUserId()))
                            {
                                int count2 = int.Parse(ReadString("Stamps", "Count", "0", 0));
                                count2++;

                                WriteString("Stamps", "Stamp" + count2, inhalt, 0);
                                WriteString("Stamps", "Count", count2.ToString(), 0);


                            }

                        }

                        //Ini-Globus-Stamps
                        foreach (var iniStempel in stamps.Where(stempel => stempel.Gueltigkeit == 0))
                        {
                            //TORDEREL-ASCII erstellung
                            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(iniStempel.Text);
                            String encodedString = System.Text.Encoding.Default.GetString(bytes);

                            string inhalt = iniStempel.Pfad + "," + iniStempel.Skaliert + "," + iniStempel.Position + "," 
                                + iniStempel.Id + ",~" + encodedString + "°" + iniStempel.Name + "°" + iniStempel.Schriftart + "°"
                                + iniStempel.Textgroesse + "°" + iniStempel.TextForm + "°" + iniStempel.Textfarbe;

                            int count2 = int.Parse(ReadString("Stamps", "Count", "0", 0));
                            count2++;

                            WriteString("Stamps", "Stamp" + count2, inhalt, 0);
                            WriteString("Stamps", "Count", count2.ToString(), 0);


                        }
                    }
                }

            }
        }

        /// <summary>
        /// Ruft alle Dokumenten-Formen (Masken) aus der Doku Datenbank ab
        /// </summary>
        /// <param name="ddc">Der Name der Doku Datenbank</param>
        /// <returns></returns>
        public string[] GetMaskNames(string ddc)
        {
            // Reads the ubiApp field directly, so the UBI object must already have been created,
            // for example by Initialize.
            return ubiApp.Masks(ddc);
        }

        /// <summary>
        /// Retrieves the ddc's list from the dms system
        /// </summary>
        /// <returns>returns the ddc's</returns>
        public IEnumerable<string> GetDdcList()
        {
            // The comparison ignores case, and the names keep their server spelling; "i_archiv" is
            // listed, while "I_ARCHIV2" is not.
            IList<string> ddcList = new List<string>();

            foreach (var ddc in ubiApp.GetDatabases())
            {
                if (
                    ddc.ToUpper() == "I_ARCHIV" ||
                    ddc.ToUpper() == "I_BELEG" ||
                    ddc.ToUpper() == "I_KAMMER"
                    )
                {
                    ddcList.Add(ddc);
                }
            }

            return ddcList;
        }

        /// <summary>
        /// Retrieves all available fields for ddc
        /// </summary>
        /// <param name="dbName">Name of the ddc.</param>
        /// <returns>returns the fields for the given ddc</returns>
        public IEnumerable<string> GetDdcFields(string dbName)
        {
            // The field names are copied into a new list, so the caller gets a fixed snapshot.
            return ubiApp.Fields(dbName).ToList();
        }

        /// <summary>
        /// Exports all rows of one table, selected with an empty filter, to a file in backUpPath.
        /// It returns true whenever a cursor came back, even for an empty table, where no file is
        /// written. It returns false when the UBI object has not been created or no cursor came
        /// back.
        /// </summary>
        public bool BackUpTable(string tableName, string backUpPath)
        {
            if (ubiApp != null)
            {
                Cursor cursor = ubiApp.SelectQuery(tableName, "");

                if (cursor != null)
                {
                    if (cursor.GetCount() > 0)
                    {
                        if (!Directory.Exists(backUpPath))
                        {
                            // The backup folder is created only when there is something to export.
                            Directory.CreateDirectory(backUpPath);
                        }

                        // For example, "I_ARCHIV" and "D:\Backup" give "D:\Backup\I_ARCHIV.CSS"; a
                        // trailing backslash in the path produces a double separator.
                        string exportFileName = backUpPath + "\\" + tableName + ".CSS";

                        cursor.Export(exportFileName, 1);
                    }

                    cursor.Dispose();
                    return true;
                }
            }
            return false;
        }

        #region Hilfsmethoden

        /// <summary>
        /// Prüft, ob eine Dokumentnummer rein numerisch ist
        /// </summary>
        private static bool IsNumericDocNumber(string value)
        {
            long number;
            // The invariant culture keeps the result the same on every system locale.
            // NumberStyles.Integer allows surrounding spaces and a leading sign but no group
            // separators or decimals, so "1,000" and "1.5" fail, as do numbers outside the long
            // range.
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Zeigt ein Fehlermeldung an, wenn die Verbindung zum Core Server nicht hergestellt werden konnte
        /// </summary>
        private void FailedOnSaperionCreating()
        {
            // Because UbiApp retries creation on every access, this message can appear more than
            // once in a session.
            MessageBox.Show(@"Es konnte keine Verbindung zum TORDEREL DMS classic Core Server hergestellt werden",
                @"TORDEREL DMS", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            Tracer.Warning("PeldeRel.Configuration.Data.Services.SaperionAccessController.FailedOnSaperionCreating()",
                           "Es konnte keine Verbindung zum DMS Broker-Server hergestellt werden");
        }

        // Local OCR bei Logoff setzen
        /// <summary>
        /// Versuch die OCR Flag zu zurück zu setzen, in dem Fall wenn die Anwendung im Kontext einer 
        /// Anwendung läuft, die die lokale OCR benutzt
        /// </summary>
        private void ResetLocalOcrFlag()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "ResetLocalOcrFlag", "PeldeRel.Configuration", this))
            {
                // Called after each successful login and before logout; the setting is written to
                // settings file type 0 through the three-argument WriteString.
                var processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

                // The process name is upper-cased before the test, so the comparison ignores case.
                if (!string.IsNullOrEmpty(processName) && processName.ToUpper().Contains("ARBEITSPLATZ.EXE"))
                {
                    WriteString("TORDEREL OCR", "LocalOCRRunningInDAP", "FALSE");
                }
            }
        }

        /// <summary>
        /// Erstell einen Revisionskommentiar
        /// </summary>
        /// <param name="doc">Doucment dem der Comentar zugefügt weden soll</param>
        /// <param name="revComment">Ttext</param>
        private void CreateRevisionComment(Document doc, string revComment)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "CreateRevisionComment", "PeldeRel.Configuration", this))
            {
                // Increments the document's revision number and sets the revision comment on the
                // loaded document. It does not save; the caller's SaveChanges stores the
                // properties together with its own changes.
                var revVersion = string.Empty;

                try
                {
                    // A UBIException while reading is treated like a missing property and leads to
                    // the first-revision branch.
                    revVersion = doc.GetProperty("SvRevVersion");
                }
                catch (UBIException)
                {
                }

                if (string.IsNullOrEmpty(revVersion))
                {
                    // With no revision yet, both properties are added with version "1".
                    doc.AddProperty("svRevVersion", true, "1");
                    doc.AddProperty("svRevComment", true, revComment);
                }
                else
                {
                    int currentVersion;

                    // A numeric version is increased by one, so "4" becomes "5"; a non-numeric
                    // value is written back unchanged, and only the comment changes.
                    if (int.TryParse(revVersion, out currentVersion))
                    {
                        currentVersion++;
                        doc.SetProperty("svRevVersion", currentVersion.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        doc.SetProperty("svRevVersion", revVersion);
                    }

                    doc.SetProperty("svRevComment", revComment);
                }
            }
        }

        /// <summary>
        /// Gibt eine Liste der Dokumenten-Arten in DMS.
        /// </summary>
        /// <returns>Listet der verfügbaren Dokumenten-Arten.</returns>
        public IList<string> GetFormsIArchiv()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "GetFormsIArchiv", "PeldeRel.Configuration", this))
            {
                // Uses UbiApp, so unlike GetMaskNames it creates the UBI object when needed.
                return UbiApp.Masks("I_ARCHIV");
            }
        }

        /// <summary>
        /// Gibt eine Liste der Dokumenten-Arten in DMS.
        /// </summary>
        /// <returns>Listet der verfügbaren Dokumenten-Arten.</returns>
        public IList<string> GetFormsIBeleg()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "GetFormsIBeleg", "PeldeRel.Configuration", this))
            {
                // Same lookup as GetFormsIArchiv, for the I_BELEG database.
                return UbiApp.Masks("I_BELEG");
            }
        }

        /// <summary>
        /// Prüft ob ein Feld in dem gewünschten Ddc enhalten ist
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="ddcName"></param>
        /// <returns></returns>
        public bool IsDdcField(string fieldName, string ddcName)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, KonfigToolDataModule.SaperionAccessController, "IsDdcField", "PeldeRel.Configuration", this, fieldName, ddcName))
            {
                // Only the database's field name is upper-cased, so a match needs fieldName in
                // upper case: "DOKU_NR" matches a field named "doku_nr", while "Doku_Nr" never
                // matches.
                foreach (var ddcField in UbiApp.GetDDCFields(ddcName))
                {
                    if (ddcField.GetName().ToUpper() == fieldName)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Prüft ob der Benutzer in der Adminstrator-gruppe von DMS classic enhalten ist
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentUserMemberOfAdminGroup()
        {
            // The group names are upper-cased, so "Administration" or "administratoren" also
            // count; this result chooses the branch of the stamp rebuild.
            foreach (string group in CurrentUser.GetGroups())
            {
                if (group.ToUpper().Equals("ADMINISTRATION") || group.ToUpper().Equals("ADMINISTRATOREN"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if any of the current user's groups is named KANZLEILEITUNG, ignoring case;
        /// the groups come from the cached CurrentUser.
        /// </summary>
        public bool IsCurrentUserMemberOfKanzleileitungGroup()
        {
            foreach (string group in CurrentUser.GetGroups())
            {
                if (group.ToUpper().Equals("KANZLEILEITUNG"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as above, for the group RECHTSANWALT.
        /// </summary>
        public bool IsCurrentUserMemberOfRechtsanwaltGroup()
        {
            foreach (string group in CurrentUser.GetGroups())
            {
                if (group.ToUpper().Equals("RECHTSANWALT"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob der Benutzer Mitglied in einer oder mehrere Gruppen des DMS classic ist
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentUserMemberOfGroups()
        {
            // Any group at all counts; the group names are not checked.
            if (CurrentUser.GetGroups().Length != 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Behandelt das Schließen der Sitzung
        /// </summary>
        /// <filterpriority>1</filterpriority>
        public void Dispose()
        {
            try
            {
                // Logs out only after a successful login. ResetLocalOcrFlag runs first, while the
                // session is still open.
                if (IsUserLogged && ubiApp != null)
                {
                    Tracer.Information(
                        "PeldeRel.Configuration.Data.Services.SaperionAccessController.Dispose()",
                        "Logging out...");

                    ResetLocalOcrFlag();
                    ubiApp.Logout();

                    Tracer.Information(
                        "PeldeRel.Configuration.Data.Services.SaperionAccessController.Dispose()",
                        "Logging out...successful");
                }

                // Clearing the field means that a later access to UbiApp would create a new UBI
                // object instead of using the disposed one.
                if (ubiApp != null)
                {
                    ubiApp.Dispose();
                    ubiApp = null;
                }
            }
            catch (UBIException ex)
            {
                // A UBIException during logout or disposal is logged and not rethrown, so the
                // caller's dispose goes on.
                Tracer.Error(
                    "PeldeRel.Configuration.Data.Services.SaperionAccessController.Dispose()",
                    ex, "Beim Dispose des SaperionAccessControllers ist ein Fehler aufgetreten");
            }
        }
    }
}
