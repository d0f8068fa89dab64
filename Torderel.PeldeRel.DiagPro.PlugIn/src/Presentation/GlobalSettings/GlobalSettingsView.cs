/*
 * Shows the two subject options as check boxes bound to the controller's global settings
 * presentation, and ties the save button to a registered save action. Assigning Controller
 * subscribes to its PropertyChanged, so each presentation arriving from the workflow makes
 * SetBindings rebind both boxes. OnLoad finds the save action through the controller's
 * ActionSourceHost. GetSmartPartInfo passes on the window title held by the designer-built info
 * provider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Forms;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Presentation.GlobalSettings
{
    [SmartPart("Torderel.PeldeRel.DiagPro.PlugIn.Presentation.GlobalSettings.GlobalSettingsSmartPart")]
    public partial class GlobalSettingsView : UserControl, ISmartPartInfoProvider
    {
        private Torderel.PeldeRel.DiagPro.PlugIn.Config.GlobalSettingsController _controller;

        [CreateNew]
        public Torderel.PeldeRel.DiagPro.PlugIn.Config.GlobalSettingsController Controller
        {
            get
            {
                using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
                {
                    Tracer.SetMethodReturnValue(methodTrace, _controller);
                    return _controller;
                }
            }
            set
            {
                using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value))
                {
                    // A null value only clears the field; no handler is attached.
                    _controller = value;
                    if (_controller != null)
                    {
                        _controller.PropertyChanged += new PropertyChangedEventHandler(ControllerPropertyChanged);
                    }
                }
            }
        }

        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                // Only a replacement of the presentation itself rebinds; other property names are
                // ignored.
                if (e.PropertyName == "GlobalSettingsPresentation")
                {
                    SetBindings();
                }
            }
        }

        private void SetBindings()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
            {
                // With no presentation yet, existing bindings and box states are left unchanged.
                if (Controller.GlobalSettingsPresentation != null)
                {
                    // The old bindings are removed first because Windows Forms throws when a
                    // second binding is added to the same Checked property.
                    chkUseBetreffAuswahl.DataBindings.Clear();
                    chkEditBetreff.DataBindings.Clear();

                    this.bindingSource.DataSource = Controller.GlobalSettingsPresentation;

                    // OnPropertyChanged writes each click straight into the presentation instead
                    // of waiting for validation when focus leaves the box.
                    chkUseBetreffAuswahl.DataBindings.Add("Checked", bindingSource, "UseLegacyBetreff", false,
                        DataSourceUpdateMode.OnPropertyChanged);
                    // chkEditBetreff is hidden by the designer, but its binding still carries
                    // EnableEditBetreff in both directions.
                    chkEditBetreff.DataBindings.Add("Checked", bindingSource, "EnableEditBetreff", false,
                        DataSourceUpdateMode.OnPropertyChanged);
                }
            }
        }

        public GlobalSettingsView()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
            {
                InitializeComponent();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, e))
            {
                base.OnLoad(e);

                IActionSource saveSettingsActionSource =
                    Controller.ActionSourceHost.GetActionSource(
                        "PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings");

                // With no action under this key, the button stays unbound: it is enabled by
                // default and has no click target.
                if (saveSettingsActionSource != null)
                {
                    // The button's Enabled follows the action's Executable state, and Click runs
                    // the action.
                    saveSettingsActionSource.AddNewActionStatusBinding(btnSave, "Enabled",
                        "Executable");
                    saveSettingsActionSource.AddNewActionTargetBinding(btnSave, "Click");
                }
            }
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, smartPartInfoType))
            {
                ISmartPartInfo result = infoProvider.GetSmartPartInfo(smartPartInfoType);
                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        public event EventHandler RefreshSmartPartInfo;

        private void FireRefreshSmartPartInfo()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
            {
                // Copying the delegate first means a handler removed between the check and the
                // call cannot leave a null to invoke.
                EventHandler refreshSmartPartInfo = RefreshSmartPartInfo;
                if (refreshSmartPartInfo != null)
                {
                    refreshSmartPartInfo(this, EventArgs.Empty);
                }
            }
        }
    }
}
