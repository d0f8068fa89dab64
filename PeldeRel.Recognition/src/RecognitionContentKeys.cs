/*
 * Holds the keys for storing a document's type, DMS id and base-type flag in topic or topic rules
 * state.
 */
using System;

namespace PeldeRel.Recognition
{
    /// <summary>
    /// The keys are const and share the Dms.TopicRules. prefix; referencing assemblies embed the
    /// values at compile time, so changing one requires rebuilding them.
    /// </summary>
    public static class RecognitionContentKeys
    {
        /// <summary>
        /// Key for the document type in the topic state or the topic rules state
        /// </summary>
        public const string DocumentType = "Dms.TopicRules.Type";
        /// <summary>
        /// Key for the document type DMS id in the topic state or the topic rules state
        /// </summary>
        public const string DocumentTypeAssociatedDmsId = "Dms.TopicRules.DmsId";
        /// <summary>
        /// Key for indicating whether or not the associated document type is a base type in the topic state or the topic rules state
        /// </summary>
        public const string DocumentTypeIsBaseType = "Dms.TopicRules.IsBaseType";
    }
}
