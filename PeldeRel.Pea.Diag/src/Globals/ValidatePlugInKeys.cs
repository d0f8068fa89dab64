/*
 * Names the validator recognition plug-ins.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ValidatePlugInKeys
    {
        /// <summary>
        /// Two validators, the plain one and ReturnAll, each come in three forms, base,
        /// _SearchPattern and _TopDown, giving six keys. A new form needs an entry for both
        /// validators.
        /// </summary>
        public const String PeaValidatorPE = "PeldeRel.Pea.RecognitionPlugIn.ValidatorPE";
        public const String PeaValidatorReturnAllPE = "PeldeRel.Pea.RecognitionPlugIn.ValidatorReturnAllPE";
        public const String PeaValidatorPE_SearchPattern = "PeldeRel.Pea.RecognitionPlugIn.ValidatorPE_SearchPattern";
        public const String PeaValidatorReturnAllPE_SearchPattern = "PeldeRel.Pea.RecognitionPlugIn.ValidatorReturnAllPE_SearchPattern";
        public const String PeaValidatorPE_TopDown = "PeldeRel.Pea.RecognitionPlugIn.ValidatorPE_TopDown";
        public const String PeaValidatorReturnAllPE_TopDown = "PeldeRel.Pea.RecognitionPlugIn.ValidatorReturnAllPE_TopDown";
    }
}
