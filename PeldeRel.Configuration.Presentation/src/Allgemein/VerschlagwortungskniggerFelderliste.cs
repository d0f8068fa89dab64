/*
 * The field picker of the filing-rule settings page: lists the fields a format rule may name. A field is dragged onto
 * the format text box (whose drop handler appends it with '+'), or double-clicked to append it there directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PeldeRel.Configuration.Interface.Business;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Configuration.Presentation.Allgemein
{
    public class VerschlagwortungskniggerFelderliste : Form
    {
        private readonly TextBox target;
        private readonly ListBox lstFelder;

        public VerschlagwortungskniggerFelderliste(IList<Field> felderliste, WorkItem workItem, TextBox target)
        {
            this.target = target;
            this.WorkItem = workItem;
            this.Text = "Felder";
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.lstFelder = new ListBox { Dock = DockStyle.Fill, Name = "lstFelder" };
            foreach (var field in felderliste ?? new List<Field>())
            {
                this.lstFelder.Items.Add(field);
            }

            this.lstFelder.MouseDown += this.LstFelderMouseDown;
            this.lstFelder.DoubleClick += this.LstFelderDoubleClick;
            this.Controls.Add(this.lstFelder);
        }

        public WorkItem WorkItem { get; }

        /// <summary>The fields listed.</summary>
        public ListBox.ObjectCollection Felder => this.lstFelder.Items;

        /// <summary>Appends the field to the format text as the drop on the text box does.</summary>
        public void AppendField(Field field)
        {
            if (field != null)
            {
                this.target.Text = this.target.Text.Insert(this.target.Text.Length, field.Name + "+");
            }
        }

        private void LstFelderMouseDown(object sender, MouseEventArgs e)
        {
            var index = this.lstFelder.IndexFromPoint(e.Location);
            if (e.Clicks == 1 && index >= 0 && this.lstFelder.Items[index] is Field field)
            {
                this.lstFelder.DoDragDrop(field.Name, DragDropEffects.Copy);
            }
        }

        private void LstFelderDoubleClick(object sender, System.EventArgs e) => this.AppendField(this.lstFelder.SelectedItem as Field);
    }
}
