// Stand-in for the framework's second-level headline label: a bold, larger label; OwnerWorkItem is the work item it
// belongs to.
namespace Torderel.Framework.Windows.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class Headline2 : Label
    {
        public Headline2()
        {
            this.Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F, FontStyle.Bold);
            this.AutoSize = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkItem OwnerWorkItem { get; set; }
    }
}
