/*
 * Declares access to ini-style settings and to documents. ReadString and WriteString come as
 * overloads that first add an ini type and then a user id. IsUserLogged is a settable flag kept
 * beside Initialize and UserLogin. Document calls change a document's filing or status, and status
 * changes report failure through an out IReturnFailChanges.
 */
namespace PeldeRel.Configuration.Interface.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's service SaperionAccessController, implemented in PeldeRel.Configuration.Data.</summary>
    public interface ISaperionAccessController
    {
        bool IsUserLogged { get; set; }

        bool Initialize();

        /// <summary>
        /// The overloads grow in a fixed order: section, key and default first, then iniType, then
        /// userId. WriteString has the same three forms, with value in place of defaultValue.
        /// </summary>
        string ReadString(string section, string key, string defaultValue);

        string ReadString(string section, string key, string defaultValue, int iniType);

        string ReadString(string section, string key, string defaultValue, int iniType, int userId);

        bool UserLogin();

        bool WriteString(string section, string key, string value, int iniType, int userId);

        bool WriteString(string section, string key, string value, int iniType);

        bool WriteString(string section, string key, string value);

        bool DeleteString(string section, string key, int iniType);

        /// <summary>
        /// Only DeleteSection gives iniType a default. DeleteSection(section) therefore uses ini
        /// type 0, while DeleteString always needs the type.
        /// </summary>
        bool DeleteSection(string section, int iniType = 0);

        string GetCurrentUser();

        int GetCurrentUserId();

        int GetUxId(string context);

        /// <summary>
        /// Takes a context string and a new id and returns an int.
        /// </summary>
        int SetUxId(string context,int newId);

        /// <summary>
        /// Takes area, folder and register as objects together with editMode, and reports success
        /// as a bool.
        /// </summary>
        bool ChangeArpValuesForDocument(string docNr, IArpBereich bereich, IArpOrdner ordner, IArpRegister register, bool editMode);

        /// <summary>
        /// The result comes back only through the out parameter. As ReturnFailChanges states, one
        /// without a DokuNr means the change did not fail.
        /// </summary>
        void ChangeDokuStatusForDocument(string dokuStatus, string dokuNr, out IReturnFailChanges error);

        void ChangeDokuStatusForBeleg(string belegStatus, string dokuNr, out IReturnFailChanges error);

        void WriteStampsFromDbToInis();

        string[] GetMaskNames(string ddc);

        IEnumerable<string> GetDdcList();

        IEnumerable<string> GetDdcFields(string dbName);

        bool BackUpTable(string tableName, string backUpPath);

        IList<string> GetFormsIArchiv();

        IList<string> GetFormsIBeleg();

        bool IsDdcField(string fieldName, string ddcName);

        /// <summary>
        /// These checks take no user argument and answer for the current user, the same one
        /// GetCurrentUser and GetCurrentUserId report.
        /// </summary>
        bool IsCurrentUserMemberOfAdminGroup();

        bool IsCurrentUserMemberOfKanzleileitungGroup();

        bool IsCurrentUserMemberOfRechtsanwaltGroup();

        bool IsCurrentUserMemberOfGroups();
    }
}
