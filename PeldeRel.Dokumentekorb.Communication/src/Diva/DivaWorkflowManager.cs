/*
 * The Diva2 mailbox workflows behind the tray's data provider and writer (written for the tray; the repo has only its
 * callers). Reading takes every unread mailbox document, writes its file into the tray's first import folder (where
 * the tray's file-system watcher picks documents up), marks it read and reports the files with their metadata (client
 * number, year, date, tax type; for the tray's filing mask); a document without a file
 * name or content is reported as an error and stays unread, and a cancelled wait dialog stops the loop. Assigning hands
 * the client's master number to the mailbox. The mailbox is the offline test mailbox where its sample folder exists;
 * the online mailbox client is not part of this repository, so without the test folder the read fails with DKO01011.
 */
using System;
using System.IO;
using System.Linq;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Utilities;
using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
using PeldeRel.Dokumentekorb.Communication.Interface;
using PeldeRel.Dokumentekorb.Presentation;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Tax.Diva2.Basis.Interface;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Diva
{
    [Service(typeof(IDivaWorkflowManager))]
    public sealed class DivaWorkflowManager : IDivaWorkflowManager
    {
        private readonly WorkItem _workItem;

        public DivaWorkflowManager([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, nameof(workItem));
            _workItem = workItem;
        }

        private static ITaxDocuments Mailbox
        {
            get
            {
                if (!OfflineTestHelper.IsTestMetadataActive)
                {
                    throw new DivaAccessException("DKO01011", "The online Diva2 mailbox client is not available.", false);
                }

                return OfflineTestHelper.GetOrCreateDiva2DocumentsService();
            }
        }

        public TransferResult ExecuteWorkflowRead(IWaitDialog waitDialog)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this))
            {
                var result = new TransferResult();
                var folder = _workItem.Services.Get<IImportFolderManager>(true).ImportFolders.First().Path;
                Directory.CreateDirectory(folder);
                ITaxDocuments mailbox = Mailbox;
                foreach (Guid id in mailbox.FindIdsOfUnreadDocuments().ToList())
                {
                    if (waitDialog != null && waitDialog.IsCanceled)
                    {
                        result.Canceled = true;
                        break;
                    }

                    TaxDocument document = mailbox.GetDocumentById(id);
                    string fileName = document?.Metadata?.FileName;
                    if (string.IsNullOrWhiteSpace(fileName) || document.Content == null || document.Content.Length == 0)
                    {
                        result.Errors.Add("Diva2 document " + id + " has no file.");
                        continue;
                    }

                    if (waitDialog != null)
                    {
                        waitDialog.StatusText = fileName;
                    }

                    string target = Path.Combine(folder, Path.GetFileName(fileName));
                    for (int i = 1; File.Exists(target); i++)
                    {
                        target = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + "_" + i + Path.GetExtension(fileName));
                    }

                    using (var file = File.Create(target))
                    {
                        document.Content.CopyTo(file);
                    }

                    mailbox.MarkDocumentAsReadById(id);
                    result.TransferredFiles.Add(target);
                    result.Metadata[target] = new MailboxMetadata(document.Metadata);
                }

                return result;
            }
        }

        /// <summary>A mailbox document's metadata as the tray's filing mask takes it (data received from the Diva2 unit).</summary>
        private sealed class MailboxMetadata : IExternalMetadataContainer
        {
            public MailboxMetadata(DocumentMetadata metadata)
            {
                this.AssessmentPeriod = metadata.Year;
                this.CentralTaxClientNumber = metadata.MasterClientNumber;
                this.AssessmentDate = metadata.Date == default(DateTime) ? (DateTime?)null : metadata.Date;
                this.TaxType = metadata.TaxType;
            }

            public SourceTyp SourceTyp => SourceTyp.New_ReceivedDataFromAnalyserUnit;

            public int? AssessmentPeriod { get; }

            public string CentralTaxClientNumber { get; }

            public DateTime? AssessmentDate { get; }

            public string TaxType { get; }
        }

        public void ExecuteWorkflowAssignDocumentWithIdToClient(Guid uuid, string masterClientNumber)
        {
            using (Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, uuid, masterClientNumber))
            {
                Mailbox.AssignDocumentWithIdTo(uuid, new Client { MasterClientNumber = masterClientNumber });
            }
        }
    }
}
