/*
 * Classifies InspectionResult values for checks throughout the wizard. IsSuccessful and IsFailed
 * are exact opposites, while IsError and IsException each match a single value.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Interface.Extensions
{
    public static class InspectionResultExtensions
    {
        public static bool IsSuccessful(this InspectionResult inspectionResult)
        {
            return inspectionResult == InspectionResult.Success;
        }

        /// <summary>
        /// Any value other than Success counts as failed, including values that IsMigrateable still
        /// accepts.
        /// </summary>
        public static bool IsFailed(this InspectionResult inspectionResult)
        {
            return inspectionResult != InspectionResult.Success;
        }

        public static bool IsError(this InspectionResult inspectionResult)
        {
            return inspectionResult == InspectionResult.Error;
        }

        public static bool IsException(this InspectionResult inspectionResult)
        {
            return inspectionResult == InspectionResult.Exception;
        }

        /// <summary>
        /// Only Error and Exception block migration; every other value, including other non-success
        /// values, is migrateable.
        /// </summary>
        public static bool IsMigrateable(this InspectionResult inspectionResult)
        {
            return inspectionResult != InspectionResult.Error && inspectionResult != InspectionResult.Exception;
        }
    }
}
