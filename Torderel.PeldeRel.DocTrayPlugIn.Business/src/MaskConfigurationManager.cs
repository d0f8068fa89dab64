/*
 * Finds and caches the providers that supply configurable mask parts, and applies a mask
 * configuration to a live Windows Forms control tree. The setup names provider types and is merged
 * from each configuration context as it is added. FindResponsibleProviders builds providers on
 * first demand and stores them by setup key; the lookup methods ask them in turn and take the
 * first answer. ApplyConfiguration reorders the children of the flow layout panels the
 * configuration names and sets visibility and mandatory marks through the MarkerProvider of the
 * nearest owning ancestor. It then recomputes panel heights, matching controls to configuration
 * entries by their Name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Collections;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Events.ConfigurationModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls.ExtenderProviders;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Defines implementations of the <see cref="IMaskConfigurationManager"/> interface.
    /// </summary>
    [Service(typeof(IMaskConfigurationManager))]
    public sealed class MaskConfigurationManager : IMaskConfigurationManager
    {
        /// <summary>
        /// Always the root work item, so providers built later are added to the root work item's
        /// items and the type catalog is resolved from its services.
        /// </summary>
        private readonly WorkItem workItem;
        
        private ITypeCatalog typeCatalog;
        /// <summary>
        /// Set by the configuration dependency, by the first LoadSetup call, or lazily to an empty
        /// setup by the Setup getter; LoadSetup merges into whatever is already present.
        /// </summary>
        private MaskConfigurationManagerSetup setup;

        /// <summary>
        /// Gets or sets the setup of <see cref="MaskConfigurationManager"/>, which provide further components of the application model.
        /// </summary>
        /// <value>The setup.</value>
        [ConfigurationDependency(typeof(MaskConfigurationManagerSetup), NotPresentBehavior = NotPresentBehavior.Build)]
        public MaskConfigurationManagerSetup Setup
        {
            get { return setup ?? (setup = new MaskConfigurationManagerSetup()); }
            set { setup = value; }
        }

        /// <summary>
        /// Gets the mask configuration providers of <see cref="MaskConfigurationManager"/>, which provide configurable mask parts.
        /// </summary>
        /// <value>The form configuration providers.</value>
        public ReadOnlyDictionary<string, IMaskConfigurationProvider> MaskConfigurationProviders 
        { 
            get 
            {
                // Takes the same lock that FindResponsibleProviders holds while adding providers,
                // so the wrapper is built while no provider is being inserted.
                lock (lockMaskConfigurationProvider)
                {
                    return new ReadOnlyDictionary<string, IMaskConfigurationProvider>(maskConfigurationProviders, true);
                }
            } 
        }

        /// <summary>
        /// Gets the type catalog.
        /// </summary>
        /// <value>The type catalog.</value>
        private ITypeCatalog TypeCatalog
        {
            // Resolved from the root work item on first use and cached for later calls.
            get { return typeCatalog ?? (typeCatalog = workItem.Services.Get<ITypeCatalog>()); }
        }

        /// <summary>
        /// Guards maskConfigurationProviders; keys are provider setup keys, so each setup key maps
        /// to at most one cached provider.
        /// </summary>
        private readonly object lockMaskConfigurationProvider = new object();
        private readonly Dictionary<string, IMaskConfigurationProvider> maskConfigurationProviders = new Dictionary<string, IMaskConfigurationProvider>();

        /// <summary>
        /// Initializes a new instance of <see cref="MaskConfigurationManager"/>.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public MaskConfigurationManager([ServiceDependency] WorkItem workItem)
        {
            // Keeps the root even when the manager is injected from a child work item.
            this.workItem = workItem.RootWorkItem;
        }

        /// <summary>
        /// Handles the OnConfigurationContextAdded event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event args.</param>
        [OnConfigurationContextAdded]
        public void OnConfigurationContextAdded(object sender, ConfigurationContextEventArgs eventArgs)
        {
            Guard.ArgumentNotNull(eventArgs, "eventArgs");

            // Only a sender that is an IConfigurationManager and can read a manager setup from the
            // new context contributes; any other event is ignored.
            if (sender is IConfigurationManager configurationManager &&
                configurationManager.TryRead(out MaskConfigurationManagerSetup managerSetup, eventArgs.ConfigurationContext))
            {
                LoadSetup(managerSetup);
            }
        }

        /// <summary>
        /// Returns the mask part.
        /// </summary>
        /// <param name="maskPart">The mask part.</param>
        /// <param name="ownerType">Type of the owner.</param>
        /// <param name="owner">The owner.</param>
        /// <returns>The mask presentation, which contains the mask part or <c>null</c>.</returns>
        public IMaskPresentation GetMaskPresentation(string maskPart, string ownerType, int? owner)
        {
            using (var tracer = Tracer.TraceMethod(Level.Information, "Torderel.PeldeRel.DocTrayPlugIn.Business.MaskConfigurationBusinessManager.GetMaskPresentation", this, maskPart, ownerType, owner))
            {
                // Providers are tried in list order and the first non-null program part wins; the
                // result stays null when no provider returns one, including when no provider could
                // be built.
                IList<IMaskConfigurationProvider> maskConfigurationProviders = FindResponsibleProviders(maskPart);
                MaskPresentation maskPresentation = null;

                foreach (IMaskConfigurationProvider maskConfigurationProvider in maskConfigurationProviders)
                {
                    IConfigurableMaskPart programPartMask = maskConfigurationProvider.GetProgramPart(maskPart);
                    if (programPartMask != null)
                    {
                        maskPresentation = new MaskPresentation
                        {
                            OwnerType = ownerType,
                            Owner = owner,
                            MaskPart = programPartMask
                        };

                        break;
                    }
                }

                Tracer.SetMethodReturnValue(tracer, maskPresentation);

                return maskPresentation;
            }
        }

        /// <summary>
        /// Returns the mask part.
        /// </summary>
        /// <param name="maskPart">The mask part.</param>
        /// <returns>The mask presentation, which contains the mask part or <c>null</c>.</returns>
        public IMaskPresentation GetConfigurationPresentation(string maskPart)
        {
            // Same search as GetMaskPresentation, but the presentation carries no owner and no
            // trace is written.
            IList<IMaskConfigurationProvider> maskConfigurationProviders = FindResponsibleProviders(maskPart);
            MaskPresentation maskPresentation = null;

            foreach (IMaskConfigurationProvider maskConfigurationProvider in maskConfigurationProviders)
            {
                IConfigurableMaskPart programPartMask = maskConfigurationProvider.GetProgramPart(maskPart);
                if (programPartMask != null)
                {
                    maskPresentation = new MaskPresentation
                    {
                        MaskPart = programPartMask
                    };

                    break;
                }
            }

            return maskPresentation;
        }

        /// <summary>
        /// Restores the current default mask configuration.
        /// </summary>
        public bool ResetConfiguration()
        {
            // Visits every provided part of every cached provider; the non-short-circuit & makes
            // each reset run even after one returns false, and the result is true only if all
            // succeed. With no providers built yet nothing runs and the result is true.
            return MaskConfigurationProviders.Values.Aggregate(true, (current1, value) => value.ProvidedProgramParts.Aggregate(current1, (current, s) => current & value.ResetConfiguration(s)));
        }

        /// <summary>
        /// Indicates whether the configuration can be restores.
        /// </summary>
        /// <returns></returns>
        public bool CanResetConfiguration()
        {
            return true;
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns><c>true</c> if the configuration was save; otherwise, <c>false</c>.</returns>
        public bool SaveConfiguration(IAvailableMaskConfiguration configuration)
        {
            bool stateResult = true;

            // A null configuration is not passed to any provider and yields false.
            if (configuration == null)
            {
                return false;
            }

            IList<IMaskConfigurationProvider> maskConfigurationProviders = FindResponsibleProviders(configuration.ProgramPart);
            foreach (IMaskConfigurationProvider maskConfigurationProvider in maskConfigurationProviders)
            {
                stateResult = maskConfigurationProvider.SaveConfiguration(configuration);

                if (stateResult)
                {
                    break;
                }
            }

            return stateResult;
        }

        /// <summary>
        /// Gets the available mask parts.
        /// </summary>
        /// <returns>The list of available mask parts.</returns>
        public IList<string> GetAvailableMaskParts()
        {
            IList<string> result = new List<string>();

            // Reads the setup rather than the built providers, so parts of providers never
            // instantiated are listed too; a part named by several setups appears once, in
            // first-seen order.
            foreach (MaskConfigurationProviderSetup maskConfigurationProviderSetup in Setup.MaskConfigurationProviderSetups.Values)
            {
                foreach (string s in maskConfigurationProviderSetup.ProvidedMaskParts)
                {
                    if (!result.Contains(s))
                    {
                        result.Add(s);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the mask configuration.
        /// </summary>
        /// <param name="maskPart">The mask part.</param>
        /// <param name="configurationId">The configuration id.</param>
        /// <returns>The mask configuration or <c>null</c>.</returns>
        public IAvailableMaskConfiguration GetConfiguration(string maskPart, string configurationId)
        {
            // The first provider that returns a non-null configuration for this part and id wins;
            // null when none does.
            IList<IMaskConfigurationProvider> maskConfigurationProviders = FindResponsibleProviders(maskPart);
            IAvailableMaskConfiguration maskConfiguration = null;

            foreach (IMaskConfigurationProvider maskConfigurationProvider in maskConfigurationProviders)
            {
                maskConfiguration = maskConfigurationProvider.GetConfiguration(maskPart, configurationId);
                if (maskConfiguration != null)
                {
                    break;
                }
            }
            return maskConfiguration;
        }

        /// <summary>
        /// The apply mask configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="parentControl">The parent control.</param>
        /// <param name="confirmConfigurationValueDelegate">The confirm configuration value delegate.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool ApplyConfiguration(IAvailableMaskConfiguration configuration, Control parentControl, ConfirmConfigurationValue confirmConfigurationValueDelegate)
        {
            // A null configuration, or a parent whose window handle is not yet created, leaves the
            // controls untouched and returns false; parentControl itself must not be null.
            if (configuration == null || !parentControl.Created)
            {
                return false;
            }

            // Marks are kept by the MarkerProvider of the nearest IMarkerProviderOwner at or above
            // parentControl; without one nothing is changed, yet the method still returns true.
            MarkerProvider markerProvider = GetMarkerProvider(parentControl);
            Common.Utilities.FindFocusedControl(parentControl);

            if (markerProvider != null)
            {
                IList<Control> configurableControls = new List<Control>();
                // Collects parentControl and every descendant whose Name is a key of
                // ControlConfiguration, so the indexer lookups below always find an entry.
                GetConfigurableControls(parentControl, configuration, ref configurableControls);

                // Only panels whose Name appears in ControlContainer take part.
                var flowLayoutsControl = GetFlowLayoutParentControls(parentControl, configuration);
                // ToList forces the first layout pass to run now, before visibility is changed,
                // and keeps just the panels that were actually rearranged.
                IList<FlowLayoutPanel> flowLayoutsToResize = flowLayoutsControl
                .Where(flowLayout => ApplyConfigurationLayout(flowLayout, configuration))
                .ToList();

                if (configurableControls.Count > 0)
                {
                    foreach (Control configurableControl in configurableControls)
                    {
                        // The delegate travels with each property set, so the visibility and
                        // mandatory values applied are the ones it confirms rather than the raw
                        // configuration values.
                        ConfigureControl(configurableControl, markerProvider, new ConfigurationProperties(confirmConfigurationValueDelegate)
                        {
                            Key = configuration.ControlConfiguration[configurableControl.Name].AssociatedControl,
                            Visible = configuration.ControlConfiguration[configurableControl.Name].Visible,
                            Mandatory = configuration.ControlConfiguration[configurableControl.Name].Mandatory,
                            Sticky = configuration.ControlConfiguration[configurableControl.Name].Sticky
                        });
                    }
                }

                // flow layout panels, which changes the layout, should not be resized twice
                IList<FlowLayoutPanel> flowLayoutPanelStillToResize = flowLayoutsControl
                    .Where(flowLayout => ApplyConfigurationLayout(flowLayout, configuration) && !flowLayoutsToResize.Contains(flowLayout)).ToList();

                // The second pass ran after ConfigureControl set visibility, so
                // ConfigurationsEqual compared against the new Visible values; panels rearranged
                // there are queued after those from the first pass.
                foreach (FlowLayoutPanel flowLayoutPanel in flowLayoutPanelStillToResize)
                {
                    flowLayoutsToResize.Add(flowLayoutPanel);
                }

                foreach (FlowLayoutPanel flowLayoutToResize in flowLayoutsToResize)
                {
                    // Heights are recomputed only for panels whose children were rearranged in
                    // either pass.
                    CalculateFlowPanelHeight(flowLayoutToResize, configuration);
                }
            }
            
            return true;
        }

        /// <summary>
        /// Rebuilds a panel's children in configured Position order when they differ from the
        /// configuration, and returns whether it did so.
        /// </summary>
        private bool ApplyConfigurationLayout(Control flowLayout, IAvailableMaskConfiguration configuration)
        {
            var configurableChilds = new SortedList<int, Control>();
            // Keys are Position values, so the SortedList yields the controls in ascending
            // position.
            GetConfigurableChildControls(flowLayout, flowLayout, configuration, ref configurableChilds);
            if (configurableChilds.Count <= 0)
            {
                return false;
            }

            if (ConfigurationsEqual(configuration, configurableChilds))
            {
                return false;
            }

            // The panel is hidden and its layout suspended while children are removed and
            // re-added, then shown and resumed afterwards.
            flowLayout.Visible = false;
            flowLayout.SuspendLayout();

            // Clear removes every child, so a control not collected above is no longer in the
            // panel; this includes a later control whose Position was already taken. Collected
            // controls nested deeper are re-added as direct children.
            flowLayout.Controls.Clear();
            if (configurableChilds.Count > 0)
            {
                foreach (Control configurableControl in configurableChilds.Values)
                {
                    flowLayout.Controls.Add(configurableControl);
                }

                // Tab order is renumbered 0, 1, 2 and so on in the new order, which is what
                // ConfigurationsEqual checks on the next call.
                for (int tabIndex = 0; tabIndex < flowLayout.Controls.Count; tabIndex++)
                {
                    flowLayout.Controls[tabIndex].TabIndex = tabIndex;
                }
            }

            flowLayout.Visible = true;
            flowLayout.ResumeLayout();

            return true;
        }

        /// <summary>
        /// Returns true when the children already match. Each control shown either by configuration
        /// or on screen must be shown in both, and TabIndex must rise strictly in Position order.
        /// Controls hidden in both are ignored. Example: positions 1, 2, 3 with TabIndex 0, 2, 1,
        /// all visible, fail at the third, since 2 &gt;= 1.
        /// </summary>
        private bool ConfigurationsEqual(IAvailableMaskConfiguration configuration, SortedList<int, Control> configurableChilds)
        {
            bool isEqual = true;
            int oldTabIndex = -1;

            foreach (var controlIndexControl in configurableChilds)
            {
                bool isVisibleConfiguration = configuration.ControlConfiguration[controlIndexControl.Value.Name].Visible;
                bool isVisible = controlIndexControl.Value.Visible;
                if (isVisibleConfiguration || isVisible)
                {
                    if (isVisibleConfiguration != isVisible || oldTabIndex >= controlIndexControl.Value.TabIndex)
                    {
                        isEqual = false;
                        break;
                    }

                    oldTabIndex = controlIndexControl.Value.TabIndex;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// The refresh marker properties.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="parentControl">The parent control.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool RefreshMarkerProperties(IAvailableMaskConfiguration configuration, Control parentControl)
        {
            // Applies visibility and mandatory marks from the raw configuration values with no
            // confirmation delegate, inside a suspended layout of parentControl. Panels are
            // neither reordered nor resized. Returns true for any non-null configuration, even
            // when no MarkerProvider is found.
            if (configuration != null)
            {
                parentControl.SuspendLayout();
                MarkerProvider markerProvider = GetMarkerProvider(parentControl);

                if (markerProvider != null)
                {
                    IList<Control> configurableControls = new List<Control>();
                    GetConfigurableControls(parentControl, configuration, ref configurableControls);

                    if (configurableControls.Count > 0)
                    {
                        foreach (Control configurableControl in configurableControls)
                        {
                            ConfigureControl(configurableControl, markerProvider, new ConfigurationProperties(null)
                            {
                                Key = configuration.ControlConfiguration[configurableControl.Name].AssociatedControl,
                                Visible = configuration.ControlConfiguration[configurableControl.Name].Visible,
                                Mandatory = configuration.ControlConfiguration[configurableControl.Name].Mandatory,
                                Sticky = configuration.ControlConfiguration[configurableControl.Name].Sticky
                            });
                        }
                    }
                }

                parentControl.ResumeLayout();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Set configuration properties to control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="configuredProperties">Configured properties.</param>
        /// <returns><c>true</c> if it was successful; otherwise, <c>false</c>.</returns>
        public bool ConfigureControl(Control control, ConfigurationProperties configuredProperties)
        {
            // Returns false when the properties are null or no MarkerProvider exists at or above
            // control; otherwise applies them to control and, for container controls, to its
            // descendants.
            if (configuredProperties != null)
            {
                MarkerProvider markerProvider = GetMarkerProvider(control);
                if (markerProvider != null)
                {
                    ConfigureControl(control, markerProvider, configuredProperties);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get configured properties from a control
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>Configured properties of control</returns>
        public ConfigurationProperties GetConfiguredProperties(Control control)
        {
            // Reads the state back from the first recognised field type found depth-first under
            // control. Returns null when there is none or no MarkerProvider. Key is left unset.
            MarkerProvider markerProvider = GetMarkerProvider(control);
            return markerProvider != null ? GetConfiguredProperties(control, markerProvider) : null;
        }

        /// <summary>
        /// The get mandatory controls.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="confirmConfigurationValueDelegate">The confirm configuration value delegate.</param>
        /// <returns>The <see cref="IList{T}"/>.</returns>
        public IList<string> GetMandatoryControls(IAvailableMaskConfiguration configuration, ConfirmConfigurationValue confirmConfigurationValueDelegate)
        {
            // Each entry's Mandatory flag goes through the delegate when one is given, keyed by
            // AssociatedControl, and the names that end up mandatory are returned; a null
            // configuration gives an empty list.
            var mandatoryControls = new List<string>();

            if (configuration != null)
            {
                foreach (IMaskControlConfiguration maskControlConfiguration in configuration.ControlConfiguration.Values)
                {
                    var isMandatory = maskControlConfiguration.Mandatory;

                    if (confirmConfigurationValueDelegate != null)
                    {
                        isMandatory = confirmConfigurationValueDelegate.Invoke(maskControlConfiguration.AssociatedControl, ConfiguredProperty.Mandatory, isMandatory);
                    }

                    if (isMandatory)
                    {
                        mandatoryControls.Add(maskControlConfiguration.AssociatedControl);
                    }
                }
            }

            return mandatoryControls;
        }

        /// <summary> Loads the setup. </summary>
        /// <param name="setupToAdd"> The setup to add. </param>
        private void LoadSetup(MaskConfigurationManagerSetup setupToAdd)
        {
            // When no setup exists yet the incoming one is adopted whole. Otherwise only provider
            // setups with new keys are added, so the first setup read for a key wins.
            if (setupToAdd == null)
            {
                return;
            }

            if (setup == null)
            {
                setup = setupToAdd;
                return;
            }

            foreach (var keyValuePair in setupToAdd.MaskConfigurationProviderSetups
                .Where(keyValuePair => !setup.MaskConfigurationProviderSetups.ContainsKey(keyValuePair.Key)))
            {
                setup.MaskConfigurationProviderSetups.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        /// <summary>
        /// Returns the cached providers that list maskPart. When none do, it builds a provider for
        /// every setup entry whose type the catalog knows and returns all of them, whatever parts
        /// they list. Callers then ask each one for the part.
        /// </summary>
        private IList<IMaskConfigurationProvider> FindResponsibleProviders(string maskPart)
        {
            IList<IMaskConfigurationProvider> maskConfigurationProviders = this.MaskConfigurationProviders.Values.Where(formConfigurationProvider => formConfigurationProvider.ProvidedProgramParts.Contains(maskPart)).ToList();

            if (maskConfigurationProviders.Count == 0)
            {
                foreach (MaskConfigurationProviderSetup maskConfigurationProviderSetup in Setup.MaskConfigurationProviderSetups.Values)
                {
                    lock (lockMaskConfigurationProvider)
                    {
                        if (this.maskConfigurationProviders.TryGetValue(maskConfigurationProviderSetup.Key, out IMaskConfigurationProvider cachedProvider))
                        {
                            maskConfigurationProviders.Add(cachedProvider);
                            continue;
                        }

                        // Setup entries whose type key the catalog does not know are skipped
                        // without a trace.
                        Type type = TypeCatalog.GetRegisteredType(maskConfigurationProviderSetup.TypeKeyRef);
                        if (type == null)
                        {
                            continue;
                        }

                        DependencyResolutionLocatorKey providedProgramPartsDependency = null;
                        DependencyResolutionLocatorKey providerParametersDependency = null;

                        try
                        {
                            // The provided parts and custom parameters are registered under fixed
                            // keys only while AddNew builds the provider, so its construction can
                            // resolve them; the finally block removes them before the next setup
                            // is handled.
                            providedProgramPartsDependency = workItem.Items.RegisterDependency(typeof(IList<string>), "Torderel.PeldeRel.DocTrayPlugIn.MaskConfiguration.DependencyResolutionKeys.ProvidedProgramParts", maskConfigurationProviderSetup.ProvidedMaskParts);
                            providerParametersDependency = workItem.Items.RegisterDependency(typeof(IDictionary<string, object>), "Torderel.PeldeRel.DocTrayPlugIn.MaskConfiguration.DependencyResolutionKeys.ProviderParameters", maskConfigurationProviderSetup.CustomParameters);

                            var customProvider = workItem.Items.AddNew(type) as IMaskConfigurationProvider;
                            this.maskConfigurationProviders.Add(maskConfigurationProviderSetup.Key, customProvider);

                            maskConfigurationProviders.Add(customProvider);
                        }
                        catch (Exception ex)
                        {
                            // Failures are traced and the next setup is tried. An exception that
                            // counts as a system exception is rethrown after the finally block has
                            // unregistered both keys.
                            Tracer.Error("Torderel.PeldeRel.Basis.System", ex);

                            if (DocTrayExceptionHelper.IsSystemException(ex))
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            workItem.Items.UnregisterDependency(providedProgramPartsDependency);
                            workItem.Items.UnregisterDependency(providerParametersDependency);
                        }
                    }
                }
            }

            return maskConfigurationProviders;
        }        

        /// <summary>
        /// Collects configurable descendants of rootControl keyed by Position, skipping rootControl
        /// itself. A configured control ends the descent, so configured controls inside it are not
        /// collected. When two share a Position, the first in tree order is kept.
        /// </summary>
        private static void GetConfigurableChildControls(Control rootControl, Control parentControl, IAvailableMaskConfiguration configuration, ref SortedList<int, Control> configurableChilds)
        {
            if (!ReferenceEquals(rootControl, parentControl))
            {
                if (!string.IsNullOrEmpty(parentControl.Name) && configuration.ControlConfiguration.ContainsKey(parentControl.Name))
                {
                    if (!configurableChilds.ContainsKey(configuration.ControlConfiguration[parentControl.Name].Position))
                    {
                        configurableChilds.Add(configuration.ControlConfiguration[parentControl.Name].Position, parentControl);
                    }

                    return;
                }    
            }

            foreach (Control childControl in parentControl.Controls)
            {                
                GetConfigurableChildControls(rootControl, childControl, configuration, ref configurableChilds);
            }
        }

        /// <summary>
        /// The type check compares exact full names, so subclasses of these controls are treated as
        /// containers. For a container, its own Visible is set and the same properties are pushed
        /// down to every child, including their Visible value.
        /// </summary>
        private static void ConfigureControl(Control control, MarkerProvider markerProvider, ConfigurationProperties configuredProperties)
        {
            var controlTypeFullName = control.GetType().ToString();

            // When a data binding drives Visible, visibility is left to the binding.
            if (!ControlHasVisibleDataBinding(control))
            {
                control.Visible = configuredProperties.Visible;
            }

            if (controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedComboBox") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedTextBox") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedDateTimePicker") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedGridComboBox") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.XGridComboBox"))
            {
                if (configuredProperties.Mandatory)
                {
                    markerProvider.SetMandatory(control, true);
                }
                else
                {
                    if (markerProvider.GetMandatory(control))
                    {
                        markerProvider.SetMandatory(control, false);  
                    }

                    // After the mandatory mark is cleared, a UserControl is validated again,
                    // itself and its children.
                    if (control is UserControl userControl)
                    {
                        userControl.Validate();
                        userControl.ValidateChildren();
                    }
                }
            }
            else
            {
                IList<Control> actualControls = null;

                if (control.Controls.Count > 0)
                {
                    actualControls = control.Controls.Cast<Control>().ToList();
                }
                
                if (actualControls != null)
                {
                    foreach (Control actualControl in actualControls)
                    {
                        ConfigureControl(actualControl, markerProvider, configuredProperties);
                    }
                }
            }
        }

        /// <summary>
        /// True only when one of the control's bindings targets the Visible property; a null
        /// control or one without bindings gives false.
        /// </summary>
        private static bool ControlHasVisibleDataBinding(IBindableComponent control)
        {
            if (control == null || control.DataBindings.Count == 0)
            {
                return false;
            }
            else if (control.DataBindings.Cast<Binding>().Any(dataBinding => dataBinding.PropertyName == "Visible"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same five type names as ConfigureControl; Sticky is read from the marker
        /// provider's legacy field flag.
        /// </summary>
        private static ConfigurationProperties GetConfiguredProperties(Control control, MarkerProvider markerProvider)
        {
            var controlTypeFullName = control.GetType().ToString();

            if (controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedComboBox") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedTextBox") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedDateTimePicker") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.ExtendedGridComboBox") ||
                controlTypeFullName.Equals("Torderel.Framework.Windows.Controls.XGridComboBox"))
            {
                return new ConfigurationProperties(null)
                {
                    Visible = control.Visible,
                    Mandatory = markerProvider.GetMandatory(control),
                    Sticky = markerProvider.GetLegacyField(control)
                };
            }
            else
            {
                ConfigurationProperties result = null;

                if (control.Controls.Count > 0)
                {
                    // Depth-first: the first child subtree that yields properties wins.
                    foreach (Control actualControl in control.Controls.Cast<Control>().ToList())
                    {
                        result = GetConfiguredProperties(actualControl, markerProvider);

                        if (result != null)
                        {
                            break;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Walks from control up through its parents, the control included, to the first
        /// IMarkerProviderOwner; null when the top is reached without one.
        /// </summary>
        private static MarkerProvider GetMarkerProvider(Control control)
        {
            var currentControl = control;
            IMarkerProviderOwner markerProviderOwner = null;

            while (markerProviderOwner == null && currentControl != null)
            {
                markerProviderOwner = currentControl as IMarkerProviderOwner;

                if (markerProviderOwner == null)
                {
                    currentControl = currentControl.Parent;
                }
            }

            return markerProviderOwner?.MarkerProvider;
        }

        /// <summary>
        /// Unlike GetConfigurableChildControls, this also checks the starting control and keeps
        /// descending into configured controls, so nested configured controls are all collected.
        /// </summary>
        private static void GetConfigurableControls(Control parentControl, IAvailableMaskConfiguration configuration, ref IList<Control> configurableControls)
        {
            if (!string.IsNullOrEmpty(parentControl.Name) && configuration.ControlConfiguration.ContainsKey(parentControl.Name))
            {
                configurableControls.Add(parentControl);
            }

            foreach (var control in parentControl.Controls)
            {
                GetConfigurableControls((Control)control, configuration, ref configurableControls);
            }
        }

        /// <summary>
        /// A matching panel is returned without looking inside it, so a named panel nested in
        /// another named panel is not found.
        /// </summary>
        private static IEnumerable<FlowLayoutPanel> GetFlowLayoutParentControls(Control parentControl, IAvailableMaskConfiguration configuration)
        {
            var result = new List<FlowLayoutPanel>();

            if (parentControl is FlowLayoutPanel flowLayoutPanel &&
                configuration.ControlContainer.Contains(parentControl.Name))
            {
                result.Add(flowLayoutPanel);
            }
            else
            {
                foreach (Control control in parentControl.Controls)
                {
                    result.AddRange(GetFlowLayoutParentControls(control, configuration));
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one row height per visible line of controls. A control counts only if its
        /// configuration entry says Visible, and only when its Top differs from the last counted
        /// Top. It adds its height plus top and bottom margins. Example: tops 0, 0, 30 with height
        /// 24 and margins 3 give 30 + 30 = 60, plus Padding.Top.
        /// </summary>
        private static void CalculateFlowPanelHeight(Control flowLayoutPanel, IAvailableMaskConfiguration configuration)
        {
            if (flowLayoutPanel == null)
            {
                return;
            }

            var height = 0;
            var lastTop = -1;

            foreach (Control control in flowLayoutPanel.Controls)
            {
                var visible = false;

                if (configuration.ControlConfiguration.ContainsKey(control.Name))
                {
                    visible = configuration.ControlConfiguration[control.Name].Visible;
                }

                if (visible)
                {
                    if (control.Top != lastTop)
                    {
                        height += control.Height + control.Margin.Top + control.Margin.Bottom;
                        lastTop = control.Top;
                    }
                }
            }

            var flowLayoutHeight = flowLayoutPanel.Padding.Top + height;
            // An undocked panel takes the computed height directly.
            if (flowLayoutPanel.Dock == DockStyle.None)
            {
                flowLayoutPanel.Height = flowLayoutHeight;
            }
            else
            {
                // A docked panel's size follows its parent, so the parent is resized by the
                // difference instead. Example: parent 200, panel 100 and computed 60 give a parent
                // height of 160.
                var parent = flowLayoutPanel.Parent;
                if (parent != null)
                {
                    var heightWithoutFlowLayout = parent.Height - flowLayoutPanel.Height;
                    parent.Height = heightWithoutFlowLayout + flowLayoutHeight;
                }
            }
        }
    }
}
