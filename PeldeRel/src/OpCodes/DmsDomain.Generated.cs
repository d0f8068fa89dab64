using Torderel.Framework.Diagnostics.RealTimeTracing;
using JetBrains.Annotations;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// This is a domain name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public abstract class DmsDomain : IOPCodeDefinition
    {
        /// <summary>
        /// The domain
        /// </summary>
        protected const OPDomain DOMAIN = OPDomain.DMS;

        /// <summary>
        /// This is an application name.
        /// </summary>
        protected enum Application
        {
            /// <summary>
            /// Application specific constant for internal use.
            /// </summary>
            None = 0,

            /// <summary>
            /// Application. 
            /// </summary>
            Dap = 1,

            /// <summary>
            /// Application. 
            /// </summary>
            Sdd = 2,

            /// <summary>
            /// Application. 
            /// </summary>
            Tasks = 3,

            /// <summary>
            /// Application. 
            /// </summary>
            Pfb = 4,

            /// <summary>
            /// Application. 
            /// </summary>
            Muv = 5,

            /// <summary>
            /// Application. 
            /// </summary>
            Trm = 6,

            /// <summary>
            /// Application. 
            /// </summary>
            Ai = 7,

            /// <summary>
            /// Application. 
            /// </summary>
            Kan = 8,

            /// <summary>
            /// Application. 
            /// </summary>
            Dms = 9,

            /// <summary>
            /// Application. 
            /// </summary>
            Dok = 10,

            /// <summary>
            /// Application. 
            /// </summary>
            Tom = 11,

            /// <summary>
            /// Application. 
            /// </summary>
            Phantasy = 12,

            /// <summary>
            /// Application. 
            /// </summary>
            Rsp = 13,

            /// <summary>
            /// Application. 
            /// </summary>
            IV = 14,

            /// <summary>
            /// Application. 
            /// </summary>
            Synchronization = 15,

            /// <summary>
            /// Application. 
            /// </summary>
            Bop = 16,

            /// <summary>
            /// Application. 
            /// </summary>
            Comfort = 17,

            /// <summary>
            /// Application. 
            /// </summary>
            IndTab = 18,

            /// <summary>
            /// Application. 
            /// </summary>
            Mid = 19,

            /// <summary>
            /// Application. 
            /// </summary>
            StdPosD = 20,

            /// <summary>
            /// Application. 
            /// </summary>
            Zkm = 21,

            /// <summary>
            /// Application. 
            /// </summary>
            LUEClient = 22,

            /// <summary>
            /// Application. 
            /// </summary>
            Vgs = 23,

            /// <summary>
            /// Application. 
            /// </summary>
            LaunchStep = 24,

            /// <summary>
            /// Application. 
            /// </summary>
            Cs = 25,

            /// <summary>
            /// Application. 
            /// </summary>
            Mobility = 26,

            /// <summary>
            /// Application. 
            /// </summary>
            SteB = 27,

            /// <summary>
            /// Application. 
            /// </summary>
            Crm = 28,

            /// <summary>
            /// Application. 
            /// </summary>
            Kuv = 29,

            /// <summary>
            /// Application. 
            /// </summary>
            Rea = 30,

            /// <summary>
            /// Application. 
            /// </summary>
            AuskunftssystemClient = 31,

            /// <summary>
            /// Application. 
            /// </summary>
            AuskunftssystemServer = 32,

            /// <summary>
            /// Application. 
            /// </summary>
            Auf = 33,
        }
    }
}
