/*
 * Trace codes of the ServiceProvider module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static partial class OpCodes
    {
        public sealed class ServiceProviderModule : Recorder.OpCodes.SharedLayerComponent
        {
            /// <summary>
            /// Codes of this class differ from other modules' codes only through
            /// Module.ServiceProvider. Within it, the int argument, from 1 to 25, picks the
            /// operation.
            /// </summary>
            private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            {
                return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)Module.ServiceProvider, code, tags);
            }

            /// <summary>
            /// Codes 1 to 4 pair the two sources for each kind of instance: services come from the
            /// type-info cache or from metadata, and DTOs from the type-info cache or from
            /// reflection.
            /// </summary>
            public static readonly OPCode CreateServiceInstanceFromTypeInfoCache = Create(1);

            public static readonly OPCode CreateServiceInstanceFromMetadata = Create(2);

            public static readonly OPCode CreateDtoInstanceFromTypeInfoCache = Create(3);

            public static readonly OPCode CreateDtoInstanceFromReflection = Create(4);

            public static readonly OPCode GetDtoTypeInfo = Create(5);

            public static readonly OPCode GetDtoAssembly = Create(6);

            public static readonly OPCode LoadDtoAssembly = Create(7);

            public static readonly OPCode GetDtoTypeInfoFromAssembly = Create(8);

            public static readonly OPCode AddToTypeInfoCache = Create(9);

            /// <summary>
            /// GetServiceComponent (10) shares its name with the DmsServiceProvider method that
            /// DmsProtocol.InitializeProtocol calls to get a new IDmsProtocolComponent.
            /// </summary>
            public static readonly OPCode GetServiceComponent = Create(10);

            public static readonly OPCode GetService = Create(11);

            public static readonly OPCode GetLegacyComServerInstance = Create(12);

            /// <summary>
            /// GetDto (13) shares its name with the DmsServiceProvider method whose instances
            /// derive from DmsBaseDto and are reached through DmsDtoProxy.
            /// </summary>
            public static readonly OPCode GetDto = Create(13);

            public static readonly OPCode CreateServiceInstance = Create(14);

            public static readonly OPCode CreateNetServiceInstance = Create(15);

            public static readonly OPCode CreateDflServiceInstance = Create(16);

            /// <summary>
            /// Codes 16 to 18 concern DFL services. DflPlugInType decides whether such a plug-in is
            /// loaded as an assembly plug-in or a component plug-in.
            /// </summary>
            public static readonly OPCode GuardConfiguredComponentPlugIn = Create(17);

            public static readonly OPCode TriggerLoadOfDflPlugIn = Create(18);

            public static readonly OPCode GetServiceAssembly = Create(19);

            public static readonly OPCode CreateTheServiceInstance = Create(20);

            public static readonly OPCode GetServiceType = Create(21);

            public static readonly OPCode InitializeDto = Create(22);

            public static readonly OPCode GetInitializationStrategy = Create(23);

            public static readonly OPCode GetLegacyProgIdFromComProxyType = Create(24);

            /// <summary>
            /// 25 is the highest code. New operations continue at 26, so codes already recorded
            /// keep their meaning.
            /// </summary>
            public static readonly OPCode CreateComInstanceFromProgId = Create(25);
        }
    }
}
