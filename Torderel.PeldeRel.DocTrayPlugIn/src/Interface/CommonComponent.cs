/*
 * Defines the tracing operation codes of the common component, grouped by module in nested
 * classes. Each nested class owns a private Create that builds an OPCode from the DMS domain, the
 * fixed value 9, the component constant, its own module constant and the operation number. Equal
 * numbers in different modules or components therefore still yield distinct codes. Each nested
 * class builds its static fields once, when it is first used.
 */
using PeldeRel.Dokumentekorb.Public.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface
{
    #region CommonComponent

    public abstract class CommonComponent : DmsApplication
    {
        #region Constants

        /// <summary>
        /// These numeric values go into every OPCode, so changing one changes the codes of all
        /// operations in that module.
        /// </summary>
        protected enum Module
        {
            None = 0,
            Workflow = 1,
            Business = 2,
            Data = 3,
            Presentation = 4
        }

        protected const Component COMPONENT = Component.CommonComponent;

        #endregion

        #region CommonComponent WorkflowModule

        #region CommonComponent WorkflowModule

        public sealed class WorkflowModule
        {
            #region Constants

            private const Module MODULE = Module.Workflow;

            #endregion

            #region Creation of OPCodes

            private static OPCode Create(int code)
            {
                // For ShowIndex this yields OPCode(DMS, 9, (int)Component.CommonComponent, 1, 1),
                // where Workflow is module 1.
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion

            #region OPCodes

            /// <summary>
            /// Numbers must stay unique within the module; a new workflow operation takes the next
            /// free number, 6.
            /// </summary>
            public static readonly OPCode ShowIndex = Create(1);
            public static readonly OPCode SelectDocument = Create(2);
            public static readonly OPCode HandlePreviousDocument = Create(3);
            public static readonly OPCode HandleNewDocument = Create(4);
            public static readonly OPCode HandleZUGFeRD = Create(5);
            #endregion
        }

        #endregion

        #region DataModule

        public sealed class DataModule
        {
            #region Constants

            private const Module MODULE = Module.Data;

            #endregion

            #region Creation of OPCodes

            private static OPCode Create(int code)
            {
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion

            #region OPCodes

            /// <summary>
            /// DeserializeDms and ShowIndex both use 1, but their module parts differ: 3 here
            /// versus 1 in WorkflowModule.
            /// </summary>
            public static readonly OPCode DeserializeDms = Create(1);
            public static readonly OPCode ReadDms = Create(2);
            public static readonly OPCode ReadAssignment = Create(3);
            public static readonly OPCode ReadEmployee = Create(4);
            public static readonly OPCode ReadPfb = Create(5);
            public static readonly OPCode ReadPhantasy = Create(6);
            public static readonly OPCode ReadSdd = Create(7);
            public static readonly OPCode ReadResponsibilitiesForClient = Create(8);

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

            public static readonly OPCode SortResponsibleEmployeesToTop = Create(1);

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion
}
