/*
 * Declares read and write access to single properties of an IDmsDocument and to its type, index
 * form, name, number and archive table name. The table name can be looked up from a document or
 * from an xhDoc string.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Saperion.Data;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Data
{
    public interface IDmsDocumentPropertyAccess
    {
        Torderel.PeldeRel.Shared.Interfaces.Services.DmsDocumentType GetDocumentType(IDmsDocument document);
        string GetIndexForm(IDmsDocument document);
        string GetArchiveTableName(string xhDoc);
        string GetArchiveTableName(IDmsDocument document);
        string GetName(IDmsDocument document);

        bool ExistsDocumentProperty(IDmsDocument document, string propertyName);
        string GetDocumentPropertyValue(IDmsDocument document, string propertyName);
        void SetDocumentPropertyValue(IDmsDocument document, string propertyName, string propertyValue);
        string GetDocumentNumber(IDmsDocument document);
        void RemoveDocumentProperty(IDmsDocument document, string propertyName);
        /// <summary>
        /// propertyList is passed by ref, so the implementation may replace the dictionary instance
        /// itself, not just fill it. Callers should read their variable again after the call.
        /// </summary>
        void GetPropertiesFromNativeDocument(string xhDoc, ref IDictionary<string, string> propertyList);
    }
}
