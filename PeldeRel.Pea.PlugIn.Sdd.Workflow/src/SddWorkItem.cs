/*
 * Runs two dialogs for a partner's e-mail addresses: a selection list and an edit form for a new
 * address. Each public Show method first resets the result properties and opens an SDI workspace
 * with a view. It hands the view its input through State entries, then reads back DialogResult and
 * the other properties the view set, and removes the workspace again. The selection dialog
 * remembers the partner in sddObject, so the parameterless edit overload can open the edit form
 * for that same partner. The NewMail flag tells the edit view it was opened while the selection
 * dialog is up.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Workflow
{
    using PeldeRel.Pea.PlugIn.Sdd.Business;
    using PeldeRel.Pea.PlugIn.Sdd.Interface;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using EnumSddObjectType = PeldeRel.Pea.PlugIn.Sdd.Interface.EnumSddObjectType;

    /// <summary>
    /// Registered as the ISddWorkItem implementation; the public settable properties below are how
    /// the hosted views report their results back.
    /// </summary>
    [WorkItem(typeof (ISddWorkItem))]
    public sealed class SddWorkItem : UIWorkItem, ISddWorkItem
    {
        #region Properties

        #region ISddWorkItem Members

        /// <summary>
        /// Reset to Unknown before each edit dialog and passed on to WriteMailInfoToSdd when the
        /// new address is written back.
        /// </summary>
        public EnumSddObjectType Type { get; set; }

        /// <summary>
        /// Replaced with a new empty collection at the start of each selection dialog, so only
        /// entries picked in the current dialog are returned.
        /// </summary>
        public IMailInfoCollection SelectedMailInfo { get; set; }

        private ISmartPartManager SmartPartManager
        {
            get
            {
                return this.Services.Get<ISmartPartManager>(true);
            }
        }

        private ISddBusinessObjectManager SddBusinessObjectManager
        {
            get
            {
                return this.Services.Get<ISddBusinessObjectManager>(true);
            }
        }

        private IWorkspaceManager WorkspaceManager
        {
            get
            {
                return this.Services.Get<IWorkspaceManager>(true);
            }
        }

        private ISddManager SddManager
        {
            get
            {
                return this.Services.Get<ISddManager>(true);
            }
        }

        /// <summary>
        /// Preset to Cancel before each dialog is shown, so a view that ends without setting it
        /// counts as cancelled.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        public string Mail { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The address is written back through SddManager only when the edit dialog ends with OK
        /// and this is true.
        /// </summary>
        public bool WriteToSdd { get; set; }

        #endregion

        #endregion

        #region Methods

        #region ISddWorkItem Members

        #region ShowMailSelectionDialog

        /// <summary>
        /// Returns the Mail strings of the entries in SelectedMailInfo when the dialog ends with
        /// OK, otherwise an empty list; for example two picked entries give a list with their two
        /// addresses in collection order.
        /// </summary>
        public IList<string> ShowMailSelectionDialog(ISddObject partner)
        {
            using (var trace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, partner))
            {
                try
                {
                    IList<String> selectedmailsList = new List<String>();
                    this.SelectedMailInfo = this.SddBusinessObjectManager.NewMailInfoCollection();

                    var mailInfoCollection = this.SddBusinessObjectManager.NewMailInfoCollection();

                    this.sddObject = partner;

                    this.DialogResult = DialogResult.Cancel;

                    // Fills the fresh collection from the master data service before the table for
                    // the view is built from it.
                    this.SddManager.GetMailAdresses(partner, mailInfoCollection);

                    // Results are read as soon as this returns, so the view must have set
                    // DialogResult and SelectedMailInfo by then.
                    this.InitializeDialog(CreateDataSet(mailInfoCollection), partner);

                    if (this.DialogResult == DialogResult.OK)
                    {
                        foreach (IMailInfo mailInfo in this.SelectedMailInfo)
                        {
                            selectedmailsList.Add(mailInfo.Mail);
                        }
                    }

                    // Tears down the view and workspace on OK and Cancel alike; clearing the
                    // fields also stops InitializeEditDialog from setting the NewMail flag.
                    SmartPartManager.RemoveSmartPart(this.smartPartSelection, this);
                    this.WorkspaceManager.RemoveWorkspace(this.workspaceSelection, this);

                    this.smartPartSelection = null;
                    this.workspaceSelection = null;

                    Tracer.SetMethodReturnValue(trace, selectedmailsList);
                    return selectedmailsList;
                }
                catch (Exception exception)
                {
                    // Logs and rethrows with throw; so the original stack trace is kept; every
                    // method in this class follows the same pattern.
                    Tracer.Error(Namespace.TraceCategory, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds a single table named Mail with one row per address, in collection order. The
        /// MailInfo column holds the object itself, so a chosen row can be mapped back to its
        /// IMailInfo. Three addresses give three rows, and an empty collection gives a table with
        /// all columns and no rows.
        /// </summary>
        private static DataSet CreateDataSet(IMailInfoCollection mailInfoCollection)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, null, mailInfoCollection))
            {
                try
                {
                    using (var ds = new DataSet())
                    {
                        //Neue Tabelle inititalisieren
                        using (var dt = new DataTable("Mail"))
                        {
                            dt.Columns.Add("E-Mail-Adresse", typeof (string));
                            dt.Columns.Add("Bemerkung", typeof (string));
                            dt.Columns.Add("Standard", typeof (bool));
                            dt.Columns.Add("Von", typeof (string));
                            dt.Columns.Add("MailInfo", typeof (IMailInfo));
                            ds.Tables.Add(dt);

                            foreach (IMailInfo mail in mailInfoCollection)
                            {
                                DataRow dr = ds.Tables[0].NewRow();
                                dr["E-Mail-Adresse"] = mail.Mail;
                                dr["Bemerkung"] = mail.Description;
                                dr["Standard"] = mail.IsStandard;
                                dr["Von"] = mail.AdressType;
                                dr["MailInfo"] = mail;
                                ds.Tables[0].Rows.Add(dr);
                            }

                            return ds;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Tracer.Error(Namespace.TraceCategory, exception);
                    throw;
                }
            }
        }

        private void InitializeDialog(DataSet dataSet, ISddObject partner)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, dataSet, partner))
            {
                try
                {
                    // Workspace and smart part are created by type name and kept in fields so the
                    // caller can remove them after the dialog.
                    this.workspaceSelection = WorkspaceManager.AddNewWorkspace(null,
                                                                               "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
                                                                               this);
                    this.smartPartSelection = SmartPartManager.AddNewSmartPart(null,
                                                                               "PeldeRel.Pea.PlugIn.Sdd.Presentation.MailSelectionView",
                                                                               this);
                    // The view gets its input only through these State entries, which are set
                    // before Show so they are present when it appears.
                    this.State["PeldeRel.Pea.PlugIn.Sdd.Presentation.MailSelectionDataSet"] = dataSet;
                    this.State["PeldeRel.Pea.PlugIn.Sdd.Presentation.SddObject"] = partner;

                    this.workspaceSelection.Show(this.smartPartSelection);
                }
                catch (Exception exception)
                {
                    Tracer.Error(Namespace.TraceCategory, exception);
                    throw;
                }
            }
        }

        #endregion

        #region ShowMailEditDialog

        /// <summary>
        /// Opens the edit dialog for the partner remembered by the last ShowMailSelectionDialog
        /// call and drops the entered address, so only a write-back has an effect; sddObject is
        /// null if no selection dialog has run.
        /// </summary>
        public void ShowMailEditDialog()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
            {
                try
                {
                    this.ShowMailEditDialog(this.sddObject);
                }
                catch (Exception exception)
                {
                    Tracer.Error(Namespace.TraceCategory, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the entered address when the dialog ends with OK, otherwise String.Empty.
        /// </summary>
        public String ShowMailEditDialog(ISddObject partner)
        {
            using (var trace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, partner))
            {
                try
                {
                    String mail = String.Empty;
                    this.Type = EnumSddObjectType.Unknown;
                    this.DialogResult = DialogResult.Cancel;

                    // A partner of unknown type from one of these three domains is looked up again
                    // by id. Its type is taken over only when exactly one match comes back, so
                    // zero or several matches leave it Unknown. A null partner skips the lookup.
                    if ((partner != null) && (partner.Type == EnumSddObjectType.Unknown))
                    {
                        if ((partner.DomainId == EnumDomains.PartnerDatabank) ||
                            (partner.DomainId == EnumDomains.EmployeeAnpPm) ||
                            (partner.DomainId == EnumDomains.EmployeeAnp))
                        {
                            ISddObjectCollection changedPartner = this.SddManager.GetSddObjectByGuid((int) partner.DomainId,
                                                                                                     partner.Id,
                                                                                                     "DE");
                            if (changedPartner.Count == 1)
                            {
                                partner.Type = changedPartner[0].Type;
                            }
                        }
                    }

                    this.InitializeEditDialog(partner);

                    if (this.DialogResult == DialogResult.OK)
                    {
                        mail = this.Mail;
                        // An IMailInfo is created through AddNew on a fresh collection. The same
                        // collection is then cleared and reused to read the partner's addresses
                        // again.
                        if (this.WriteToSdd)
                        {
                            var mailInfoCollection = this.SddBusinessObjectManager.NewMailInfoCollection();

                            IMailInfo mailInfo = mailInfoCollection.AddNew();
                            mailInfo.Mail = this.Mail;
                            mailInfo.Description = this.Description;
                            this.SddManager.WriteMailInfoToSdd(partner, mailInfo, this.Type);

                            mailInfoCollection.Clear();
                            this.SddManager.GetMailAdresses(partner, mailInfoCollection);

                            // Replaces the selection data set in State with the partner's
                            // addresses as read after the write.
                            this.State["PeldeRel.Pea.PlugIn.Sdd.Presentation.MailSelectionDataSet"] = CreateDataSet(mailInfoCollection);
                        }
                    }

                    // Runs whether the dialog ended with OK or Cancel; clearing the fields marks
                    // the edit dialog as closed.
                    SmartPartManager.RemoveSmartPart(this.smartPartEdit, this);
                    this.WorkspaceManager.RemoveWorkspace(this.workspaceEdit, this);

                    this.smartPartEdit = null;
                    this.workspaceEdit = null;

                    Tracer.SetMethodReturnValue(trace, mail);
                    return mail;
                }
                catch (Exception exception)
                {
                    Tracer.Error(Namespace.TraceCategory, exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Works like InitializeDialog but opens EditMailView and passes only the partner, no data
        /// set.
        /// </summary>
        private void InitializeEditDialog(ISddObject partner)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, partner))
            {
                try
                {
                    this.workspaceEdit = WorkspaceManager.AddNewWorkspace(null,
                                                                          "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
                                                                          this);
                    this.smartPartEdit = SmartPartManager.AddNewSmartPart(null,
                                                                          "PeldeRel.Pea.PlugIn.Sdd.Presentation.EditMailView",
                                                                          this);
                    this.State["PeldeRel.Pea.PlugIn.Sdd.Presentation.SddObject"] = partner;

                    // Both selection fields are non-null only while ShowMailSelectionDialog has
                    // its view open. NewMail is therefore true only when the edit dialog opens
                    // during the selection dialog; otherwise it is set to false.
                    if ((this.workspaceSelection != null) && (this.smartPartSelection != null))
                    {
                        this.State["PeldeRel.Pea.PlugIn.Sdd.Presentation.NewMail"] = true;
                    }
                    else
                    {
                        this.State["PeldeRel.Pea.PlugIn.Sdd.Presentation.NewMail"] = false;
                    }

                    this.workspaceEdit.Show(this.smartPartEdit);
                }
                catch (Exception exception)
                {
                    Tracer.Error(Namespace.TraceCategory, exception);
                    throw;
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Partner of the latest selection dialog, read by the parameterless ShowMailEditDialog.
        /// </summary>
        private ISddObject sddObject;
        /// <summary>
        /// This pair is non-null only while the selection dialog is open; InitializeEditDialog
        /// checks it.
        /// </summary>
        private ISmartPart smartPartSelection;
        private IWorkspace workspaceSelection;
        /// <summary>
        /// Set in InitializeEditDialog and cleared when ShowMailEditDialog finishes.
        /// </summary>
        private ISmartPart smartPartEdit;
        private IWorkspace workspaceEdit;

        #endregion
    }
}
