/*
 * Supplies the trace codes for the order consistency component, numbered 1 to 8. Most tag the
 * refreshing of redundant relations to companies, structures, clients and case files, with single
 * and plural variants numbered as adjacent pairs. The last number tags saving orders. Every code
 * is built by Create with the fixed leading values 9, 9 and 31.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
    /// <summary>
    /// The field names match those in ClientDataConsistencyManagerModule for numbers 1 to 3. Only
    /// the third fixed value passed to OPCode, 31 here and 29 there, tells those codes apart.
    /// </summary>
    public sealed class OrderDataConsistencyManagerModule : SharedLayerDataComponent
    {
        private const Module MODULE = Module.OrderDataConsistencyManager;

        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // Each call makes a new OPCode, and the fields hold them for the life of the program.
            return new OPCode(OPDomain.Shared, 9, 9, 31, code, tags);
        }

        /// <summary>
        /// Aktualisiert die redundanten Primary-Relations zu Firma und Firmenstruktur anhand der Mapti-Information.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationCompanyAndStructures = Create(1);

        /// <summary>
        /// Aktualisiert die redundanten Primary-Relations zu Firma und Firmenstruktur anhand der Mapti-Information.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationCompaniesAndStructures = Create(2);

        /// <summary>
        /// Number 3 sits between the company pair and the client pair, so the refresh codes do not
        /// run in one unbroken sequence.
        /// </summary>
        public static readonly OPCode DataModelConnectionManager = Create(3);

        /// <summary>
        /// Aktualisiert die redundanten Primary-Relations zu einem Mandanten entsprechend der Mapti-Information.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationClient = Create(4);

        /// <summary>
        /// Aktualisiert die redundanten Primary-Relations zu Mandanten entsprechend der Mapti-Information.
        /// </summary>
        public static readonly OPCode RefreshRedundantRelationClients = Create(5);

        public static readonly OPCode RefreshRelationToCaseFile = Create(6);

        public static readonly OPCode RefreshRelationToCaseFiles = Create(7);

        public static readonly OPCode SaveOrders = Create(8);
    }
}
