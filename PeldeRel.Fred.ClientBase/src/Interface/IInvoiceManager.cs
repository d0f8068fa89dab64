/*
 * Contract for invoice handling on XML fulltext. It converts between one XML fulltext string and a
 * per-part list, checks a first-page fulltext for an invoice, tests file extensions for
 * analysability and returns invoice data for a company and file type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Fred.ClientBase.Business;

namespace PeldeRel.Fred.ClientBase.Interface
{
    public interface IInvoiceManager
    {
        bool IsAccountingAssistantEnabled { get; }

        /// <summary>
        /// Appends to the caller's StringBuilder instead of returning a string, so the output can
        /// be built across several calls together with AddIndexfields.
        /// </summary>
        bool AddFulltextFromXml(StringBuilder output, string fulltextXml);

        void AddIndexfields(StringBuilder output, Dictionary<string, string> properties);

        /// <summary>
        /// SplitXmlFulltext and MergeXmlFulltexts are the two directions of one conversion: one XML
        /// fulltext string to a list of parts, and a list back to one string.
        /// </summary>
        string MergeXmlFulltexts(IList<string> xmlFulltextList);

        bool IsInvoiceDocument(string firstPageFulltextXml);

        bool IsDocumentAnalysable(string fileExtension);

        IList<string> SplitXmlFulltext(string xmlFulltext);

        Invoice GetInvoiceData(string xmlFulltext, string companyNumber, string fileType, bool doInvoiceRecognition);

        void PrepareForLearning(Guid documentGuid, ITrayDocument trayDocument);
    }
}
