// Stand-in for the vendor framework's controller of a view: the UI work item it was built in (filled by the object
// builder) and that work item's state.
namespace Torderel.Framework.PresentationModel
{
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;

    public class Controller
    {
        [ServiceDependency]
        public UIWorkItem WorkItem { get; set; }

        protected State State => this.WorkItem?.State;
    }
}
