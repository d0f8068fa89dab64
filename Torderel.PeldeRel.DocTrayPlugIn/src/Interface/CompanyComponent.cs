/*
 * Defines the tracing operation codes of the company component's workflow module. The private
 * Create builds each OPCode from the DMS domain, the value 9, this component, the workflow module
 * and the operation number.
 */
using PeldeRel.Dokumentekorb.Public.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface
{
    #region CompanyComponent

    public abstract class CompanyComponent : DmsApplication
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

        protected const Component COMPONENT = Component.CompanyComponent;

        #endregion

        #region CompanyComponent WorkflowModule

        #region CompanyComponent WorkflowModule

        public sealed class WorkflowModule
        {
            #region Constants

            private const Module MODULE = Module.Workflow;

            #endregion

            #region Creation of OPCodes

            private static OPCode Create(int code)
            {
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion

            #region OPCodes

            /// <summary>
            /// Numbers 1 to 6 repeat the names and numbers of OfficeComponent's workflow codes.
            /// Only the component part keeps the codes apart, so new codes here continue at 7 on
            /// their own.
            /// </summary>
            public static readonly OPCode ShowCompanyMask = Create(1);
            public static readonly OPCode ArchiveDocument = Create(2);
            public static readonly OPCode CreateNewIndexData = Create(3);
            public static readonly OPCode StoreIndexData = Create(4);
            public static readonly OPCode RestoreIndexData = Create(5);
            public static readonly OPCode DeserializeAnalyserData = Create(6);

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion
}
