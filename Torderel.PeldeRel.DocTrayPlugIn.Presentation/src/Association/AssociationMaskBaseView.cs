/*
 * Base of the association (chambers) filing mask's views (project's own), written from its subclass
 * AssociationArchiveDataView: it holds the extender providers the designer code sets up (markers,
 * presentation keys, information/warning/error marks), hands each combo box over to the subclass's
 * FillCombo once (SetComboBoxLoading), formats the drop-down grids through the tray's grid
 * presentation, sizes a grid combo's columns when it opens, and shows validation results on the
 * controls they name (ErrorProviderPresentation).
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Windows.Controls;
    using Torderel.Framework.Windows.Controls.ExtenderProviders;
    using Torderel.Framework.WorkItemModel;

    public class AssociationMaskBaseView : UserControl
    {
        private readonly IContainer baseComponents = new Container();
        private readonly HashSet<ExtendedGridComboBox> filledCombos = new HashSet<ExtendedGridComboBox>();
        private IDmsGridPresentation gridPresentation;
        private ErrorProviderPresentation errorProviderPresentation;

        protected MarkerProvider markerProvider;
        protected PresentationProvider presentationProvider;
        protected ErrorProvider informationProvider;
        protected ErrorProvider warningProvider;
        protected ErrorProvider errorProvider;

        public AssociationMaskBaseView()
        {
            this.markerProvider = new MarkerProvider();
            this.baseComponents.Add(this.markerProvider);
            this.presentationProvider = new PresentationProvider(this.baseComponents);
            this.informationProvider = new ErrorProvider(this.baseComponents) { ContainerControl = this };
            this.warningProvider = new ErrorProvider(this.baseComponents) { ContainerControl = this };
            this.errorProvider = new ErrorProvider(this.baseComponents) { ContainerControl = this };
        }

        /// <summary>Formats the drop-down grids: the grid presentation service of the owner work item.</summary>
        protected IDmsGridPresentation GridPresentation
            => this.gridPresentation ?? (this.gridPresentation = this.OwnerWorkItem.Services.Get<IDmsGridPresentation>(true));

        /// <summary>Shows validation results on the controls they name.</summary>
        protected ErrorProviderPresentation ErrorProviderPresentation
            => this.errorProviderPresentation ?? (this.errorProviderPresentation = new ErrorProviderPresentation(this.errorProvider));

        /// <summary>The work item the view's controls belong to (set by the subclass on load).</summary>
        private WorkItem OwnerWorkItem => this.presentationProvider.OwnerWorkItem;

        /// <summary>Binds the view's simple controls to the presentation (the subclass's).</summary>
        protected virtual void SetBindings()
        {
        }

        /// <summary>Gives a combo box its list and binding (the subclass's); called once per combo box.</summary>
        protected virtual void FillCombo(ExtendedGridComboBox comboBox)
        {
        }

        /// <summary>Formats a combo box's drop-down grid from the attributes of its list's items.</summary>
        protected virtual void FormatCombo(ExtendedGridComboBox targetCombo)
        {
            this.GridPresentation.FormatGridCombo(targetCombo);
            this.SetSearchColumns(targetCombo);
        }

        /// <summary>Sets the columns typed text is looked up in (the subclass's).</summary>
        protected virtual void SetSearchColumns(ExtendedGridComboBox comboBox)
        {
        }

        /// <summary>Before a combo box opens, its grid's columns are sized where the combo asks for it.</summary>
        protected virtual void ComboBeforeShowDropDown(object sender, CancelEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                var comboBox = sender as ExtendedGridComboBox;
                if (comboBox?.DropDownControl != null && comboBox.PerformColumnsAutoResizeOnDropDown)
                {
                    foreach (var column in comboBox.DropDownControl.GetColumns())
                    {
                        column.PerformAutoSize(PerformAutoSizeType.AllRowsInBand, true);
                    }
                }
            }
        }

        /// <summary>Puts a combo box into its loading state: its list and binding are given to it (once) by FillCombo.</summary>
        protected void SetComboBoxLoading(ExtendedGridComboBox comboBox)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, comboBox))
            {
                if (comboBox == null || !this.filledCombos.Add(comboBox))
                {
                    return;
                }

                this.FillCombo(comboBox);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.baseComponents.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
