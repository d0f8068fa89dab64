/*
 * Names the three kinds of document ID problem, with None as the zero value.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.UniqueDocId.Business
{
    internal enum IssueType
    {
        None = 0,
        MultipleUID = 1,
        EmptyUID = 2,
        NotCorrectUID = 3
    }

}
