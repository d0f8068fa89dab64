/*
 * The op codes of the SeminarIssueManager's recorder scopes, one per traced step.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes
{
    /// <summary>
    /// There is one code per traced step of the seminar issue manager, 100 to 800 in steps of 100.
    /// Because OPCode is generic over its module, the 100 here is a different OPCode type from the
    /// 100 of the other modules, so numbers need to be unique only within this class.
    /// </summary>
    public sealed class SeminarIssueManagerModule : OPCodeModel
    {
        public static OPCode<SeminarIssueManagerModule> ExecuteSzenarioJoinLehrgangId = Register(100);
        public static OPCode<SeminarIssueManagerModule> ExecuteSzenarioJoinLehrgangSchluessel = Register(200);
        public static OPCode<SeminarIssueManagerModule> SetProposedData = Register(300);
        public static OPCode<SeminarIssueManagerModule> IsPreallocationValid = Register(400);
        public static OPCode<SeminarIssueManagerModule> AddIncorrectFields = Register(500);
        public static OPCode<SeminarIssueManagerModule> MapStandardFields = Register(600);
        public static OPCode<SeminarIssueManagerModule> SynchronizeGroupDocuments = Register(700);
        public static OPCode<SeminarIssueManagerModule> HandleSzenarioException = Register(800);
    }
}
