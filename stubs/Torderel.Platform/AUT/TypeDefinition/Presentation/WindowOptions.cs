// Stand-in for the task product's (AUT) window request: which time object to show, how (create, edit) and whether modal.
namespace Torderel.AUT.TypeDefinition.Presentation
{
    public class WindowOptions
    {
        public WindowOptions(object timeObject)
        {
            this.TimeObject = timeObject;
        }

        public object TimeObject { get; }

        public WindowConfigurationType Configuration { get; set; }

        public bool IsModal { get; set; }
    }
}
