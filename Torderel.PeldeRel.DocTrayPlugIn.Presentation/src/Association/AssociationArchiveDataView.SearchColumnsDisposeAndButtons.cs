/*
 * Configures the archive-data mask of an association view by tuning the grid combo boxes: which
 * columns are visible, how wide they are, which columns typing searches, and whether headers and
 * sorting appear. It reacts to property changes from the controller and its presentation model: it
 * rebinds the mask when the presentation is replaced, shows validation errors, and refreshes the
 * tax client combo once its lazily loaded list can supply a value. Browse buttons hand every
 * dialog to Controller.AssociationMaskPresentation, while the two date buttons fill a date field
 * locally with today's short date. Dispose detaches handlers and bindings while Controller is
 * still set, then nulls it and releases the binding sources.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association
{
    using Torderel.PeldeRel.DocTrayPlugIn.Application.Controllers;
    using Torderel.PeldeRel.DocTrayPlugIn.Common;
    using Torderel.PeldeRel.DocTrayPlugIn.Interface.Association;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Interface;
    using Torderel.Framework.ObjectModel.DataEntityModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.Windows.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Dieses Control enthält informative Übersichten.
    /// </summary>
    public partial class AssociationArchiveDataView : AssociationMaskBaseView
    {
        /// <summary>
        /// Macht die spezifische Columns sichtbar oder unsichtbar für ein angegebenem <see cref="ExtendedGridComboBox"/>
        /// </summary>
        /// <param name="extendedGridCombo">ExtendedGridCombo</param>
        /// <param name="propertyNames">PropertyNames</param>
        /// <param name="visible">IsVisible</param>
        public void SetSpecificColumnsVisible(ExtendedGridComboBox extendedGridCombo, System.Collections.Generic.IList<string> propertyNames, bool visible)
        {
            // Both guards make the method a silent no-op on a null combo or an empty name list, so
            // callers need no checks of their own.
            if (extendedGridCombo == null)
            {
                return;
            }

            if (propertyNames == null || propertyNames.Count == 0)
            {
                return;
            }

            // Columns are read from the drop-down grid on each call, so only columns that exist at
            // that moment are affected; a column added later keeps its default visibility.
            var columns = extendedGridCombo.DropDownControl.GetColumns();

            // A null column collection is treated like an empty one, and nothing changes.
            if (columns != null)
            {
                foreach (var gridColumn in columns)
                {
                    string columnKey = gridColumn.Key;
                    // Membership is decided by the list's own Contains on the column key, and
                    // unnamed columns keep their current visibility. Example: names {"Number"}
                    // with visible false hides the Number column and leaves Description as it was.
                    if (propertyNames.Contains(columnKey))
                    {
                        gridColumn.Visible = visible;
                    }
                }
            }
        }

        /// <summary>
        /// Setzt die Breite für eine bestimmte Columns.
        /// </summary>
        /// <param name="extendedGridCombo">ExtendedGridCombo</param>
        /// <param name="propertyName">PropertyName</param>
        /// <param name="width">Width</param>
        public void SetSpecificColumnsWidth(ExtendedGridComboBox extendedGridCombo, string propertyName, int width)
        {
            if (extendedGridCombo == null)
            {
                return;
            }

            // A null or empty name returns early, the same silent no-op as a null combo.
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            var columns = extendedGridCombo.DropDownControl.GetColumns();

            if (columns != null)
            {
                foreach (var gridColumn in columns)
                {
                    // Hidden columns are skipped, so a width given for a currently invisible
                    // column is not applied. Make the column visible first, for example with
                    // SetSpecificColumnsVisible, then set its width.
                    if (!gridColumn.Visible)
                    {
                        continue;
                    }

                    string columnKey = gridColumn.Key;

                    // The ordinal comparison is case-sensitive: "description" does not match a
                    // column keyed "Description".
                    if (string.CompareOrdinal(propertyName, columnKey) == 0)
                    {
                        // The given width is not assigned directly. It is passed with the
                        // horizontal part of this.ResizingFactor through the helper, and only the
                        // helper's result is stored in the column.
                        int newWidth = PresentationHelper.CalculateNewSizeUsingResizingFactor(this.ResizingFactor.Width, width);
                        gridColumn.Width = newWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the search columns.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        protected override void SetSearchColumns(ExtendedGridComboBox comboBox)
        {
            // The trace scope wraps the whole body, and the using block closes it on every exit,
            // including the early return for a null combo.
            using (var traceOutMethod = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Method, Namespace.TraceCategory, this, comboBox))
            {
                if (comboBox == null)
                {
                    return;
                }

                // Headers and sorting are set first, for the six combos that SetAllowSort knows,
                // before search columns are chosen.
                this.SetAllowSort(comboBox);
                // Every non-null combo gets AllVisible. The checks below then name explicit search
                // columns for the combos this view knows, and a combo matching none of them keeps
                // AllVisible with no explicit list.
                comboBox.SearchColumnsOption = SearchColumnsOption.AllVisible;

                // These are separate ifs, not else-if, and each compares by reference against a
                // different field, so a given combo runs only its own block. Supporting another
                // combo means adding a block here with its column keys.
                if (comboBox == this.cmbTaxClient)
                {
                    // Typing in the tax client combo matches either the client number or the
                    // description.
                    comboBox.SetSearchColumns("Number", "Description");
                }

                if (comboBox == this.cmbReferenceNumber)
                {
                    comboBox.SetSearchColumns("ReferenceNumber", "Description");
                }

                if (comboBox == this.cmbOccasion)
                {
                    // Occasions can be found by their description or by either their long or their
                    // short name.
                    comboBox.SetSearchColumns("Description", "Longname", "Shortname");
                }

                if (comboBox == this.cmbPerson)
                {
                    comboBox.SetSearchColumns("ShortID", "Description");
                }

                if (comboBox == this.cmbArea)
                {
                    comboBox.SetSearchColumns("Description_Dms");
                }

                if (comboBox == this.cmbFolder)
                {
                    comboBox.SetSearchColumns("Description");
                }

                if (comboBox == this.cmbRegister)
                {
                    comboBox.SetSearchColumns("Description");
                }

                if (comboBox == this.cmbDocumentState)
                {
                    comboBox.SetSearchColumns("Description");
                }

                if (comboBox == this.cmbPriority)
                {
                    comboBox.SetSearchColumns("Description");
                }

                if (comboBox == this.cmbTopic)
                {
                    comboBox.SetSearchColumns("Description");
                }

                if (comboBox == this.cmbPlaceOfFinding)
                {
                    comboBox.SetSearchColumns("Description");
                }

                if (comboBox == this.cmbCourseOfLecture)
                {
                    comboBox.SetSearchColumns("ShortID", "Description");
                }

                // Responsible and author share one lookup layout, and both search only Longname.
                if (comboBox == this.cmbResponsible || comboBox == this.cmbAuthor)
                {
                    comboBox.SetSearchColumns("Longname");
                }

                if (comboBox == this.cmbTopicDescription)
                {
                    // Topic descriptions search the DisplayDescription key, not Description.
                    comboBox.SetSearchColumns("DisplayDescription");
                }
            }
        }

        /// <summary>
        /// Sets the allow sort.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        private void SetAllowSort(ExtendedGridComboBox comboBox)
        {
            using (var traceOutMethod = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Method, Namespace.TraceCategory, this, comboBox))
            {
                if (comboBox == null)
                {
                    return;
                }

                // These six combos get visible headers and sortable drop-downs: the five with
                // multi-column searches above, plus the topic description. The method never turns
                // headers or sorting off, so other combos keep whatever the designer set.
                if (comboBox == this.cmbTaxClient || comboBox == this.cmbReferenceNumber || comboBox == this.cmbOccasion || comboBox == this.cmbPerson || comboBox == this.cmbCourseOfLecture || comboBox == this.cmbTopicDescription)
                {
                    comboBox.ColumnHeadersVisible = true;
                    comboBox.DropDownControl.AllowSort = true;
                }
            }
        }

        #region Designer

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; otherwise the call goes straight
            // to the base.
            if (disposing)
            {
                // Detaching from the presentation model must happen while Controller is still set,
                // because Controller is cleared further down. A handler left attached would keep
                // this view referenced by the presentation's event.
                if (this.Controller.AssociationMaskPresentation != null)
                {
                    this.Controller.AssociationMaskPresentation.PropertyChanged -= new PropertyChangedEventHandler(this.AssociationMaskPresentation_PropertyChanged);
                }

                if (this.cmbTopicDescription != null)
                {
                    // Handlers are removed before DisposeCombo clears the data source, so they
                    // cannot run against a combo whose data source is being taken away.
                    this.cmbTopicDescription.SelectedValueChanged -= new EventHandler(this.CmbTopicDescription_SelectedValueChanged);
                    this.bindingSourceComboTopicDescription.ListChanged -= new ListChangedEventHandler(this.BindingSourceComboTopicDescription_ListChanged);
                    this.DisposeCombo(this.cmbTopicDescription);
                }

                if (this.cmbCourseOfLecture != null)
                {
                    this.bindingSourceComboCourseOfLecture.ListChanged -= new ListChangedEventHandler(this.BindingSourceComboCourseOfLecture_ListChanged);
                    this.DisposeCombo(this.cmbCourseOfLecture);
                }

                // Combos without extra handlers go straight to DisposeCombo, which itself
                // tolerates null.
                this.DisposeCombo(this.cmbTopic);
                if (this.cmbOccasion != null)
                {
                    this.bindingSourceComboOccasion.ListChanged -= new ListChangedEventHandler(this.BindingSourceComboOccasion_ListChanged);
                    this.DisposeCombo(this.cmbOccasion);
                }

                this.DisposeCombo(this.cmbDocumentState);
                this.DisposeCombo(this.cmbArea);
                this.DisposeCombo(this.cmbFolder);
                this.DisposeCombo(this.cmbRegister);
                this.DisposeCombo(this.cmbTaxClient);
                if (this.cmbReferenceNumber != null)
                {
                    this.bindingSourceComboReferenceNumbers.ListChanged -= new ListChangedEventHandler(this.BindingSourceComboReferenceNumber_ListChanged);
                    this.DisposeCombo(this.cmbReferenceNumber);
                }

                if (this.cmbPerson != null)
                {
                    this.bindingSourceComboPerson.ListChanged -= new ListChangedEventHandler(this.BindingSourceComboPerson_ListChanged);
                    this.DisposeCombo(this.cmbPerson);
                }

                this.DisposeCombo(this.cmbResponsible);
                this.DisposeCombo(this.cmbPlaceOfFinding);
                this.DisposeCombo(this.cmbAuthor);
                this.DisposeCombo(this.cmbPriority);

                // Text, date and check box bindings are cleared so these controls stop referencing
                // the bound objects before the binding sources are disposed below.
                this.txtNote.DataBindings.Clear();
                this.txtTopic.DataBindings.Clear();
                this.txtTopicExtension.DataBindings.Clear();
                this.txtTopic.DataBindings.Clear();
                this.dtDocumentDate.DataBindings.Clear();
                this.dtReminderDate.DataBindings.Clear();
                this.dtDateOfInboundCommunication.DataBindings.Clear();
                this.dtDateOfOutboundCommunication.DataBindings.Clear();
                this.chkTemplate.DataBindings.Clear();
                this.dtDocumentDeleteDate.DataBindings.Clear();
                this.txtNoticeEmployee.DataBindings.Clear();

                // Controller is nulled only after every step that reads it; nothing after this
                // line touches Controller.
                this.Controller = null;

                if (this.cmbTopicDescription != null)
                {
                    this.bindingSourceComboTopicDescription.ListChanged -= new ListChangedEventHandler(this.BindingSourceComboTopicDescription_ListChanged);
                    this.DisposeCombo(this.cmbTopicDescription);
                }

                // Binding sources are released only after every combo has had its DataSource set
                // to null, so no combo is left pointing at a disposed source.
                this.DisposeBindingSource(ref this.bindingSourceComboCourseOfLecture);
                this.DisposeBindingSource(ref this.bindingSourceComboTopic);
                this.DisposeBindingSource(ref this.bindingSourceComboOccasion);
                this.DisposeBindingSource(ref this.bindingSourceComboDocumentState);
                this.DisposeBindingSource(ref this.bindingSourceComboArea);
                this.DisposeBindingSource(ref this.bindingSourceComboFolder);
                this.DisposeBindingSource(ref this.bindingSourceComboRegister);
                this.DisposeBindingSource(ref this.bindingSourceComboTaxClients);
                this.DisposeBindingSource(ref this.bindingSourceComboReferenceNumbers);
                this.DisposeBindingSource(ref this.bindingSourceComboPerson);
                this.DisposeBindingSource(ref this.bindingSourceComboPlacesOfFinding);
                this.DisposeBindingSource(ref this.bindingSourceComboAuthor);
                this.DisposeBindingSource(ref this.bindingSourceComboPriority);
                this.DisposeBindingSource(ref this.bindingSource);

                // components holds designer-created components and is null when the designer added
                // none.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // The base is always called, whether or not managed cleanup ran.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes the combo.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        private void DisposeCombo(ExtendedGridComboBox comboBox)
        {
            // Null-safe. It detaches the drop-down handler, removes the bindings and then the data
            // source, leaving the combo empty but still a live control.
            if (comboBox != null)
            {
                comboBox.BeforeShowDropDown -= this.ComboBeforeShowDropDown;
                comboBox.DataBindings.Clear();
                comboBox.DataSource = null;
            }
        }

        /// <summary>
        /// Disposes the binding source.
        /// </summary>
        /// <param name="source">The source.</param>
        private void DisposeBindingSource(ref BindingSource source)
        {
            // The source is passed by ref so the field itself becomes null; a second call on the
            // same field then does nothing.
            if (source != null)
            {
                source.Dispose();
                source = null;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the AssociationMaskPresentation object.
        ///  Diese Eigenschaft ist für die verzögerten LoadData.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Die <see cref="PropertyChangedEventArgs"/> Instanz, die das Ereignis enthält.</param>
        private void PropertyChangedUpdateUi(object sender, PropertyChangedEventArgs e)
        {
            using (var traceOutMethod = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Method, Namespace.TraceCategory, this, sender, e))
            {
                // Only a change of SelectedClientId maps to a combo, the tax client combo. Any
                // other property name leaves source null and returns at once.
                ExtendedGridComboBox source = null;
                if (e.PropertyName == "SelectedClientId")
                {
                    source = this.cmbTaxClient;
                }

                if (source == null)
                {
                    return;
                }

                // Work continues only when the combo is bound through a BindingSource whose list
                // is an ILazyLoadCollection; any other data source is left alone.
                BindingSource bindingSource = source.DataSource as BindingSource;
                if (bindingSource != null)
                {
                    ILazyLoadCollection lazyLoadCollection = bindingSource.DataSource as ILazyLoadCollection;
                    if (lazyLoadCollection != null)
                    {
                        // An unloaded list is handed to LoadSingleValue with the presentation
                        // model, and the combo is refreshed only when that call returns true.
                        if (!lazyLoadCollection.IsLoaded)
                        {
                            // The flag stays false unless the single-value load reports success,
                            // and in that case nothing below runs.
                            bool valueLoaded = false;

                            if (e.PropertyName == "SelectedClientId")
                            {
                                valueLoaded = lazyLoadCollection.LoadSingleValue(this.Controller.AssociationMaskPresentation, true);
                            }

                            if (valueLoaded)
                            {
                                // Auto column formatting is switched on, if it is off, before the
                                // data source is reassigned.
                                if (source.DropDownControl.AutoColumnFormatting == false)
                                {
                                    source.DropDownControl.AutoColumnFormatting = true;
                                }

                                // The same BindingSource is assigned again. Then ReadValue on each
                                // binding pulls the bound property value back into the combo, so
                                // the freshly loaded entry is shown.
                                source.DataSource = bindingSource;

                                foreach (Binding binding in source.DataBindings)
                                {
                                    binding.ReadValue();
                                }

                                this.FormatCombo(source);
                            }
                        }
                        else if (source.DropDownControl.AutoColumnFormatting == false)
                        {
                            // An already loaded list only needs formatting enabled and the source
                            // reassigned. Once formatting is on, later notifications leave the
                            // combo untouched.
                            source.DropDownControl.AutoColumnFormatting = true;
                            source.DataSource = bindingSource;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Controllers the property changed. Handles the PropertyChanged event of the Controller object.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Die <see cref="PropertyChangedEventArgs"/> Instanz, die das Ereignis enthält.</param>
        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            using (var traceOutMethod = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Method, Namespace.TraceCategory, this, sender, e))
            {
                // Keys are matched as full state key strings, so a key spelled differently falls
                // to default and is ignored.
                switch (e.PropertyName)
                {
                    case "PeldeRel.Dokumentekorb.Presentation.StateKey.AssociationMaskPresentation":
                        // A replaced presentation object invalidates the existing bindings, so
                        // SetBindings is called to rebind the mask.
                        this.SetBindings();
                        break;
                    case "PeldeRel.Dokumentekorb.Presentation.StateKey.ValidationResults":
                        // Errors are shown only when an error provider exists. The full
                        // ValidationResults are passed, with this view given as both arguments.
                        if (this.ErrorProviderPresentation != null)
                        {
                            this.ErrorProviderPresentation.ShowErrors(this, this, this.Controller.ValidationResults);
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        #endregion Designer

        #region Buttons

        /// <summary>
        /// Öffnet den Dialog zur Auswahl von Angestellten
        /// </summary>
        /// <param name="sender">Löser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void btnBrowseNoticeEmployee_Click(object sender, EventArgs e)
        {
            // Each browse button only forwards to the presentation model, which owns the dialog
            // and any value it writes back. All of them need Controller and its
            // AssociationMaskPresentation to be set, which holds until Dispose nulls Controller.
            this.Controller.AssociationMaskPresentation.BrowseMultipleUsers();
        }

        /// <summary>
        /// Opens the browse reference number.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseReferenceNumbers_Click(object sender, EventArgs e)
        {
            // Reference number selection, like the other browse actions, takes no arguments from
            // the view.
            this.Controller.AssociationMaskPresentation.BrowseReferenceNumber();
        }

        /// <summary>
        /// Opens the documents for reference number info.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseDocumentsForReferenceNumberInfo_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowseDocumentsForReferenceNumberInfo();
        }

        /// <summary>
        /// Opens the select Person.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowsePerson_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowsePerson();
        }

        /// <summary>
        /// Opens the documents for person info.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseDocumentsForPersonInfo_Click(object sender, EventArgs e)
        {
            // The info buttons for person, course of lecture and occasion follow the same pattern
            // and only name the presentation method to call.
            this.Controller.AssociationMaskPresentation.BrowseDocumentsForPersonInfo();
        }

        /// <summary>
        /// Opens the browse for documents info by course of lecture .
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseDocumentsForCourseOfLectureInfo_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowseDocumentsForCourseOfLectureInfo();
        }

        /// <summary>
        /// Opens the browse for documents info by occasion .
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseDocumentsForOccasionInfo_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowseDocumentsForOccasionInfo();
        }

        /// <summary>
        /// Opens the Browse Course of lecture.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseCourseOfLecture_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowseCourseOfLecture();
        }

        /// <summary>
        /// Opens the browse occassion.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnBrowseOccassion_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowseOccassion();
        }

        /// <summary>
        /// Öffnet den Dialog zur Auswahl nach Themen-Regeln
        /// </summary>
        /// <param name="sender">Löser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void btnBrowseTopicRules_Click(object sender, EventArgs e)
        {
            // The topic rule and filing-structure info calls take no arguments, so whatever those
            // dialogs need must come from the presentation model itself.
            this.Controller.AssociationMaskPresentation.BrowseTopicRule();
        }

        /// <summary>
        /// Öffnet den Dialog zur Auswahl der Abfrage nach Dokumente, die Informationen zur der aktuell gewählten Ablage Rahmenstruktur enthält.
        /// </summary>
        /// <param name="sender">Löser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void btnBrowseAblageRahmenInfo_Click(object sender, EventArgs e)
        {
            this.Controller.AssociationMaskPresentation.BrowseAblageRahmenInfo();
        }

        /// <summary>
        /// Setzt das Datum der eingehenden Kommunikation auf heute.
        /// </summary>
        /// <param name="sender">Löser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void btnDateOfInboundCommunication_Click(object sender, EventArgs e)
        {
            // Today's short date is written as text into the control, not as a DateTime value;
            // GetTodayAsString sets the format.
            this.dtDateOfInboundCommunication.Text = this.GetTodayAsString();
        }

        /// <summary>
        /// Setzt das Datum der ausgehenden Kommunikation auf heute.
        /// </summary>
        /// <param name="sender">Löser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void btnDateOfOutboundCommunication_Click(object sender, EventArgs e)
        {
            // Same as the inbound button, but for the outbound communication date.
            this.dtDateOfOutboundCommunication.Text = this.GetTodayAsString();
        }

        /// <summary>
        /// Gets Today as a string
        /// </summary>
        /// <returns>the current date as string</returns>
        private string GetTodayAsString()
        {
            using (var traceOutMethod = Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Method, Namespace.TraceCategory, this))
            {
                // DateTime.Today is local midnight, and "d" is the current culture's short date
                // pattern (for example dd.MM.yyyy under German culture), so the text follows the
                // user's regional settings.
                var time = DateTime.Today.ToString("d");
                // The result is recorded on the trace scope before it is returned.
                traceOutMethod.SetMethodReturnValue(time);
                return time;
            }
        }

        #endregion
    }
}
