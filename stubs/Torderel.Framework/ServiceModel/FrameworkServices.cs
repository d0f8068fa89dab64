// Stand-in for the vendor framework's own services: the root work item of every tree answers these, built on first use.
namespace Torderel.Framework.ServiceModel
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.WorkItemModel;

    internal static class FrameworkServices
    {
        private static readonly Dictionary<Type, Type> Implementations = new Dictionary<Type, Type>
        {
            { typeof(Torderel.Framework.PlugInModel.IPlugInManager), typeof(Torderel.Framework.PlugInModel.PlugInManager) },
            { typeof(Torderel.Framework.PresentationModel.Workspaces.IWorkspaceManager), typeof(Torderel.Framework.PresentationModel.Workspaces.WorkspaceManager) },
            { typeof(Torderel.Framework.PresentationModel.SmartParts.ISmartPartManager), typeof(Torderel.Framework.PresentationModel.SmartParts.SmartPartManager) },
            { typeof(Torderel.Framework.Collections.ITypeCatalog), typeof(Torderel.Framework.Collections.TypeCatalog) },
            { typeof(IWorkItemManager), typeof(WorkItemManager) },
            { typeof(Torderel.Framework.PresentationModel.StatusBars.IStatusBarManager), typeof(Torderel.Framework.PresentationModel.StatusBars.StatusBarManager) },
            { typeof(Torderel.Framework.PresentationModel.Skinning.ISkinningManager), typeof(Torderel.Framework.PresentationModel.Skinning.SkinningManager) },
            { typeof(Torderel.Framework.PresentationModel.Help.IHelpManager), typeof(Torderel.Framework.PresentationModel.Help.HelpManager) },
            { typeof(Torderel.Framework.PresentationModel.IPresentationManager), typeof(Torderel.Framework.PresentationModel.PresentationManager) },
            { typeof(Torderel.Framework.PresentationModel.IApplicationIdleService), typeof(Torderel.Framework.PresentationModel.ApplicationIdleService) },
            { typeof(Torderel.Framework.Utility.ITokenReplacer), typeof(Torderel.Framework.Utility.TokenReplacer) },
            { typeof(Torderel.Framework.ActionModel.IActionManager), typeof(Torderel.Framework.ActionModel.ActionManager) },
            { typeof(Torderel.Framework.ActionModel.IActionSourceHost), typeof(Torderel.Framework.ActionModel.ActionSourceHost) },
            { typeof(Torderel.Framework.RemoteServices.Messaging.IMessagingService), typeof(Torderel.Framework.RemoteServices.Messaging.MessagingService) },
            { typeof(Torderel.Framework.Data.IConnectionManager), typeof(Torderel.Framework.Data.ConnectionManager) },
            { typeof(Torderel.Framework.Environment.IEnvironmentManager), typeof(Torderel.Framework.Environment.EnvironmentManager) },
            { typeof(Torderel.Framework.RemoteServiceModel.IRemoteServiceContextService), typeof(Torderel.Framework.RemoteServiceModel.RemoteServiceContextService) },
            { typeof(Torderel.Framework.Security.IAuthenticationService), typeof(Torderel.Framework.Security.AuthenticationService) },
            { typeof(Torderel.Framework.ResourceDataModel.IResourceDataManager), typeof(Torderel.Framework.ResourceDataModel.ResourceDataManager) },
            { typeof(Torderel.Framework.Messages.IMessageManager), typeof(Torderel.Framework.Messages.MessageManager) },
            { typeof(Torderel.Framework.ConfigurationModel.IConfigurationManager), typeof(Torderel.Framework.ConfigurationModel.ConfigurationManager) },
            { typeof(Torderel.Framework.ServiceBus.Crosscut.ICrosscutService), typeof(Torderel.Framework.ServiceBus.Crosscut.CrosscutService) },
            { typeof(Torderel.Framework.ServiceBus.ITorderelServiceBus), typeof(Torderel.Framework.ServiceBus.TorderelServiceBus) },
            { typeof(Torderel.Framework.RemoteServiceModel.IRestClientFactory), typeof(Torderel.Framework.RemoteServiceModel.RestClientFactory) },
            { typeof(Torderel.Framework.SettingsModel.ISettingsManager), typeof(Torderel.Framework.SettingsModel.SettingsManager) },
            { typeof(Torderel.Framework.RemoteServiceModel.Streaming.IStreamingClient), typeof(Torderel.Framework.RemoteServiceModel.Streaming.StreamingClient) },
            { typeof(Torderel.Framework.RemoteServiceModel.Streaming.IStreamingServer), typeof(Torderel.Framework.RemoteServiceModel.Streaming.StreamingServer) },
        };

        /// <summary>Registers the framework's implementation of the service in the root (once) and gives it.</summary>
        public static object Get(WorkItem root, Type serviceType)
        {
            if (serviceType == typeof(Torderel.Framework.Diagnostics.ITraceManager))
            {
                // One trace manager per process: the one the Tracer follows.
                return Torderel.Framework.Diagnostics.Tracer.TraceManager;
            }

            if (!Implementations.TryGetValue(serviceType, out var implementation))
            {
                return null;
            }

            root.Services.AddOnDemand(implementation, serviceType);
            return root.Services.Get(serviceType, false);
        }
    }
}
