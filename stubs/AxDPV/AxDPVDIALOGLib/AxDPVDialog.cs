// Stand-in for the data-path ActiveX dialog button: a button that raises Request before and After after the data-path
// dialog of a component's data categories (the stand-in has no dialog of its own: it asks with a folder browser).
namespace AxDPVDIALOGLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class AxDPVDialog : Button, ISupportInitialize
    {
        public AxDPVDialog()
        {
            this.Text = "...";
        }

        public event EventHandler<_DDPVDialogEvents_RequestEvent> Request;

        public event EventHandler<_DDPVDialogEvents_AfterEvent> After;

        public string ComponentID { get; set; }

        public string Version { get; set; }

        public string DataCategories { get; set; }

        /// <summary>The control's saved state (kept as given).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.Request?.Invoke(this, new _DDPVDialogEvents_RequestEvent());
            using (var dialog = new FolderBrowserDialog())
            {
                var ok = dialog.ShowDialog(this) == DialogResult.OK;
                this.After?.Invoke(this, new _DDPVDialogEvents_AfterEvent(ok ? dialog.SelectedPath : null));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
