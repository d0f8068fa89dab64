/*
 * Wires the archive-data page's dropdowns to the association model and keeps their grids
 * formatted. FillCombo is called once per combo. It sets the display and value members and routes
 * a list from Controller.AssociationMaskPresentation through a dedicated BindingSource into the
 * combo. It then binds the combo's selection two-way to the page's bindingSource, and finally
 * hands the combo to FormatCombo. FormatCombo applies the shared grid formatting first and then
 * per-combo column visibility, order, width and search settings. The ListChanged and
 * BeforeShowDropDown handlers keep the dropdown grids sorted and sized as their lists change or
 * open.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation.Resources;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Model;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Presentation;
using Torderel.PeldeRel.Interface.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.Interface.ExtendedNumericUpDown;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association
{
    /// <summary>
    /// view for the archive data page
    /// </summary>
    public partial class AssociationArchiveDataView : AssociationMaskBaseView
    {
        #region Methods

        /// <summary>
        /// Fills the combo.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        protected override void FillCombo(ExtendedGridComboBox comboBox)
        {
            // The combo is traced together with the call, so the log shows which dropdown is being
            // filled. Each block below matches the argument by reference identity, so exactly one
            // block runs for any page combo and none for an unknown one.
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { comboBox }))
            {
                // Course of lecture: the list is CoursesOfLectures, shown as two joined columns
                // and bound by ID.
                if (comboBox == cmbCourseOfLecture)
                {
                    // Auto column formatting builds the grid columns from the item properties; the
                    // no-data prompt is switched off so an empty list opens as an empty grid.
                    this.cmbCourseOfLecture.DropDownControl.AutoColumnFormatting = true;
                    this.cmbCourseOfLecture.DropDownControl.ShowNoDataPrompt = false;
                    // The two members are joined with " - ", so an item with ShortID 7 and
                    // Description "Basics" shows as "7 - Basics".
                    this.cmbCourseOfLecture.SetDisplayMembers(new[] { "ShortID", "Description" }, " - ");
                    this.cmbCourseOfLecture.ValueMember = "ID";

                    // The list goes through its own BindingSource rather than straight into the
                    // combo, which gives a ListChanged event to hook below and keeps this list's
                    // currency apart from the page's main bindingSource.
                    this.bindingSourceComboCourseOfLecture.DataSource = Controller.AssociationMaskPresentation.CoursesOfLectures;
                    this.cmbCourseOfLecture.DataSource = this.bindingSourceComboCourseOfLecture;

                    // Removing before adding keeps the handler registered once even if this block
                    // runs again for the same combo.
                    this.cmbCourseOfLecture.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbCourseOfLecture.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    // SelectedValue (the item's ID) is bound to the model with formatting on.
                    // OnPropertyChanged pushes each change to the model at once instead of waiting
                    // for validation. Adding a second binding for the same property throws, so
                    // this block must run only once per combo.
                    this.cmbCourseOfLecture.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedCourseOfLecture", true, DataSourceUpdateMode.OnPropertyChanged);

                    // FormatCombo runs after the data source is set, because auto column
                    // formatting creates the columns from the bound items and FormatCombo adjusts
                    // those columns.
                    this.FormatCombo(this.cmbCourseOfLecture);
                    this.bindingSourceComboCourseOfLecture.ListChanged -= this.BindingSourceComboCourseOfLecture_ListChanged;
                    this.bindingSourceComboCourseOfLecture.ListChanged += this.BindingSourceComboCourseOfLecture_ListChanged;
                }

                // Topic description: the list is TopicRulesFiltered, selected by ID and shown
                // through DisplayDescription.
                if (comboBox == cmbTopicDescription)
                {
                    this.cmbTopicDescription.DropDownControl.AutoColumnFormatting = true;
                    this.cmbTopicDescription.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbTopicDescription.DisplayMember = "DisplayDescription";
                    this.cmbTopicDescription.ValueMember = "ID";
                    this.bindingSourceComboTopicDescription.DataSource = Controller.AssociationMaskPresentation.TopicRulesFiltered;
                    this.cmbTopicDescription.DataSource = this.bindingSourceComboTopicDescription;

                    this.cmbTopicDescription.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbTopicDescription.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    // The selection reaches the model in two ways. The data binding on
                    // SelectedTopicRule handles it, and so does the SelectedValueChanged handler,
                    // which also writes the value as a string.
                    this.cmbTopicDescription.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedTopicRule", true, DataSourceUpdateMode.OnPropertyChanged);
                    this.cmbTopicDescription.SelectedValueChanged -= this.CmbTopicDescription_SelectedValueChanged;
                    this.cmbTopicDescription.SelectedValueChanged += this.CmbTopicDescription_SelectedValueChanged;

                    // A Reset on this list re-runs the dropdown auto-size, so column widths follow
                    // newly loaded topic rules.
                    this.bindingSourceComboTopicDescription.ListChanged -= this.BindingSourceComboTopicDescription_ListChanged;
                    this.bindingSourceComboTopicDescription.ListChanged += this.BindingSourceComboTopicDescription_ListChanged;

                    this.FormatCombo(comboBox);
                }

                // The free-text topic combo is set up only when UseLegacyBetreff is on. Otherwise
                // this combo gets no data source, bindings or formatting here.
                if (comboBox == cmbTopic && Controller.GlobalSettings.UseLegacyBetreff)
                {
                    this.cmbTopic.DropDownControl.AutoColumnFormatting = true;
                    this.cmbTopic.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbTopic.DisplayMember = "Description";
                    this.cmbTopic.ValueMember = "ID";

                    this.bindingSourceComboTopic.DataSource = Controller.AssociationMaskPresentation.Topics;
                    this.cmbTopic.DataSource = this.bindingSourceComboTopic;

                    this.cmbTopic.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbTopic.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    // The combo is switched to navigator mode with autocomplete off and validation
                    // disabled. Its text is bound to Topic instead of a selected ID.
                    this.cmbTopic.NavigatorMode = true;
                    this.cmbTopic.AutoComplete = false;
                    this.cmbTopic.AutoValidate = AutoValidate.Disable;
                    this.cmbTopic.CausesValidation = false;

                    // The non-public field innerRuntimeComboBox is read by reflection, and its
                    // Text is bound to Topic as well. If the field is absent or not a Control,
                    // both null checks skip this and only the outer binding below applies.
                    FieldInfo innerRuntimeComboBoxField = cmbTopic.GetType().GetField("innerRuntimeComboBox", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (innerRuntimeComboBoxField != null)
                    {
                        Control field = innerRuntimeComboBoxField.GetValue(cmbTopic) as Control;
                        if (field != null)
                        {
                            field.DataBindings.Add("Text", this.bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);
                        }
                    }

                    // The outer combo's Text is bound to the same Topic property, so Topic takes
                    // whatever text either control holds.
                    this.cmbTopic.DataBindings.Add("Text", this.bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbTopic);
                }

                // Occasion: the list is Occasions, shown by Description and bound by ID to
                // SelectedOccasion.
                if (comboBox == cmbOccasion)
                {
                    this.cmbOccasion.DropDownControl.AutoColumnFormatting = true;
                    this.cmbOccasion.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbOccasion.DisplayMember = "Description";
                    this.cmbOccasion.ValueMember = "ID";

                    this.bindingSourceComboOccasion.DataSource = Controller.AssociationMaskPresentation.Occasions;
                    this.cmbOccasion.DataSource = this.bindingSourceComboOccasion;

                    this.cmbOccasion.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbOccasion.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbOccasion.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedOccasion", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbOccasion);
                    // The handler is attached after FormatCombo, so the ListChanged refresh only
                    // fires for changes after the initial setup.
                    this.bindingSourceComboOccasion.ListChanged -= this.BindingSourceComboOccasion_ListChanged;
                    this.bindingSourceComboOccasion.ListChanged += this.BindingSourceComboOccasion_ListChanged;
                }

                // Document state: the list is DocumentStatus, bound by ID to
                // SelectedDocumentStatus. It has no ListChanged handler.
                if (comboBox == cmbDocumentState)
                {
                    this.cmbDocumentState.DropDownControl.AutoColumnFormatting = true;
                    this.cmbDocumentState.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbDocumentState.DisplayMember = "Description";
                    this.cmbDocumentState.ValueMember = "ID";

                    this.bindingSourceComboDocumentState.DataSource = Controller.AssociationMaskPresentation.DocumentStatus;
                    this.cmbDocumentState.DataSource = this.bindingSourceComboDocumentState;

                    this.cmbDocumentState.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbDocumentState.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbDocumentState.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedDocumentStatus", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbDocumentState);
                }

                // Area: the list is Bereich, displayed through Description_Dms. FormatCombo widens
                // that column to 200.
                if (comboBox == cmbArea)
                {
                    this.cmbArea.DropDownControl.AutoColumnFormatting = true;
                    this.cmbArea.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbArea.DisplayMember = "Description_Dms";
                    this.cmbArea.ValueMember = "ID";
                    this.bindingSourceComboArea.DataSource = Controller.AssociationMaskPresentation.Bereich;
                    this.cmbArea.DataSource = this.bindingSourceComboArea;

                    this.cmbArea.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbArea.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbArea.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedBereich", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbArea);
                }

                // Folder: the list is Ordner. The dropdown's sort is refreshed on every kind of
                // list change.
                if (comboBox == cmbFolder)
                {
                    this.cmbFolder.DropDownControl.AutoColumnFormatting = true;
                    this.cmbFolder.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbFolder.DisplayMember = "Description";
                    this.cmbFolder.ValueMember = "ID";
                    this.bindingSourceComboFolder.DataSource = Controller.AssociationMaskPresentation.Ordner;
                    // This lambda is added without a matching removal, so each run of this block
                    // attaches another copy.
                    this.bindingSourceComboFolder.ListChanged += (sender, e) => cmbFolder.DropDownControl.RefreshSort();
                    this.cmbFolder.DataSource = this.bindingSourceComboFolder;

                    this.cmbFolder.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbFolder.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbFolder.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedOrdner", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbFolder);
                }

                // Register: the same pattern as the folder, over the Register list, bound to
                // SelectedRegister.
                if (comboBox == cmbRegister)
                {
                    this.cmbRegister.DropDownControl.AutoColumnFormatting = true;
                    this.cmbRegister.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbRegister.DisplayMember = "Description";
                    this.cmbRegister.ValueMember = "ID";
                    this.bindingSourceComboRegister.DataSource = Controller.AssociationMaskPresentation.Register;
                    this.bindingSourceComboRegister.ListChanged += (sender, e) => cmbRegister.DropDownControl.RefreshSort();
                    this.cmbRegister.DataSource = this.bindingSourceComboRegister;

                    this.cmbRegister.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbRegister.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbRegister.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedRegister", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbRegister);
                }

                // Tax client: the list is Clients. Its ID is bound to the model property
                // SelectedClientId.
                if (comboBox == cmbTaxClient)
                {
                    this.cmbTaxClient.DropDownControl.AutoColumnFormatting = true;
                    this.cmbTaxClient.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbTaxClient.DisplayMember = "Description";
                    this.cmbTaxClient.ValueMember = "ID";

                    this.bindingSourceComboTaxClients.DataSource = Controller.AssociationMaskPresentation.Clients;
                    this.cmbTaxClient.DataSource = this.bindingSourceComboTaxClients;

                    this.cmbTaxClient.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbTaxClient.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbTaxClient.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedClientId", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbTaxClient);
                }

                // Reference number: the display member and the value member are the same property.
                // SelectedReferenceNumber therefore receives the reference-number value itself,
                // not an ID.
                if (comboBox == cmbReferenceNumber)
                {
                    this.cmbReferenceNumber.DropDownControl.AutoColumnFormatting = true;
                    this.cmbReferenceNumber.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbReferenceNumber.DisplayMember = "ReferenceNumber";
                    this.cmbReferenceNumber.ValueMember = "ReferenceNumber";

                    this.bindingSourceComboReferenceNumbers.DataSource = Controller.AssociationMaskPresentation.ReferenceNumbers;
                    this.cmbReferenceNumber.DataSource = this.bindingSourceComboReferenceNumbers;

                    this.cmbReferenceNumber.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbReferenceNumber.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbReferenceNumber.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedReferenceNumber", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbReferenceNumber);
                    this.bindingSourceComboReferenceNumbers.ListChanged -= this.BindingSourceComboReferenceNumber_ListChanged;
                    this.bindingSourceComboReferenceNumbers.ListChanged += this.BindingSourceComboReferenceNumber_ListChanged;
                }

                // Person: the list is Persons. The single display member set first is replaced by
                // the joined "ShortID - Description" members on the following line.
                if (comboBox == cmbPerson)
                {
                    this.cmbPerson.DropDownControl.AutoColumnFormatting = true;
                    this.cmbPerson.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbPerson.DisplayMember = "Description";

                    this.cmbPerson.SetDisplayMembers(new[] { "ShortID", "Description" }, " - ");
                    this.cmbPerson.ValueMember = "ID";

                    this.bindingSourceComboPerson.DataSource = Controller.AssociationMaskPresentation.Persons;
                    this.cmbPerson.DataSource = this.bindingSourceComboPerson;

                    this.cmbPerson.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbPerson.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbPerson.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedPerson", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbPerson);
                    this.bindingSourceComboPerson.ListChanged -= this.BindingSourceComboPerson_ListChanged;
                    this.bindingSourceComboPerson.ListChanged += this.BindingSourceComboPerson_ListChanged;
                }

                // Responsible: the list is DmsUsersFiltered, shown by Longname. FormatCombo gives
                // this combo a content search on Longname.
                if (comboBox == cmbResponsible)
                {
                    this.cmbResponsible.DropDownControl.AutoColumnFormatting = true;
                    this.cmbResponsible.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbResponsible.DisplayMember = "Longname";
                    this.cmbResponsible.ValueMember = "ID";
                    this.bindingSourceComboEmployees.DataSource = Controller.AssociationMaskPresentation.DmsUsersFiltered;
                    this.cmbResponsible.DataSource = this.bindingSourceComboEmployees;

                    this.cmbResponsible.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbResponsible.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbResponsible.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedDmsUser", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbResponsible);
                }

                // Place of finding: the list is PlacesOfFindings, bound by ID to
                // SelectedPlaceOfFinding.
                if (comboBox == cmbPlaceOfFinding)
                {
                    this.cmbPlaceOfFinding.DropDownControl.AutoColumnFormatting = true;
                    this.cmbPlaceOfFinding.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbPlaceOfFinding.DisplayMember = "Description";
                    this.cmbPlaceOfFinding.ValueMember = "ID";
                    this.bindingSourceComboPlacesOfFinding.DataSource = Controller.AssociationMaskPresentation.PlacesOfFindings;
                    this.cmbPlaceOfFinding.DataSource = this.bindingSourceComboPlacesOfFinding;

                    this.cmbPlaceOfFinding.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbPlaceOfFinding.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbPlaceOfFinding.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedPlaceOfFinding", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbPlaceOfFinding);
                }

                // Author: the list is DmsAuthors, shown by Longname and, like the responsible
                // combo, searchable by content.
                if (comboBox == cmbAuthor)
                {
                    this.cmbAuthor.DropDownControl.AutoColumnFormatting = true;
                    this.cmbAuthor.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbAuthor.DisplayMember = "Longname";
                    this.cmbAuthor.ValueMember = "ID";
                    this.bindingSourceComboAuthor.DataSource = Controller.AssociationMaskPresentation.DmsAuthors;
                    this.cmbAuthor.DataSource = this.bindingSourceComboAuthor;

                    this.cmbAuthor.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbAuthor.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbAuthor.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedDmsAuthor", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbAuthor);
                }

                // Priority: the list is Priorities, bound by ID to SelectedPriority.
                if (comboBox == cmbPriority)
                {
                    this.cmbPriority.DropDownControl.AutoColumnFormatting = true;
                    this.cmbPriority.DropDownControl.ShowNoDataPrompt = false;
                    this.cmbPriority.DisplayMember = "Description";
                    this.cmbPriority.ValueMember = "ID";
                    this.bindingSourceComboPriority.DataSource = Controller.AssociationMaskPresentation.Priorities;
                    this.cmbPriority.DataSource = this.bindingSourceComboPriority;

                    this.cmbPriority.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                    this.cmbPriority.BeforeShowDropDown += this.ComboBeforeShowDropDown;

                    this.cmbPriority.DataBindings.Add("SelectedValue", this.bindingSource, "SelectedPriority", true, DataSourceUpdateMode.OnPropertyChanged);

                    this.FormatCombo(this.cmbPriority);
                }
            }
        }

        /// <summary>
        /// This handler is attached to the course-of-lecture binding source. It refreshes a
        /// dropdown sort when items are added, changed or reset.
        /// </summary>
        private void BindingSourceComboCourseOfLecture_ListChanged(object sender, ListChangedEventArgs e)
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, Namespace.TraceCategory, this, new object[] { sender, e }))
            {
                // A null argument would make the type check below throw, so it is ignored.
                if (e == null)
                {
                    return;
                }

                // Only additions, item changes and full resets can alter the sort order. Deletions
                // and moves leave the remaining order intact, so they are skipped.
                if (e.ListChangedType == ListChangedType.ItemAdded
                    || e.ListChangedType == ListChangedType.Reset
                    || e.ListChangedType == ListChangedType.ItemChanged)
                {
                    // The null-conditional calls make this a no-op while the combo or its dropdown
                    // grid is not yet created or has been disposed.
                    this.cmbCourseOfLecture?.DropDownControl?.RefreshSort();
                }
            }
        }

        /// <summary>
        /// This handler is attached to the occasion binding source, with the same event filter and
        /// refresh as the course-of-lecture handler.
        /// </summary>
        private void BindingSourceComboOccasion_ListChanged(object sender, ListChangedEventArgs e)
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, Namespace.TraceCategory, this, new object[] { sender, e }))
            {
                if (e == null)
                {
                    return;
                }

                if (e.ListChangedType == ListChangedType.ItemAdded
                    || e.ListChangedType == ListChangedType.Reset
                    || e.ListChangedType == ListChangedType.ItemChanged)
                {
                    this.cmbOccasion?.DropDownControl?.RefreshSort();
                }
            }
        }

        /// <summary>
        /// This handler is attached to the reference-number binding source, with the same filter
        /// and refresh as the handlers above.
        /// </summary>
        private void BindingSourceComboReferenceNumber_ListChanged(object sender, ListChangedEventArgs e)
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, Namespace.TraceCategory, this, new object[] { sender, e }))
            {
                if (e == null)
                {
                    return;
                }

                if (e.ListChangedType == ListChangedType.ItemAdded
                    || e.ListChangedType == ListChangedType.Reset
                    || e.ListChangedType == ListChangedType.ItemChanged)
                {
                    this.cmbReferenceNumber?.DropDownControl?.RefreshSort();
                }
            }
        }

        /// <summary>
        /// This handler is attached to the person binding source. It keeps the person dropdown
        /// sorted after additions, item changes and resets.
        /// </summary>
        private void BindingSourceComboPerson_ListChanged(object sender, ListChangedEventArgs e)
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, Namespace.TraceCategory, this, new object[] { sender, e }))
            {
                if (e == null)
                {
                    return;
                }

                if (e.ListChangedType == ListChangedType.ItemAdded
                    || e.ListChangedType == ListChangedType.Reset
                    || e.ListChangedType == ListChangedType.ItemChanged)
                {
                    this.cmbPerson?.DropDownControl?.RefreshSort();
                }
            }
        }

        /// <summary>
        /// Shows the images only for refreshing the control. 
        /// </summary>
        private void ShowDpiAwareImages()
        {
            // Each icon is loaded once at 16×16 from the default resource set through the work
            // item. One image instance is then shared by all buttons of its kind.
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, Namespace.TraceCategory, this))
            {
                var imageFileNavigateButton = DpiHelper.GetResourceImage("FI_Auswahldialog_ImageIcon", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", Controller.WorkItem, 16, 16);
                // When a lookup returns null, the buttons keep the image they already have instead
                // of being cleared.
                if (imageFileNavigateButton != null)
                {
                    // The selection-dialog icon is used for every browse button that opens a
                    // picker.
                    this.btnBrowseTopicRules.Image = imageFileNavigateButton;
                    this.btnBrowseReferenceNumbers.Image = imageFileNavigateButton;
                    this.btnBrowsePerson.Image = imageFileNavigateButton;
                    this.btnBrowseCourseOfLecture.Image = imageFileNavigateButton;
                    this.btnBrowseNoticeEmployee.Image = imageFileNavigateButton;
                    this.btnBrowseOccassion.Image = imageFileNavigateButton;
                }

                var imageInformationBrowseButton = DpiHelper.GetResourceImage("FI_Information_ImageIcon", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", Controller.WorkItem, 16, 16);
                if (imageInformationBrowseButton != null)
                {
                    // The information icon is used for the buttons that show related documents or
                    // filing details.
                    this.btnBrowseAblageRahmenInfo.Image = imageInformationBrowseButton;
                    this.btnBrowseDocumentsForPersonInfo.Image = imageInformationBrowseButton;
                    this.btnBrowseDocumentsForCourseOfLectureInfo.Image = imageInformationBrowseButton;
                    this.btnBrowseDocumentsForOccasionInfo.Image = imageInformationBrowseButton;
                    this.btnBrowseDocumentsForReferenceNumberInfo.Image = imageInformationBrowseButton;
                }

                DpiHelper.GetResourceImage("FI_Loeschen_ImageIcon", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", Controller.WorkItem, 16, 16);

                // Both communication-date buttons share the current-period icon.
                var imageSetCurrentDateButton = DpiHelper.GetResourceImage("FI_Aktueller-Zeitraum_ImageIcon", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", Controller.WorkItem, 16, 16);
                if (imageSetCurrentDateButton != null)
                {
                    this.btnDateOfInboundCommunication.Image = imageSetCurrentDateButton;
                    this.btnDateOfOutboundCommunication.Image = imageSetCurrentDateButton;
                }
            }
        }

        /// <summary>
        /// Handles the SelectedValueChanged event of the cmbTopicDescription control.
        /// Updates the model property.
        /// </summary>
        private void CmbTopicDescription_SelectedValueChanged(object sender, EventArgs e)
        {
            // The combo can raise this event before a controller or model is attached, for example
            // while its data source is first being set. Those calls are ignored.
            if (Controller == null ||
                Controller.AssociationMaskPresentation == null)
            {
                return;
            }

            object selectedValue = cmbTopicDescription.SelectedValue;

            // The value is stored as a string, and a null selection clears the model's topic rule
            // to null.
            Controller.AssociationMaskPresentation.SelectedTopicRule = selectedValue?.ToString();
        }

        /// <summary>
        /// Handles PropertyChanged events on the model.
        /// Updates the topic description combo from the model.
        /// </summary>
        private void AssociationMaskPresentation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same guard as the combo handler: events that arrive with no model attached are
            // dropped.
            if (Controller == null ||
                Controller.AssociationMaskPresentation == null)
            {
                return;
            }

            // Only SelectedTopicRule is mirrored back. Every other model property reaches its
            // control through the data bindings set in FillCombo.
            if (e.PropertyName == "SelectedTopicRule")
            {
                // Setting SelectedValue raises SelectedValueChanged, which writes the same value
                // back to the model. An unchanged value ends that round trip.
                cmbTopicDescription.SelectedValue = Controller.AssociationMaskPresentation.SelectedTopicRule;
            }
        }

        private void BindingSourceComboTopicDescription_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a Reset, which is a full reload of the topic rules, triggers auto-sizing.
            // Single-item changes leave the current column widths alone.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                BindingSource sourcebindingSource = sender as BindingSource;
                // The sender check keeps the resize tied to the topic-description source even if
                // the handler is attached elsewhere.
                if (sourcebindingSource != bindingSourceComboTopicDescription)
                {
                    return;
                }
                
                PerformAutoSizeTopicExtension(cmbTopicDescription);
            }
        }

        /// <summary>
        /// This sizes the topic-description dropdown grid. It is called on a list Reset and every
        /// time the dropdown is about to open.
        /// </summary>
        private void PerformAutoSizeTopicExtension(ExtendedGridComboBox gridComboBox)
        {
            // A combo whose dropdown grid does not exist yet is skipped rather than throwing.
            if (gridComboBox == null || gridComboBox.DropDownControl == null)
            {
                return;
            }

            // Scrolling is enabled before auto-sizing so that columns wider than the dropdown stay
            // reachable.
            gridComboBox.DropDownControl.AutoScroll = true;
            gridComboBox.DropDownControl.PerformAutoSize(0, PerformAutoSizeType.Right, true);
        }

        /// <summary>
        /// This holds the last scale factor WinForms passed to ScaleControl, for example 1.5×1.5
        /// when the form is scaled from 96 to 144 DPI.
        /// </summary>
        private SizeF ResizingFactor { get; set; }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, Namespace.TraceCategory, this))
            {
                // The factor is saved before base scaling, so it is already set when the base
                // class resizes the child controls.
                ResizingFactor = factor;
                base.ScaleControl(factor, specified);
            }
        }

        /// <summary>
        /// Runs after a combo's data source is set. The shared grid formatting is applied first,
        /// then the per-combo overrides, so the overrides are not replaced by the shared defaults.
        /// </summary>
        protected override void FormatCombo(ExtendedGridComboBox targetCombo)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { targetCombo }))
            {

                GridPresentation.FormatGridCombo(targetCombo);

                // For topic descriptions, SetSpecificColumnsVisible receives the five detail
                // column keys with true. Then the column order is fixed.
                if (targetCombo == cmbTopicDescription)
                {
                    SetSpecificColumnsVisible(targetCombo, new List<string>()
                    {
                        "RecordStateName",
                        "ResponsibleEmployeeName",
                        "NoticeEmployee",
                        "ClientName",
                        "PriorityName"
                    }, true);

                    SetDisplayIndexForTopicDescription(targetCombo);
                }
                else if (targetCombo == cmbArea)
                {
                    // The area, folder and register combos get a width of 200 for their single
                    // description column, so long names stay readable.
                    SetSpecificColumnsWidth(targetCombo, "Description_Dms", 200);
                }
                else if (targetCombo == cmbFolder)
                {
                    SetSpecificColumnsWidth(targetCombo, "Description", 200);
                }
                else if (targetCombo == cmbRegister)
                {
                    SetSpecificColumnsWidth(targetCombo, "Description", 200);
                }

                // The responsible and author combos both list staff by Longname, so both get a
                // content-based search on that column.
                if (targetCombo == cmbResponsible || targetCombo == cmbAuthor)
                {
                    GridPresentation.SetSearchStrategy(targetCombo, "Longname", DmsDropDownSearchStrategy.ByContent);
                }

                // Search columns are set for every combo, including those with no specific branch
                // above.
                SetSearchColumns(targetCombo);
            }
        }

        /// <summary>
        /// Sets a fixed left-to-right column order in the topic-description grid. The description
        /// comes first (index 0) and the area last (index 8). Columns not named here keep the index
        /// they already had.
        /// </summary>
        private void SetDisplayIndexForTopicDescription(ExtendedGridComboBox extendedGridComboBox)
        {
            if (extendedGridComboBox?.DropDownControl == null)
            {
                return;
            }

            // The columns are matched by key, not by position, so the order holds however auto
            // formatting first arranged them.
            IEnumerable<GridColumn> columns = extendedGridComboBox.DropDownControl.GetColumns();
            foreach (var column in columns)
            {
                switch (column.Key)
                {
                    case "DisplayDescription":
                        column.DisplayIndex = 0;
                        break;
                    case "Folder_Description":
                        column.DisplayIndex = 1;
                        break;
                    case "Register_Description":
                        column.DisplayIndex = 2;
                        break;
                    case "ResponsibleEmployeeName":
                        column.DisplayIndex = 3;
                        break;
                    case "RecordStateName":
                        column.DisplayIndex = 4;
                        break;
                    case "NoticeEmployee":
                        column.DisplayIndex = 5;
                        break;
                    case "PriorityName":
                        column.DisplayIndex = 6;
                        break;
                    case "ClientName":
                        column.DisplayIndex = 7;
                        break;
                    case "Area_Description":
                        column.DisplayIndex = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs each time a hooked combo is about to open. The base handling comes first, then
        /// topic-specific sizing.
        /// </summary>
        protected override void ComboBeforeShowDropDown(object sender, CancelEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { sender, e }))
            {
                base.ComboBeforeShowDropDown(sender, e);

                // Only grid combos are handled; any other sender leaves the base result as it is.
                ExtendedGridComboBox gridComboBox = sender as ExtendedGridComboBox;
                if (gridComboBox == null)
                {
                    return;
                }

                // The topic description is auto-sized on every opening, as well as on a Reset,
                // because its filtered list can change between openings.
                if (gridComboBox == cmbTopicDescription)
                {
                    PerformAutoSizeTopicExtension(gridComboBox);
                }
            }
        }

        #endregion
    }
}
