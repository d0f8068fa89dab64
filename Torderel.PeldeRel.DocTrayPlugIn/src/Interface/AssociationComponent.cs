/*
 * Defines the tracing operation codes of the association component, grouped by module in nested
 * classes. Each nested class has a private Create that combines the DMS domain, the value 9, this
 * component, its module and an operation number.
 */
using PeldeRel.Dokumentekorb.Public.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface
{
    #region AssociationComponent

    public abstract class AssociationComponent : DmsApplication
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
        /// Sets the component part of every code below. This keeps ArchiveDocument here apart from
        /// ArchiveDocument in CompanyComponent, although both use 2.
        /// </summary>
        protected const Component COMPONENT = Component.AssociationComponent;

        #endregion

        #region AssociationComponent WorkflowModule

        #region AssociationComponent WorkflowModule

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
            /// Numbers need not be consecutive. SetSelectedTopicRule uses 11, the same number as
            /// the operation of that name in OfficeComponent's workflow module; only the component
            /// part tells them apart.
            /// </summary>
            public static readonly OPCode ShowIndexMask = Create(1);
            public static readonly OPCode ArchiveDocument = Create(2);
            public static readonly OPCode SetSelectedTopicRule = Create(11);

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
                // Codes created here get module value 2 in their OPCode.
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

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
                // Codes created here get module value 4 in their OPCode.
                return new OPCode(OPDomain.DMS, 9, (int)COMPONENT, (int)MODULE, code);
            }

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion
}
