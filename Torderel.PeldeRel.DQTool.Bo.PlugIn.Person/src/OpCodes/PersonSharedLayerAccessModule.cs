/*
 * Defines the trace codes recorded for the person shared-layer access module. Each code is built
 * once, when the class is first used, by the private Create helper. Create fixes every part of the
 * OPCode except the per-operation number and the optional tags. The fields hold no other state and
 * need no call order.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.OpCodes
{
    #pragma warning disable AV1564 // Constant member in interface

    /// <summary>
    /// A sealed holder of static codes. Deriving from PlugInPersonComponent gives it the protected
    /// Module enum that MODULE refers to.
    /// </summary>
    public sealed class PersonSharedLayerAccessModule : PlugInPersonComponent
    {
        private const Module MODULE = Module.PersonSharedLayerAccess;

        /// <summary>
        /// The fourth argument, 4, equals the numeric value of Module.PersonSharedLayerAccess (None
        /// 0, ValidationStrategy 1, then counting up by one). It is written as a literal rather
        /// than taken from MODULE, so reordering the enum would not change it. Only the code and
        /// the tags vary per field, and tags default to the zero value of OPCodeTags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode((OPDomain)15, 9, 62, 4, code, tags);
        }

        /// <summary>
        /// Each field below is a static readonly code created once during type initialization.
        /// Within this module, the number passed to Create is the only value that differs between
        /// fields, and no field passes tags, so Create's default applies.
        /// </summary>
        public static readonly OPCode ReadAuftragAjNrPlatzhalter = Create( 1);
        public static readonly OPCode ReadPhantasyPlatzhalter = Create( 2);
        public static readonly OPCode GetAllPersons = Create( 3);
        public static readonly OPCode GetAllOrder = Create( 4);
        public static readonly OPCode GetAllCaseFiles = Create( 5);
        public static readonly OPCode GetNewPersonsDataSet = Create( 6);
        public static readonly OPCode GetNewOrdersDataSet = Create( 7);
        public static readonly OPCode GetNewCaseFilesDataSet = Create( 8);
        public static readonly OPCode FillPersonDataSet = Create( 9);
        public static readonly OPCode FillOrdersDataSet = Create( 10);
        public static readonly OPCode FillFileCaseDataSet = Create( 11);
        public static readonly OPCode GetPersonByOrderNumber = Create( 12);
        public static readonly OPCode GetPersonByCaseFileNumber = Create( 13);
        public static readonly OPCode GetOrderByPersonNumber = Create( 14);
        public static readonly OPCode GetOrderByCaseFileNumber = Create( 15);
        public static readonly OPCode GetCaseFileByPersonNumber = Create( 16);
        public static readonly OPCode GetCaseFileByOrderNumber = Create( 17);
        public static readonly OPCode GetPersonByPersonName = Create( 18);
        public static readonly OPCode GetPersonByPersonId = Create( 19);
        public static readonly OPCode GetOrderByOrderNumber = Create( 20);
        public static readonly OPCode GetOrderByOrderName = Create( 21);
        public static readonly OPCode GetCaseFileByCaseFileNumber = Create( 48);
        public static readonly OPCode GetCaseFileByCaseFileName = Create( 49);
        public static readonly OPCode GetPersonByOrderName = Create( 22);
        public static readonly OPCode GetPersonByCaseFileName = Create( 23);
        public static readonly OPCode GetOrderByPersonName = Create( 24);
        public static readonly OPCode GetCaseFileByPersonName = Create( 25);
        public static readonly OPCode GetCaseFileByOrderName = Create( 26);
        public static readonly OPCode GetValidationItem = Create( 27);
        public static readonly OPCode GetCostCentreByUntId = Create( 28);
        public static readonly OPCode GetAllOrderByPersonId = Create( 29);
        public static readonly OPCode GetAllCaseFilesByPersonId = Create( 30);
        public static readonly OPCode GetValidationItemForIArchiv = Create( 31);
        public static readonly OPCode GetValidationItemForIBeleg = Create( 32);
        public static readonly OPCode GetAllPersonsCount = Create( 33);
        public static readonly OPCode GetAllOrderByPersonIdCount = Create( 34);
        public static readonly OPCode GetAllCaseFilesByPersonNumberCount = Create( 35);
        public static readonly OPCode GetAllCaseFilesCount = Create( 36);
        public static readonly OPCode GetAllOrderCount = Create( 37);
        public static readonly OPCode GetAllCostCentresCount = Create( 38);
        public static readonly OPCode GetAllOrderByCaseFileCount = Create( 39);
        public static readonly OPCode GetAllOrdersByCaseFileNumber = Create( 40);
        public static readonly OPCode GetPlatzhalterOrder = Create( 41);
        public static readonly OPCode FillExtendedValidationItemValuesFromPerson = Create( 42);
        public static readonly OPCode FillExtendedValidationItemValuesFromOrder = Create( 43);
        public static readonly OPCode FillExtendedValidationItemValuesFromCaseFile = Create( 44);
        public static readonly OPCode FillExtendedValidationItemValuesFromCostCentre = Create( 45);
        public static readonly OPCode GetPlatzhalterPerson = Create( 46);
        /// <summary>
        /// GetPersonByPersonNumber holds the number 47 and is declared last
        /// rather than next to the other GetPersonBy codes.
        /// </summary>
        public static readonly OPCode GetPersonByPersonNumber = Create( 47);

    }
}
