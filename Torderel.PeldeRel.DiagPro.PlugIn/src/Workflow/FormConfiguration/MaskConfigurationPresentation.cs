/*
 * Backs the entry-mask page with three linked binding lists: program parts, the configurations of
 * the selected part and the control settings of the selected configuration. The constructor fills
 * the part list once, keeping only parts that the mask manager offers, that are on the whitelist
 * for the installation type and that have a configuration presentation. Choosing a part refills
 * the configuration list, and choosing a configuration refills the control list. Save writes every
 * configuration of every listed part, Reset delegates to the manager, and CanReset caches its
 * answer.
 */
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.Framework.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration;

public sealed class MaskConfigurationPresentation : IMaskConfigurationPresentation, INotifyPropertyChanged
{
    private readonly IMaskConfigurationManager maskConfigurationManager;
    private readonly IInstalledEnvironmentManager environmentManager;
    private readonly BindingList<IConfigurableMaskPart> programParts = new();
    private readonly BindingList<IAvailableMaskConfiguration> configurations = new();
    private readonly BindingList<IMaskControlConfiguration> controlConfiguration = new();
    /// <summary>
    /// Null until CanReset first asks the manager; Save sets it to true.
    /// </summary>
    private bool? canReset;
    private IConfigurableMaskPart selectedProgramPart;
    private IAvailableMaskConfiguration selectedConfiguration;
    /// <summary>
    /// Set when a listed control configuration changes (the tray's settings extension asks before it switches pages);
    /// Save clears it.
    /// </summary>
    private bool isDirty;

