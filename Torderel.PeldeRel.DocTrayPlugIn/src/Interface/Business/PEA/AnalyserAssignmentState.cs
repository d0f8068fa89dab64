using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.PEA
{
    /// <summary>
    /// Flags which represents the current assignment state of a result from PreView analysis.
    /// </summary>
    [Flags]
    public enum AnalyserAssignmentState
    {
        /// <summary>
        /// Data is not assigned.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Value of document area is filled by analyser.
        /// </summary>
        Area = 0x1,

        /// <summary>
        /// Value of document folder is filled by analyser.
        /// </summary>
        Folder = 0x2,

        /// <summary>
        /// Value of document register is filled by analyser.
        /// </summary>
        Register = 0x4,

        /// <summary>
        /// Value of document state is filled by analyser.
        /// </summary>
        DocumentState = 0x8,

        /// <summary>
        /// Value of document follow up is filled by analyser.
        /// </summary>
        Responsible = 0x10,

        /// <summary>
        /// Value of document record state is filled by analyser.
        /// </summary>
        RecordState = 0x20
    }
}
