/*
 * Defines the tracing operation codes of the office component for its workflow, business and
 * presentation modules. Each nested class has its own private Create, identical except for its
 * module constant. Create builds an OPCode from the DMS domain, the value 9, this component, that
 * module and the operation number. Each nested class initializes its fields once, when it is first
 * touched.
 */
using PeldeRel.Dokumentekorb.Public.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface
{
    #region OfficeComponent

    public abstract class OfficeComponent : DmsApplication
    {
        #region Constants

        protected enum Module
        {
            None = 0,
            Workflow = 1,
            Business = 2,
            Data = 3,
            Presentation = 4
        }

        /// <summary>
        /// Every code below carries this component, which separates it from CompanyComponent codes
        /// with the same name and number.
        /// </summary>
        protected const Component COMPONENT = Component.OfficeComponent;

        #endregion

        #region OfficeComponent WorkflowModule

        #region OfficeComponent WorkflowModule

        public sealed class WorkflowModule
        {
            #region Constants

            private const Module MODULE = Module.Workflow;

            #endregion

            #region Creation of OPCodes

            private static OPCode Create(int code)
            {
                // For FilterClients this gives OPCode(DMS, 9, (int)Component.OfficeComponent, 1,
                // 14).
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion

            #region OPCodes

            /// <summary>
            /// Numbers 1 to 14 are taken in this module, so the next workflow operation uses 15;
            /// reusing a number would give two operations equal codes.
            /// </summary>
            public static readonly OPCode ShowCompanyMask = Create(1);
            public static readonly OPCode ArchiveDocument = Create(2);
            public static readonly OPCode CreateNewIndexData = Create(3);
            public static readonly OPCode StoreIndexData = Create(4);
            public static readonly OPCode RestoreIndexData = Create(5);
            public static readonly OPCode DeserializeAnalyserData = Create(6);
            public static readonly OPCode CreateNewIndexDataOfExtenders = Create(7);
            public static readonly OPCode CreateNewIndexDataProperties = Create(8);
            public static readonly OPCode AddNewDocumentToSaperion = Create(9);
            public static readonly OPCode SetIndexData = Create(10);
            public static readonly OPCode SetSelectedTopicRule = Create(11);
            public static readonly OPCode RefreshAssignments = Create(12);
            public static readonly OPCode ShowAnalyserData = Create(13);
            public static readonly OPCode FilterClients = Create(14);



            #endregion
        }

        #endregion

        #region BusinessModule

        public sealed class BusinessModule
        {
            #region Constants

            private const Module MODULE = Module.Business;

            #endregion

            #region Creation of OPCodes

            private static OPCode Create(int code)
            {
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion

            #region OPCodes

            /// <summary>
            /// Business codes start again at 1 and are kept apart from workflow code 1 by module
            /// value 2.
            /// </summary>
            public static readonly OPCode SetFields = Create(1);
            public static readonly OPCode SetFieldsAtExtenders = Create(2);

            #endregion
        }

        #endregion

        #region PresentationModule

        public sealed class PresentationModule
        {
            #region Constants

            private const Module MODULE = Module.Presentation;

            #endregion

            #region Creation of OPCodes

            private static OPCode Create(int code)
            {
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion

            #region OPCodes

            /// <summary>
            /// Uses module value 4, so it differs from ShowCompanyMask and SetFields although all
            /// three use 1.
            /// </summary>
            public static readonly OPCode PeaPerfAnalyzerInteraction = Create(1);

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion
}
