/*
 * Builds the top layer of a chain of abstract base classes that assemble real-time tracing
 * operation codes. This class fixes the domain value. Each derived layer adds one more part
 * through a protected constant and a nested protected enum: application, then component, then
 * module. Because the enum is protected, only derived code definitions can name these values.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    /// <summary>
    /// Domäne der DMS Operation-Codes
    /// </summary>
    public abstract class DmsDomain : IOPCodeDefinition
    {
        /// <summary>
        /// Domäne
        /// </summary>
        protected const OPDomain DOMAIN = (OPDomain)15;

        /// <summary>
        /// Anwendungen der Domäne
        /// </summary>
        protected enum Application
        {
            /// <summary>
            /// Members are cast to int when an OPCode is built, so renumbering one changes every
            /// code emitted under it.
            /// </summary>
            None = 0,
            Dap = 1,
            Sdd = 2,
            Tasks = 3,
            Pfb = 4,
            Muv = 5,
            Trm = 6,
            Ai = 7,
            Kan = 8,
            /// <summary>
            /// DmsApplication picks this member as its application value.
            /// </summary>
            Dms = 9,
            Dok = 10,
            Tom = 11,
            Phantasy = 12,
            Rsp = 13,
            IV = 14,
            Synchronization = 15,
            Bop = 16,
            Comfort = 17,
            IndTab = 18,
            Mid = 19,
            StdPosD = 20,
            Zkm = 21,
            LUEClient = 22,
            Vgs = 23,
            LaunchStep = 24,
            Cs = 25,
            Mobility = 26,
            SteB = 27,
            Crm = 28,
            Kuv = 29,
            Rea = 30,
            AuskunftssystemClient = 31,
            AuskunftssystemServer = 32,
            Auf = 33
        }
    }
}
