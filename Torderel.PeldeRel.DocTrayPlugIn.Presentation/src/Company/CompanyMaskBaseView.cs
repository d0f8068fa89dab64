/*
 * Base of the company (enterprise) filing mask's views (project's own), written from its subclass
 * CompanyArchiveDataView: it holds the mask's controller and the extender providers the designer code
 * sets up (markers, presentation keys, information/warning/error marks), hands each combo box over to
 * the subclass's FillCombo once (SetComboBoxLoading), formats the drop-down grids through the tray's
 * grid presentation and sizes a grid combo's columns when it opens.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.Windows.Controls;
    using Torderel.Framework.Windows.Controls.ExtenderProviders;

    public class CompanyMaskBaseView : UserControl
    {
        private readonly IContainer baseComponents = new Container();
        private readonly HashSet<ExtendedGridComboBox> filledCombos = new HashSet<ExtendedGridComboBox>();
        private IDmsGridPresentation gridPresentation;

        protected MarkerProvider markerProvider;
        protected PresentationProvider presentationProvider;
        protected ErrorProvider informationProvider;
        protected ErrorProvider warningProvider;
        protected ErrorProvider errorProvider;

        public CompanyMaskBaseView()
        {
            this.markerProvider = new MarkerProvider();
            this.baseComponents.Add(this.markerProvider);
            this.presentationProvider = new PresentationProvider(this.baseComponents);
            this.informationProvider = new ErrorProvider(this.baseComponents) { ContainerControl = this };
            this.warningProvider = new ErrorProvider(this.baseComponents) { ContainerControl = this };
            this.errorProvider = new ErrorProvider(this.baseComponents) { ContainerControl = this };
        }

        /// <summary>The mask's controller, given to the view when it is created in the controller's work item.</summary>
        [CreateNew]
        public CompanyMaskController Controller { get; set; }

        /// <summary>Formats the drop-down grids: the grid presentation service of the controller's work item.</summary>
        protected IDmsGridPresentation GridPresentation
            => this.gridPresentation ?? (this.gridPresentation = this.Controller.WorkItem.Services.Get<IDmsGridPresentation>(true));

        /// <summary>Binds the view's simple controls to the presentation (the subclass's).</summary>
        protected virtual void SetBindings()
        {
        }

        /// <summary>Gives a combo box its list and binding (the subclass's); called once per combo box.</summary>
        protected virtual void FillCombo(ExtendedGridComboBox comboBox)
        {
        }

        /// <summary>Formats a combo box's drop-down grid (the subclass's).</summary>
        protected virtual void FormatCombo(ExtendedGridComboBox targetCombo)
        {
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

        /// <summary>Puts a combo box into its loading state: its list and binding are given to it (once) by FillCombo,
        /// its grid formatted by FormatCombo.</summary>
        protected void SetComboBoxLoading(ExtendedGridComboBox comboBox)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, comboBox))
            {
                if (comboBox == null || !this.filledCombos.Add(comboBox))
                {
                    return;
                }

                this.FillCombo(comboBox);
                if (comboBox.DataSource != null)
                {
                    this.FormatCombo(comboBox);
                }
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
