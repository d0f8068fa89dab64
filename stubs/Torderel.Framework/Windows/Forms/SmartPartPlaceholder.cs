// Stand-in for the vendor framework's smart-part placeholder: a panel in a view that shows the smart part named
// SmartPartName; the smart-part manager builds that smart part in the view's work item when it builds the view.
namespace Torderel.Framework.Windows.Forms
{
    using System.Windows.Forms;

    public class SmartPartPlaceholder : Panel
    {
        public string SmartPartName { get; set; }

        public Control SmartPart { get; private set; }

        public void Show(Control smartPart)
        {
            this.Controls.Clear();
            this.SmartPart = smartPart;
            if (smartPart != null)
            {
                smartPart.Dock = DockStyle.Fill;
                this.Controls.Add(smartPart);
            }
        }
    }
}
