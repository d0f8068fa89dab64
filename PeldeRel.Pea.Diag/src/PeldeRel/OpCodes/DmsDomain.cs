/*
 * Forms the top level of the operation-code hierarchy. It implements IOPCodeDefinition from the
 * real-time tracing framework, fixes the domain to OPDomain.DMS and numbers the applications below
 * that domain.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    // Domain und Applikation so gewählt, dass sie zu keinem Konfliktpotential wegen Überschneidungen führen

    // Basisklasse muss die gleiche sein, um Applikation und Komponente von verschiedenen Projekten zu vermischen

    public abstract class DmsDomain : IOPCodeDefinition
    { 
        protected const OPDomain DOMAIN = OPDomain.DMS;

        /// <summary>
        /// Members carry explicit values from 0 to 33, with None as 0. The integer itself goes into
        /// each OPCode through an int cast in the module classes, so existing values must never be
        /// renumbered.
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
