/*
 * Declares the data calls of the configuration tool. Dokumentstatus and Belegstatus are two
 * parallel status lists, each with read, bulk-save, rename, reorder, deactivate, delete and
 * existence calls on IStatus. Records come in two kinds, IBetreff and the Bo variant IBoBetreff,
 * each with create, list, add, update and delete calls. Further calls cover stamps, user and group
 * lists, and single values read and written by name.
 */
namespace PeldeRel.Configuration.Interface.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's service DmsDataManger, implemented in PeldeRel.Configuration.Data.</summary>
    public interface IDmsDataManger
    {
        IList<IStatus> GetDokumentstatusData();

        /// <summary>
        /// The bool overload filters by the name of IStatus.StatusNichteditierbar. Callers that
        /// must control that filter should use this overload rather than the parameterless one.
        /// </summary>
        IList<IStatus> GetDokumentstatusData(bool withNichtEditierbar);

        IList<IStatus> GetBelegstatusData();

        IList<IStatus> GetBelegstatusData(bool withNichtEditierbar);

        /// <summary>
        /// SetDokumentstatus and SetBelegstatus take a whole list, while the calls below each take
        /// a single IStatus for one kind of change.
        /// </summary>
        void SetDokumentstatus(IList<IStatus> list);

        void SetBelegstatus(IList<IStatus> list);

        void SetBelegstatusForUMarktRp();

        void SetDokumentstatusForUMarktRp();

        void RenameDokumentstatus(IStatus status);

        void SaveReihenfolgeDokumentstatus(IStatus status);

        void SaveReihenfolgeBelegstatus(IStatus status);

        void SaveDokuStatusKontextOrKoliChanges(IStatus status);

        void SaveBelegStatusKontextOrKoliChanges(IStatus status);

        void DeactivateDokumentstatus(IStatus status);

        void DeactivateBelegstatus(IStatus status);

        void RenameBelegstatus(IStatus status);

        void DeleteDokumentstatus(IStatus status);

        void DeleteBelegstatus(IStatus status);

        bool ExistDokumentstatus(IStatus status);

        bool ExistBelegstatus(IStatus status);

        void AddNewDokumentstatus(IStatus dokumentstatus);

        void AddNewBelegstatus(IStatus belegstatus);

        IList<IFilter> GetFilterWhereStatusChange(string spalte, string wert);

        /// <summary>
        /// These calls return strings for the documents that still carry the status rather than a
        /// plain yes or no. An empty list is the case where nothing uses it.
        /// </summary>
        IList<string> ExistDocumentsWithDokumentstatus(IStatus status);

        IList<string> ExistDocumentsWithBelegStatus(IStatus status);

        /// <summary>
        /// Each Betreff call has a Bo twin that takes or returns IBoBetreff instead of IBetreff,
        /// including the Add, Update and Delete Beschreibung calls below.
        /// </summary>
        IBetreff CreateNewBetreff();

        IBoBetreff CreateNewBoBetreff();

        IDictionary<int, string> GetDokuStatusDataForCombo();

        IList<IBetreff> GetBetreffList();

        IList<IBoBetreff> GetBoBetreffList();

        IList<Field> GetFieldsList();

        IList<IPeDokuArt> GetPeDokuArt();

        IList<IPaDokuArt> GetPaDokuArt();

        IList<IAbsenderEmpfaenger> GetAbsEmpf();

        IList<IBoPrioritaet> GetBoPrioritaet();

        IList<IBoMandant> GetBoMandant();

        IList<IBoDokumentstatus> GetBoDokumentstatus();

        int GetBoDefaultBereichId();

        /// <summary>
        /// Takes an IBetreff's fields one by one instead of the object itself. Ids and
        /// document-type numbers are plain int here, where IBetreff has int?, and paStatus,
        /// peStatus and handakteCheck are strings, where IBetreff has bool?. The caller therefore
        /// has to convert nulls and flags before calling.
        /// </summary>
        void ImportBeschreibungen( string betreffExt, string arpBereichBez, int arpBereichId, string arpOrdnerBez, int arpOrdnerId, string arpRegisterBez, int arpRegisterId, int peDokuartNr, string peDokuartBez, string peAbsenderBez, int paDokuartNr, string paDokuartBez, string paEmpfaengerBez, string paStatus, string peStatus, int sysindexstate, string wiBez, string formatregel, string handakteCheck, string sysrowid);

        /// <summary>
        /// Deletion goes by the sysrowid string alone, the same value that IBetreff.Sysrowid and
        /// IBoBetreff.Sysrowid hold. The bool reports the outcome.
        /// </summary>
        bool DeleteBeschreibung(string sysrowid);

        bool DeleteBoBeschreibung(string sysrowid);

        bool AddBeschreibung(IBetreff betreff);

        bool AddBoBeschreibung(IBoBetreff betreff);

        bool UpdateBeschreibung(IBetreff betreff);

        bool UpdateBoBeschreibung(IBoBetreff betreff);

        IList<string> GetFormatregeln();

        bool ExistBeschreibung(string beschreibung);

        /// <summary>
        /// Returns IBetreff records. Each one carries a Fehler string that can hold a message for
        /// that record.
        /// </summary>
        List<IBetreff> RunCheckVerschlagwortungsknigge();

        /// <summary>
        /// This overload filters a list by an int user id, while the Guid overload below returns a
        /// single stamp.
        /// </summary>
        List<IStempel> GetStempel(int filterByUserId);

        void AddStempel(IStempel stempel);

        void EditStempel(IStempel stempel);

        IStempel GetStempel(Guid guidStempel);

        IList<IDmsUser> GetDmsUsers(bool withExtraEntriesAllAndKanzleiweit);

        IList<IDmsGroup> GetDmsGroupList();

        void DeleteStempel(IStempel stempel);

        void ClearStempelTables();

        /// <summary>
        /// The two calls do not match: the scenario is read as an int but written as a string, with
        /// a bool result.
        /// </summary>
        int GetInstallSzenario();

        bool SetInstallSzenario(string value);

        bool SetSysTorderelScheme(string value);

        /// <summary>
        /// Values are read and written by a name string. Only the setter's signature gives no
        /// result to check.
        /// </summary>
        string GetEigenschaftenValue(string eigenschaft);

        void SetEigenschaftenValue(string eigenschaft, string value);

        bool IsBo();

        bool IsUMarktWithRp();
    }
}
