/*
 * Trace codes for the corporate field handlers, with one block for DebCred fields and one for
 * commodity fields. The class sits in the MultiIndexDialog namespace, but its codes carry the
 * CorporateFieldHandlers module, not MultiIndexDialog.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;

public sealed class CorporateFieldHandlersModule : MicropartsComponent
{
        private const Module MODULE = Module.CorporateFieldHandlers;

        /// <summary>
        /// Codes differ only by the number passed in, so each number must stay unique here.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
            => new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code, tags);

        public static readonly OPCode DebCredGetInitialEditingInfo = Create(1);
        public static readonly OPCode DebCredGetValueFieldGroup = Create(2);
        public static readonly OPCode GetDebCredData = Create(3);
        public static readonly OPCode ExecuteDebKredNrStrategy = Create(4);
        public static readonly OPCode ExecuteDebKredBezStrategy = Create(5);
        public static readonly OPCode ExecuteDebKredAbwNrStrategy = Create(6);
        public static readonly OPCode AddDependentDebCredField = Create(7);
        public static readonly OPCode CreateNewFieldDebCredGroup = Create(8);

        /// <summary>
        /// The commodity block starts at 10, leaving 9 unused after the DebCred block's 1 to 8.
        /// </summary>
        public static readonly OPCode FillCommodityData = Create(10);
        public static readonly OPCode AddDependentCommodityField = Create(11);
        public static readonly OPCode ExecuteCommodityNameStrategy = Create(12);
        public static readonly OPCode ExecuteCommodityNumberStrategy = Create(13);
        public static readonly OPCode CreateNewFieldCommodityGroup = Create(14);
        public static readonly OPCode CommodityGetInitialEditingInfo = Create(15);
        public static readonly OPCode CommodityGetValueFieldGroup = Create(16);
    }
