/*
 * The op codes of the FileNumberIssueManager's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.OpCodes
{
    /// <summary>
    /// Holds one typed code for each traced step of the issue manager. Each code comes from the
    /// inherited Register, called with a number during static initialization. The six scenario
    /// codes take 100 to 600, and the helper steps follow at 700 to 1000.
    /// </summary>
    public sealed class FileNumberIssueManagerModule : OPCodeModel
    {
        public static OPCode<FileNumberIssueManagerModule> ExecuteAllSingleKeyFieldsAreEmptyScenario = Register(100);
        public static OPCode<FileNumberIssueManagerModule> ExecuteSomeSingleKeyFieldsAreEmptyScenario = Register(200);
        public static OPCode<FileNumberIssueManagerModule> ExecuteOnlyDescriptionIsDifferentScenario = Register(300);
        public static OPCode<FileNumberIssueManagerModule> ExecuteAdditionIsDifferentScenario = Register(400);
        public static OPCode<FileNumberIssueManagerModule> ExecuteSingleKeyFieldsAreDifferentToCombinedField = Register(500);
        public static OPCode<FileNumberIssueManagerModule> ExecuteFileNumberNotFoundScenario = Register(600);
        /// <summary>
        /// IsPreallocationValid, at 700, is the first code after the scenario block.
        /// </summary>
        public static OPCode<FileNumberIssueManagerModule> IsPreallocationValid = Register(700);
        public static OPCode<FileNumberIssueManagerModule> AddIncorrectFields = Register(800);
        public static OPCode<FileNumberIssueManagerModule> MapStandardFields = Register(900);
        /// <summary>
        /// HandleSzenarioException takes 1000, the highest value here. Every value in this class
        /// occurs once, and a new field keeps that only by using an unused number.
        /// </summary>
        public static OPCode<FileNumberIssueManagerModule> HandleSzenarioException = Register(1000);
    }
}
