// Stand-in for the Sdd user interface's window service (a program of the master-data product, which the workplace
// registers as IWindowPresentationService; a host registers this one). ShowBrowsing shows the records of the browsing
// from the Sdd data file (see FileRequestHandler: "Sdd.DataFile", records of that Browsing or of none) in a selection
// window, one line per record with its fields; OK gives the picked records' IDs. The master-data editor is that
// product's own window: ShowEditor throws NotSupportedException.
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Torderel.Framework.WorkItemModel;

    public class WindowPresentationService : IWindowPresentationService
    {
        public event EventHandler<EditorDataActionEventArgs> EditorDataActionOccurred;

        public event EventHandler<EditorApplicationActionEventArgs> EditorApplicationActionOccurred;

        public bool ShowBrowsing(BrowsingInfo browsingInfo, WorkItem workItem) => this.ShowBrowsing(browsingInfo);

        public bool ShowBrowsing(BrowsingInfo browsingInfo)
        {
            var file = ConfigurationManager.AppSettings["Sdd.DataFile"] ?? Environment.GetEnvironmentVariable("Sdd.DataFile") ?? "Sdd.Data.xml";
            file = Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            var records = XDocument.Load(file).Root.Elements("Record")
                .Where(r => r.Attribute("Browsing") == null || (string)r.Attribute("Browsing") == browsingInfo.BrowsingType).ToList();
            using (var form = new Form { Text = browsingInfo.BrowsingType, Width = 600, Height = 400 })
            using (var list = new ListBox { Dock = DockStyle.Fill, SelectionMode = browsingInfo.Multiselect ? SelectionMode.MultiExtended : SelectionMode.One })
            using (var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK })
            {
                list.Items.AddRange(records.Select(r => (object)((string)r.Attribute("ID") + ": " + string.Join(", ", r.Elements().Select(e => e.Value)))).ToArray());
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                var picked = form.ShowDialog() == DialogResult.OK && list.SelectedIndices.Count > 0;
                browsingInfo.Result = picked ? BrowsingInfoResult.Ok : BrowsingInfoResult.Cancel;
                browsingInfo.Ids = picked ? list.SelectedIndices.Cast<int>().Select(i => (object)(string)records[i].Attribute("ID")).ToArray() : null;
            }

            return true;
        }

        public void ShowEditor(EditorInfo editorInfo)
            => throw new NotSupportedException("The master-data editor is a program of the Sdd product; it is not here.");
    }
}
