/*
 * Classifies InspectionResult values through direct comparisons.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Extensions
{
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

    public static class InspectionResultExtensions
    {
        public static bool IsSuccessful(this InspectionResult inspectionResult)
        {
            return inspectionResult == InspectionResult.Success;
        }

        public static bool IsFailed(this InspectionResult inspectionResult)
        {
            // True for every value except Success, including results that IsMigrateable still
            // accepts.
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
        /// Only Error and Exception block migration; Success and every other value pass, so a
        /// result can be failed yet still migrateable.
        /// </summary>
        public static bool IsMigrateable(this InspectionResult inspectionResult)
        {
            return inspectionResult != InspectionResult.Error && inspectionResult != InspectionResult.Exception;
        }
    }
}
