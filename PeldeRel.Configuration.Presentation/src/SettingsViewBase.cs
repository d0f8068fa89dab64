/*
 * Serves as a base user control for settings screens managed by the smart part infrastructure. The
 * builder creates a new SettingsControllerBase for Controller, whose setter subscribes to the
 * controller's property changes and runs the handler once at once. At runtime OnLoad passes the
 * controller's work item to the presentation provider, so Controller must be assigned before the
 * control loads. The builder later calls OnBuiltUp to set the key and OnTearingDown to dispose the
 * control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Torderel.Framework.Collections;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls.ExtenderProviders;


namespace PeldeRel.Configuration.Presentation
{
    /// <summary>
    /// The base class for creating custom views that will be integrated into an <see cref="ISmartPartManager"/> infrastructure.  
    /// </summary>
    public class SettingsViewBase : UserControl, ISmartPart, IWindow, IKeyedObject, IBuilderAware
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsViewBase"/> class.
        /// </summary>
        public SettingsViewBase()
        {
            // Creates the components container and the presentation provider that OnLoad later
            // configures.
            InitializeComponent();
        }

        #region ISmartPart Members

        /// <summary>
        /// Initializes the <see cref="ISmartPart"/> instance with its corresponding builder object. 
        /// </summary>
        [CreateNew]
        public SettingsControllerBase Controller
        {
            get { return controller; }
            set
            {
                controller = value;
                if (value != null)
                {
                    // Each non-null assignment adds a subscription. A null assignment clears the
                    // field but leaves earlier subscriptions in place.
                    controller.PropertyChanged += ControllerPropertyChanged;
                    // Runs the handler once so the view reflects the controller's current state
                    // without waiting for a change.
                    ControllerPropertyChanged(this, new PropertyChangedEventArgs("States.SettingsChanged"));
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer no controller is injected, so the work item is passed on only at
            // runtime.
            if (!DesignMode)
                presentationProvider.OwnerWorkItem = Controller.WorkItem;
        }

        #endregion
        
        #region Databinding

        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Holt sich die Datenbindungen aus den Bindsources
        /// </summary>
        protected virtual void SetBindings()
        {

        }
        /// <summary>
        /// Loescht die Datenbindung
        /// </summary>
        protected virtual void ClearBindings()
        {

        }

        #endregion

        #region Services

        /// <summary>
        /// Gets or sets the <see cref="ISmartPartManager"/> used to initialize and handle the lifetime of this view.
        /// </summary>
        /// <value>The <see cref="ISmartPartManager"/> managing this view.</value>
        [ServiceDependency]
        public ISmartPartManager SmartPartManager { get; set; }

        #endregion

        #region SmartPartManager Members

        /// <summary>
        /// Returns false, and PlatformObject returns the control itself, so the view is its own
        /// platform object rather than an adapter around one.
        /// </summary>
        public bool IsAdapter
        {
            get { return false; }
        }

        public object PlatformObject
        {
            get { return this; }
        }

        #endregion

        #region IKeyedObject Members

        /// <summary>
        /// Provides access to this instance's key which serves to uniquely identifies it.
        /// </summary>
        public string Key { get; set; }

        #endregion
        #region IBuilderAware Members

        public void OnBuiltUp(string id)
        {
            // The builder's id becomes the Key that identifies this view.
            Key = id;
        }

        public void OnTearingDown()
        {
            Dispose();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases the container. A finalizer call passes false
            // and skips it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            presentationProvider = new PresentationProvider(components);
            ((System.ComponentModel.ISupportInitialize)(presentationProvider)).BeginInit();
            SuspendLayout();
            // 
            // SettingsViewBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(242)))), ((int)(((byte)(239)))));
            Name = "SettingsViewBase";
            ((System.ComponentModel.ISupportInitialize)(presentationProvider)).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private SettingsControllerBase controller;
        private PresentationProvider presentationProvider;


        #endregion
    }
}
