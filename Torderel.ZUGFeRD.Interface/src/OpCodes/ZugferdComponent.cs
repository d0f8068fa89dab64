/*
 * Fixes the component part of every trace code in this library to Zugferd, which is 27 in the
 * DmsApplication component list. It also numbers the modules: each derived module class picks one
 * of these values for its private MODULE constant, and Create passes that value as the fourth
 * OPCode argument.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

/*!
 * \file
 * \brief   Defines the ZUGFeRD component and its modules for all Live Diagnostic messages.
 */
namespace Torderel.ZUGFeRD.Interface.OpCodes
{
    /// <summary>
    /// Defines the ZUGFeRD component within the DMS application.
    /// </summary>
    public abstract class ZugferdComponent : DmsApplication
    {
        /// <summary>
        /// Defines the ZUGFeRD component within the DMS application.
        /// </summary>
        protected const Component COMPONENT = Component.Zugferd;

        /// <summary>
        /// Defines the modules of the ZUGFeRD component.
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// The explicit numbers keep each module's value fixed even if members are reordered.
            /// </summary>
            None = 0,
            PerfAnalyzer = 1,
            XmlTransformationManager = 2,
            XInvoiceXslTransformerPlugIn = 3,
            XInvoiceManager = 4,
            InvoiceEvaluationStep = 5,
            InvoiceSchemaValidationStep = 6
        } // enum Module
    } // class ZugferdComponent
} // namespace Torderel.ZUGFeRD.Interface.OpCodes
