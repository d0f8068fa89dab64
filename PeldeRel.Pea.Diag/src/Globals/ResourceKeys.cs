/*
 * Resource keys for the status images and status texts of the diagnostics tool.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ResourceKeys
    {
        #region Image
        /// <summary>
        /// Most keys are namespaced, but Failure_Connection_Image, SystemInitializing_Image and
        /// Information_Image use short names. Each value must match its resource entry exactly.
        /// </summary>
        public const String Failure_Image = "PeldeRel.Pea.Diag.Failure";
        public const String SystemFailure_Image = "PeldeRel.Pea.Diag.SystemFailure";
        public const String SystemOk_Image = "PeldeRel.Pea.Diag.SystemOk";
        public const String Failure_Connection_Image = "Error_Verbindung";
        public const String SystemInitializing_Image = "Uhr_klein_animation";
        #endregion

        #region Text
        /// <summary>
        /// The regions only group the constants for reading. Warning_Image and Information_Image
        /// sit under Text, and a lookup uses only the string itself.
        /// </summary>
        public const String ToolTipConfigurationFailure_Text = "PeldeRel.Pea.Diag.ToolTipConfigurationFailure_Text";
        public const String SystemFailure_Text = "PeldeRel.Pea.Diag.SystemFailure_Text";
        public const String SystemOk_Text = "PeldeRel.Pea.Diag.SystemOk_Text";
        public const String SystemInitializing_Text = "PeldeRel.Pea.Diag.SystemInitializing_Text";
        public const String SmartfixFailure_Text = "PeldeRel.Pea.Diag.SmartfixFailure_Text";

        public const String Warning_Image = "PeldeRel.Pea.Diag.Warning";      
        public const String Information_Image = "FI_Information_13x13";
        #endregion
    }
}
