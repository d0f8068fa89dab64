// Stand-in for the data-path ActiveX combo box: lists the data paths of a component's data category and raises
// OnSelection with the picked one. The stand-in is a WinForms combo box; the paths are the entries added to it.
namespace AxDPVCOMBOBOXLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class AxDPVComboBox : ComboBox, ISupportInitialize
    {
        public AxDPVComboBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SelectedIndexChanged += (sender, e) => this.OnSelection?.Invoke(this, new _DDPVComboBoxEvents_OnSelectionEvent(Convert.ToString(this.SelectedItem)));
        }

        public event EventHandler<_DDPVComboBoxEvents_OnSelectionEvent> OnSelection;

        public string ComponentID { get; set; }

        public string Version { get; set; }

        public string Category { get; set; }

        /// <summary>The control's saved state (kept as given).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
