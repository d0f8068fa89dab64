// Stand-in for the vendor framework's application idle service, one per root work item (FrameworkServices): keeps
// its Enabled flag, on at start.
namespace Torderel.Framework.PresentationModel
{
    public class ApplicationIdleService : IApplicationIdleService
    {
        public bool Enabled { get; set; } = true;
    }
}
