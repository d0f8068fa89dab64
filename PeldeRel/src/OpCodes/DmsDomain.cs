/*
 * Starts a chain of abstract classes that supplies the parts of an OPCode. Each level fixes one
 * part and numbers the next: domain, then application, then component, then module. The constants
 * and enums are protected, so only classes deriving from the chain can use them.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public abstract class DmsDomain : IOPCodeDefinition
    {
        #region Constants

        protected const OPDomain DOMAIN = OPDomain.Dms;

        #endregion Constants

        #region Enums

        /// <summary>
        /// These explicit numbers go into every OPCode built from them, so an existing member must
        /// keep its number or its codes change.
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

        #endregion Enums
    }
}
