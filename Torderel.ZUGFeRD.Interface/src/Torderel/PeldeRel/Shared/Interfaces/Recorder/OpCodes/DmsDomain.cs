/*
 * Forms the root of the trace-code hierarchy: a protected domain constant, OPDomain.Dms, and the
 * numbered applications within that domain. DmsApplication derives from this class and picks Dms.
 * The module classes pass DOMAIN as is as the first OPCode argument, while application, component
 * and module are cast to int.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

/*!
 * \file
 * \brief   Defines basic rules for all Live Diagnostic messages that can be used at all places.
 */

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    /// <summary>
    /// Defines the DMS domain that can be used in all DMS 
    /// Live Diagnostic projects.
    /// </summary>
    public abstract class DmsDomain : IOPCodeDefinition
    {
        /// <summary>
        /// DMS domain ID.
        /// </summary>
        protected const OPDomain DOMAIN = OPDomain.Dms;

        /// <summary>
        /// Defines the applications within the DMS domain.
        /// </summary>
        protected enum Application
        { 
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
            /// Dms = 9 is the application DmsApplication fixes, so 9 is the second OPCode argument
            /// for every code in this library.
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
            /// <summary>
            /// Values 1 to 33 are explicit and consecutive, so a new application would take 34
            /// without renumbering the others.
            /// </summary>
            Auf = 33,
        } //enum Application
    } //class DmsDomain
} // namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
