// Stand-in for the vendor framework's controller of a view: the UI work item it was built in (filled by the object
// builder), that work item's state, and the work item as the workflow handler (contract) the controller asks.
namespace Torderel.Framework.PresentationModel
{
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;

    public class Controller
    {
        [ServiceDependency]
        public UIWorkItem WorkItem { get; set; }

        protected State State => this.WorkItem?.State;

        protected T AsWorkflowHandler<T>()
            where T : class
            => this.WorkItem as T ?? throw new System.InvalidOperationException(
                   "The controller's work item is no " + typeof(T).Name);
    }
}