    public MaskConfigurationPresentation(IMaskConfigurationManager maskConfigurationManager, IInstalledEnvironmentManager environmentManager)
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, new object[1]
        {
            maskConfigurationManager
        }))
        {
            this.maskConfigurationManager = maskConfigurationManager;
            this.environmentManager = environmentManager;
            controlConfiguration.ListChanged += (sender, e) => isDirty |= e.ListChangedType == ListChangedType.ItemChanged;
            IList<string> availableMaskParts = maskConfigurationManager.GetAvailableMaskParts();
            IList<string> maskPartWhitelist = GetMaskPartWhitelist();
            // The order follows the manager's list, and a whitelisted key that the manager does
            // not offer is never added.
            foreach (string maskPartKey in availableMaskParts)
            {
                if (maskPartWhitelist.Contains(maskPartKey))
                {
                    IMaskPresentation configurationPresentation = maskConfigurationManager.GetConfigurationPresentation(maskPartKey);
                    // Parts without a presentation are skipped silently.
                    if (configurationPresentation != null)
                        programParts.Add(configurationPresentation.MaskPart);
                }
            }
        }
    }

    /// <summary>
    /// Returns the allowed part keys for the installed environment. The checks run in order, so an
    /// installation flagged as more than one type gets only the first matching list. With no
    /// environment manager, or no matching type, the list is empty and the page shows no parts.
    /// </summary>
    private IList<string> GetMaskPartWhitelist()
    {
        var list = new List<string>();
        if (this.environmentManager != null)
        {
            var installedEnvironment = this.environmentManager.GetInstalledEnvironment();
            if (installedEnvironment.IsKammernUndVerbaende)
            {
                list.Add("ProgramPart.AssociationArchive");
                list.Add("ProgramPart.AssociationMultiIndexingData");
            }
            else if (installedEnvironment.IsTaxConsultingBusiness)
            {
                list.Add("DocumentBasketArchiveData");
                list.Add("DocumentBasketInboundCommunication");
                list.Add("DocumentBasketOutboundCommunication");
                list.Add("DocumentBasketPeriod");
            }
            else if (installedEnvironment.IsCompanyBusiness)
            {
                list.Add("ProgramPart.CompanyArchive");
                list.Add("ProgramPart.CompanyAccounting");
                list.Add("ProgramPart.CompanyControlProcess");
                list.Add("ProgramPart.CompanyHumanResources");
                list.Add("ProgramPart.CompanyContracts");
                list.Add("ProgramPart.CompanyProducts");
                list.Add("ProgramPart.CompanyOrderRecords");
                list.Add("ProgramPart.CompanyOrderManagement");
                list.Add("ProgramPart.CompanyOrderProcessing");
                list.Add("ProgramPart.CustomFields");
            }
        }
        return list;
    }

    public BindingList<IConfigurableMaskPart> MaskParts
    {
        get
        {
            using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                Tracer.SetMethodReturnValue(localMethodTrace, programParts);
                // The same list instance is always returned; refreshes change only its contents,
                // so bound controls stay attached.
                return programParts;
            }
        }
    }

    public IConfigurableMaskPart SelectedMaskPart
    {
        get
        {
            using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                Tracer.SetMethodReturnValue(localMethodTrace, selectedProgramPart);
                return selectedProgramPart;
            }
        }
        set
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, new object[1]
            {
                value
            }))
            {
                // Reselecting the current part does nothing, so the configuration list is not
                // rebuilt.
                if (selectedProgramPart == value)
                    return;
                selectedProgramPart = value;
                RefreshConfigurations();
            }
        }
    }

    public BindingList<IAvailableMaskConfiguration> Configurations
    {
        get
        {
            using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                Tracer.SetMethodReturnValue(localMethodTrace, configurations);
                return configurations;
            }
        }
    }

    public IAvailableMaskConfiguration SelectedConfiguration
    {
        get
        {
            using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                Tracer.SetMethodReturnValue(localMethodTrace, selectedConfiguration);
                return selectedConfiguration;
            }
        }
        set
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, new object[1]
            {
                value
            }))
            {
                // Unlike the part setter there is no equality check, so setting the same
                // configuration again rebuilds the control list.
                selectedConfiguration = value;
                RefreshControlConfiguration();
            }
        }
    }

    public BindingList<IMaskControlConfiguration> ControlConfiguration
    {
        get
        {
            using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                Tracer.SetMethodReturnValue(localMethodTrace, controlConfiguration);
                return controlConfiguration;
            }
        }
    }

    private void RefreshConfigurations()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // List-change events are off while clearing and refilling, and the single
            // ResetBindings afterwards makes bound controls redraw once instead of once per item.
            configurations.RaiseListChangedEvents = false;
            configurations.Clear();
            // With no part selected the list stays empty.
            if (selectedProgramPart != null)
            {
                foreach (IAvailableMaskConfiguration configuration in selectedProgramPart.Configurations)
                    configurations.Add(configuration);
            }
            configurations.RaiseListChangedEvents = true;
            configurations.ResetBindings();
        }
    }

    public void RefreshControlConfiguration()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            controlConfiguration.RaiseListChangedEvents = false;
            controlConfiguration.Clear();
            if (selectedConfiguration != null)
            {
                // Controls whose associated control equals their parent are dropped, and the rest
                // are sorted by Position; for example, positions 3, 1, 2 are listed as 1, 2, 3.
                foreach (IMaskControlConfiguration configuration in selectedConfiguration.ControlConfiguration.Values.Where(controlConf => controlConf.AssociatedControl != controlConf.Parent).OrderBy((controlConf => controlConf.Position)))
                    controlConfiguration.Add(configuration);
            }
            controlConfiguration.RaiseListChangedEvents = true;
            controlConfiguration.ResetBindings();
        }
    }

    public void Save()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // Saves every configuration of all parts, not only the selected one, passing each to
            // the manager separately.
            foreach (IAvailableMaskConfiguration configuration in programParts.SelectMany((programPart => programPart.Configurations)))
                this.maskConfigurationManager.SaveConfiguration(configuration);
            // After a save a reset is treated as possible without asking the manager again.
            this.canReset = new bool?(true);
            this.isDirty = false;
        }
    }

    public bool IsDirty => isDirty;

    public void Reset()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            this.maskConfigurationManager.ResetConfiguration();
    }

    public bool CanReset
    {
        get
        {
            using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                // Asks the manager only once; later calls return the cached value until Save
                // overwrites it.
                if (!this.canReset.HasValue)
                    this.canReset = new bool?(this.maskConfigurationManager.CanResetConfiguration());
                Tracer.SetMethodReturnValue(localMethodTrace, this.canReset.Value);
                return this.canReset.Value;
            }
        }
    }

    /// <summary>
    /// Subscriptions are discarded, so this class never sends property-change notices; views see
    /// changes through the binding lists.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
        }
        remove
        {
        }
    }
}
