// Stand-in for the new DMS: the document states, their assigned document classes (and lock reasons) and the states
// a document may not move to from them.
namespace PeldeRel.Business.DocumentWorkflow
{
    using System.Collections.Generic;

    public interface IDocumentStateManager
    {
        IList<DocumentState> GetDocumentStates();

        IList<DocumentClass> GetDocumentClassesAssignedToState(DocumentState state);

        ICollection<int> GetForbiddenTargetStates(int stateId);

        DocumentState CreateNewDocumentState(string label, ICollection<int> assigned, bool contextMenu, bool contextLink, List<int> forbiddenTargetStates, int sortOrder);

        void UpdateDocumentState(DocumentState state, ICollection<int> assigned, ICollection<int> forbiddenTargetStates);
    }
}
