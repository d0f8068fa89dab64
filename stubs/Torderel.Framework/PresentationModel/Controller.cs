// Stand-in for the framework's MVC controller: the object builder fills its WorkItem (the work item the view was built
// in), its [State] properties and its [StateChanged] handlers; State is that work item's state.
namespace Torderel.Framework.PresentationModel
{
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;
    using Torderel.Framework.WorkItemModel;

    public class Controller
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public State State => this.WorkItem?.State;
    }
}
