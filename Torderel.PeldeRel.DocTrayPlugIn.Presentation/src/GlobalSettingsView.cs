/*
 * Settings page shown as a smart part, whose controller is created and injected by the framework.
 * Setting the controller subscribes to its PropertyChanged. Each time the controller reports a new
 * GlobalSettingsPresentation, the two checkboxes are rebound through bindingSourceBetreffAuswahl,
 * so toggling a box writes straight into that presentation object. On load, the save button is
 * bound to the save action of the controller's action source host, which drives both its Enabled
 * state and its Click. The window title and other smart part info come from the infoProvider built
 * in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Collections;
using Torderel.Framework.MicroParts.SettingsDialog;


namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    [SmartPart("Torderel.PeldeRel.DocTrayPlugIn.Presentation.GlobalSettingsView")]
    public partial class GlobalSettingsView : UserControl, ISmartPartInfoProvider, ISettingsDialogSmartPart
    {
        private ISmartPartManager smartPartManager;
        /// <summary>
        /// The build id received in OnBuiltUp, exposed through Key.
        /// </summary>
        private string key;

        private GlobalSettingsController controller;

        [CreateNew]
        public GlobalSettingsController Controller
        {
            get
            {
                using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null))
                {
                    Tracer.SetMethodReturnValue(trace, controller);
                    return this.controller;
                }
            }

            set
            {
                using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, value))
                {
                    this.controller = value;
                    if (controller != null)
                    {
                        // Every controller instance assigned here gets subscribed. The handler
                        // filters by property name.
                        controller.PropertyChanged += ControllerPropertyChanged;
                    }
                }
            }
        }

        private void ControllerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, sender, e))
            {
                // Other property names are ignored, so only a new presentation object triggers
                // rebinding.
                if (e.PropertyName != nameof(Controller.GlobalSettingsPresentation))
                {
                    return;
                }

                SetBindings();
            }
        }

        private void SetBindings()
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
            {
                //Wird benötigt da die Default Instanz von Plugin in Hostprozess null ist
                if (Controller.GlobalSettingsPresentation == null)
                {
                    return;
                }

                // Betreffauswahl
                chkUseBetreffAuswahl.DataBindings.Clear();
                // Old bindings must be removed first, because Windows Forms throws when a second
                // binding targets the same Checked property of a control.
                chkEditBetreff.DataBindings.Clear();

                // The shared binding source points at the new presentation before the bindings are
                // added, so both checkboxes read from the same object.
                bindingSourceBetreffAuswahl.DataSource = Controller.GlobalSettingsPresentation;

                // OnPropertyChanged writes the checkbox state back to the presentation on every
                // toggle, not only when the control is validated.
                chkUseBetreffAuswahl.DataBindings.Add("Checked", bindingSourceBetreffAuswahl, "UseLegacyBetreff", false, DataSourceUpdateMode.OnPropertyChanged);
                chkEditBetreff.DataBindings.Add("Checked", bindingSourceBetreffAuswahl, "EnableEditBetreff", false, DataSourceUpdateMode.OnPropertyChanged);
            }
        }


        public GlobalSettingsView()
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
            {
                InitializeComponent();
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, e))
            {
                base.OnLoad(e);
                var actionHost = Controller.ActionSourceHost;
                IActionSource actionSource = actionHost.GetActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings");
                // Without a matching action source, the button stays unbound to any action.
                if (actionSource != null)
                {
                    // Enabled follows the action's Executable value and Click triggers the action,
                    // so the page holds no save logic of its own.
                    actionSource.AddNewActionStatusBinding(this.btnSave, "Enabled", "Executable");
                    actionSource.AddNewActionTargetBinding(this.btnSave, "Click");
                }
            }
        }


        #region ISmartPartInfoProvider Members

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, smartPartInfoType))
            {
                // Delegates to the designer-built provider, which holds the window info carrying
                // the page title.
                var returnValue = infoProvider.GetSmartPartInfo(smartPartInfoType);
                Tracer.SetMethodReturnValue(trace, returnValue);
                return returnValue;
            }
        }


        public event EventHandler RefreshSmartPartInfo;


        private void FireRefreshSmartPartInfo()
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
            {
                // Copying the delegate to a local first means a handler removed between the check
                // and the call cannot leave a null to invoke.
                var handler = RefreshSmartPartInfo;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        #endregion


        #region IBuilderAware Members

        public void OnBuiltUp(string id)
        {
            // Stored so the framework can read it back through Key.
            key = id;
        }

        public void OnTearingDown()
        {

        }

        #endregion


        #region ISmartPartMembers Members

        /// <summary>
        /// Injected by the framework as a service dependency; the view only stores it.
        /// </summary>
        [ServiceDependency]
        public ISmartPartManager SmartPartManager
        {
            get { return smartPartManager; }
            set { smartPartManager = value; }
        }


        [Category("Misc")]
        [Browsable(false)]
        public bool IsAdapter
        {
            // The view is a real control, not an adapter, so PlatformObject returns the control
            // itself.
            get { return false; }
        }


        [Category("Misc")]
        [Browsable(false)]
        public object PlatformObject
        {
            get { return this; }
        }

        [Category("Misc")]
        [Browsable(false)]
        public string Key
        {
            get { return key; }
        }
        #endregion


        public void DiscardSettings()
        {

        }

        public ISettings OptionsSettings
        {
            get { return null; }
        }

        public void ResetSettings()
        {

        }

        public void SaveSettings()
        {
        }
    }
}
