/*
 * The DIBU document package of the classic DMS (plug-in key PeldeRel.PlugIn.Dibu.Documents.DmsClassic, loaded by
 * IDibuPlugInLoader.LoadDocumentManagement when MasterActiveDMS is "DmsClassic"). Its receipts are the archive's
 * documents of the table I_BELEG, reached through the UBI client on PATH (logged in as the Windows user): a receipt's
 * id is its UNIQUE_DOK_ID, its client MANDANT_NR, its running number BELEG_NR, its description BUCHUNGSTEXT, its year
 * and period JAHR and MONAT; the other DIBU index fields are kept in fields of their own names (BELEGNUMMER,
 * BELEGDATUM, BETRAG, WAEHRUNG, KONTO, KOST1, KOST2, STICHWORTE, TORDEREL_INFO, NOTIZ, BELEGART). A posted receipt
 * (MarkDocuments) gets the status "Gebucht".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.Saperion.UBI;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.PlugIn.Dibu.Documents.DmsClassic
{
    /// <summary>
    /// Keeps one archive connection and at most one receipt list per work item; receipts are found
    /// by UNIQUE_DOK_ID through Receipt, and every write to an existing receipt goes through
    /// Change, which holds the archive lock while it writes.
    /// </summary>
    [WorkItem("PeldeRel.PlugIn.Dibu.IDibuDocumentManagement")]
    public class DmsClassicDocumentManagement : WorkItem, IDibuDocumentManagement
    {
        private const string Table = "I_BELEG";
        /// <summary>
        /// Used both to write BELEGDATUM and BETRAG in ImportDocuments and to parse them in
        /// GetIndexData, so values filed here read back unchanged, e.g. the amount 1234.5 is stored
        /// as "1234,50" and parsed back to 1234.50.
        /// </summary>
        private static readonly CultureInfo German = CultureInfo.GetCultureInfo("de-DE");
        private Com.Saperion.UBI.Application archive;
        /// <summary>
        /// Null until ShowList runs, so SelectNext and SelectPrevious do nothing before a list has
        /// been shown.
        /// </summary>
        private ListView list;

        public event EventHandler<DibuSelectionChangedEventArgs> SelectionChanged;

        public event EventHandler DoubleClicked;

        private Com.Saperion.UBI.Application Archive
        {
            get
            {
                // Created and logged in on first use only; every archive call in this class goes
                // through this property, so none runs against a connection that has not logged in.
                if (archive == null)
                {
                    archive = new Com.Saperion.UBI.Application();
                    archive.Login(string.Empty, string.Empty, 0, 0);
                }
                return archive;
            }
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            // Reading the property forces the login when the work item starts instead of at the
            // first receipt lookup.
            _ = Archive;
        }

        protected override void OnTerminated()
        {
            // Logs out only if a connection was ever created.
            archive?.Logout();
            base.OnTerminated();
        }

        /// <summary>The client's receipts in a list in the workspace, newest number last.</summary>
        public void ShowList(IWorkspace workspace, int clientNumber)
        {
            // Each call builds a new list and replaces the field, so selection and the events
            // always refer to the list shown last.
            list = new ListView { View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill, Name = "DibuBelegListe" };
            foreach (var column in new[] { "Nr.", "Belegnummer", "Belegdatum", "Betrag", "Buchungstext", "Status" })
            {
                list.Columns.Add(column, 100);
            }
            // Non-numeric or empty BELEG_NR values sort as 0 and so come before every numbered
            // receipt.
            foreach (var data in Receipts("MANDANT_NR = " + clientNumber).OrderBy(d => int.TryParse(d.GetProperty("BELEG_NR"), out var n) ? n : 0))
            {
                // The cell values follow the column order above, and the Tag holds the receipt's
                // UNIQUE_DOK_ID, which the selection handler passes to GetIndexData.
                list.Items.Add(new ListViewItem(new[] { "BELEG_NR", "BELEGNUMMER", "BELEGDATUM", "BETRAG", "BUCHUNGSTEXT", "BELEG_STATUS" }.Select(data.GetProperty).ToArray()) { Tag = data.GetProperty("UNIQUE_DOK_ID") });
            }
            list.SelectedIndexChanged += (sender, args) =>
            {
                // SelectionChanged is raised only for a single selected row, not when the
                // selection is cleared.
                if (list.SelectedItems.Count == 1)
                {
                    SelectionChanged?.Invoke(this, new DibuSelectionChangedEventArgs(GetIndexData((string)list.SelectedItems[0].Tag)));
                }
            };
            list.DoubleClick += (sender, args) => DoubleClicked?.Invoke(this, EventArgs.Empty);
            workspace.Show(list);
        }

        public void SelectNext() => Select(+1);

        public void SelectPrevious() => Select(-1);

        private void Select(int step)
        {
            if (list == null || list.Items.Count == 0)
            {
                return;
            }
            // With nothing selected, a forward step picks the first row and a backward step the
            // last; otherwise the step moves from the current row.
            int index = list.SelectedIndices.Count == 0 ? (step > 0 ? 0 : list.Items.Count - 1) : list.SelectedIndices[0] + step;
            // There is no wrap-around: with 5 rows and row 4 selected, a step of +1 gives 5, which
            // is out of range, so the selection stays.
            if (index >= 0 && index < list.Items.Count)
            {
                // Because MultiSelect is off, selecting this row deselects the previous one and
                // raises SelectedIndexChanged.
                list.Items[index].Selected = true;
                list.Items[index].EnsureVisible();
            }
        }

        public DibuIndexData GetIndexData(string id)
        {
            var document = Receipt(id);
            if (document == null)
            {
                // Unknown ids, and those Receipt rejects, give null rather than an exception.
                return null;
            }
            // Empty archive fields become null, so an empty BETRAG or JAHR ends as a null property
            // rather than a parse failure.
            string Field(string name) => string.IsNullOrEmpty(document.GetProperty(name)) ? null : document.GetProperty(name);
            return new DibuIndexData
            {
                Id = id,
                Beschreibung = Field("BUCHUNGSTEXT"),
                Belegnummer = Field("BELEGNUMMER"),
                Belegdatum = DateTime.TryParse(Field("BELEGDATUM"), German, DateTimeStyles.None, out var date) ? date : (DateTime?)null,
                Betrag = decimal.TryParse(Field("BETRAG"), NumberStyles.Number, German, out var amount) ? amount : (decimal?)null,
                Waehrung = Field("WAEHRUNG"),
                GeschaeftspartnerKonto = int.TryParse(Field("KONTO"), out var account) ? account : (int?)null,
                Kost1 = Field("KOST1"),
                Kost2 = Field("KOST2"),
                Stichworte = Field("STICHWORTE"),
                TorderelInfo = Field("TORDEREL_INFO"),
                Notiz = Field("NOTIZ"),
                Jahr = short.TryParse(Field("JAHR"), out var year) ? year : (short?)null,
                Periode = short.TryParse(Field("MONAT"), out var period) ? period : (short?)null,
                BelegArt = Field("BELEGART"),
            };
        }

        /// <summary>The receipt's index fields in a dialog; OK writes the changed ones back to the archive.</summary>
        public DibuDialogResult ShowIndexDialog(string id)
        {
            // ShowIndexDialog reports None when the receipt cannot be found, separate from Cancel
            // when the user dismisses the dialog.
            var document = Receipt(id);
            if (document == null)
            {
                return DibuDialogResult.None;
            }
            var fields = new[] { "BELEGNUMMER", "BELEGDATUM", "BETRAG", "WAEHRUNG", "BUCHUNGSTEXT", "NOTIZ" };
            // The height grows by 28 pixels per field: 6 fields give 80 + 168 = 248.
            using (var dialog = new Form { Text = "Indexdaten Beleg " + document.GetProperty("BELEG_NR"), Width = 420, Height = 80 + fields.Length * 28, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var boxes = fields.Select((f, i) =>
                {
                    dialog.Controls.Add(new Label { Text = f, Left = 8, Top = 10 + i * 28, Width = 120 });
                    var box = new TextBox { Name = f, Text = document.GetProperty(f), Left = 130, Top = 8 + i * 28, Width = 260 };
                    dialog.Controls.Add(box);
                    return box;
                }).ToList();
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 230, Top = 12 + fields.Length * 28 };
                var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 315, Top = 12 + fields.Length * 28 };
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return DibuDialogResult.Cancel;
                }
                // Only boxes whose text differs from the archive value are written; if nothing
                // changed, Change returns without locking the receipt.
                Change(document, boxes.Where(b => b.Text != document.GetProperty(b.Name)).ToDictionary(b => b.Name, b => b.Text));
                return DibuDialogResult.Ok;
            }
        }

        /// <summary>The classic DMS's receipts have no settings of their own beyond the client (GetImportSettingsData).</summary>
        public DibuDialogResult ShowSettingsDialog(DibuSettingsType type) => DibuDialogResult.None;

        /// <summary>
        /// ImportDocuments reads the client back from the mandant attribute of this element.
        /// </summary>
        public string GetImportSettingsData(int clientNumber) => "<settings mandant=\"" + clientNumber + "\" />";

        public bool? ExistsDocument(string id) => Receipt(id) != null;

        /// <summary>Files each entry as a new receipt of the client the settings name, with its files and index data.</summary>
        public void ImportDocuments(string settings, IEnumerable<DibuImportData> importData)
        {
            // The client number is kept as the attribute's text; a missing attribute makes it
            // null.
            string client = (string)System.Xml.Linq.XElement.Parse(settings).Attribute("mandant");
            // The next running number is taken from the highest BELEG_NR of the whole table,
            // across all clients, once per call; if it is 41, two entries get 42 and 43, and an
            // empty table starts at 1.
            int number = Receipts(string.Empty).Select(d => int.TryParse(d.GetProperty("BELEG_NR"), out var n) ? n : 0).DefaultIfEmpty(0).Max();
            foreach (var entry in importData)
            {
                // An entry without an id gets a new GUID as its UNIQUE_DOK_ID, which later lookups
                // by id use.
                var data = entry.IndexData;
                var document = Archive.CreateDoc();
                document.CreateNew(Table);
                var values = new Dictionary<string, string>
                {
                    ["UNIQUE_DOK_ID"] = string.IsNullOrEmpty(data.Id) ? Guid.NewGuid().ToString() : data.Id,
                    ["BELEG_NR"] = (++number).ToString(CultureInfo.InvariantCulture),
                    ["MANDANT_NR"] = client,
                    ["BELEG_STATUS"] = string.Empty,
                    ["ERSTELL_DATUM"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    ["BUCHUNGSTEXT"] = data.Beschreibung,
                    ["BELEGNUMMER"] = data.Belegnummer,
                    ["BELEGDATUM"] = data.Belegdatum?.ToString("dd.MM.yyyy", German),
                    ["BETRAG"] = data.Betrag?.ToString("0.00", German),
                    ["WAEHRUNG"] = data.Waehrung,
                    ["KONTO"] = data.GeschaeftspartnerKonto?.ToString(CultureInfo.InvariantCulture),
                    ["KOST1"] = data.Kost1,
                    ["KOST2"] = data.Kost2,
                    ["STICHWORTE"] = data.Stichworte,
                    ["TORDEREL_INFO"] = data.TorderelInfo,
                    ["NOTIZ"] = data.Notiz,
                    ["JAHR"] = data.Jahr?.ToString(CultureInfo.InvariantCulture),
                    ["MONAT"] = data.Periode?.ToString(CultureInfo.InvariantCulture),
                    ["BELEGART"] = data.BelegArt,
                };
                foreach (var value in values)
                {
                    // The empty BELEG_STATUS set above marks the receipt as not yet posted until
                    // MarkDocuments sets "Gebucht".
                    document.AddProperty(value.Key, false, value.Value);
                }
                foreach (var file in entry.Files)
                {
                    document.AddFile(file.Path);
                }
                // Each entry is stored on its own after its fields and files are added.
                document.Store();
            }
        }

        /// <summary>The receipt's files, written from the archive into a folder of its own under the temp folder.</summary>
        public IEnumerable<string> ProvideFiles(string id)
        {
            var document = Receipt(id);
            if (document == null)
            {
                return Enumerable.Empty<string>();
            }
            // One folder per receipt id under the temp folder keeps the files of different
            // receipts apart.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Dibu", id)).FullName;
            // ToList writes every file during this call rather than when the caller enumerates the
            // result.
            return Enumerable.Range(1, document.GetNumElems()).Select(i =>
            {
                // The element index prefix (1_, 2_, ...) keeps parts with the same file name from
                // overwriting each other.
                string file = Path.Combine(folder, i + "_" + document.SubDocument(i).GetFileName());
                document.SaveAs(i, file, false, false, true);
                return file;
            }).ToList();
        }

        /// <summary>Posted receipts get the status "Gebucht".</summary>
        public void MarkDocuments(IEnumerable<string> ids)
        {
            foreach (var id in ids)
            {
                var document = Receipt(id);
                // Ids that cannot be found are skipped silently; a receipt locked by another user
                // throws from Change and leaves the remaining ids unmarked.
                if (document != null)
                {
                    Change(document, new Dictionary<string, string> { ["BELEG_STATUS"] = "Gebucht" });
                }
            }
        }

        private void Change(Document document, IDictionary<string, string> values)
        {
            if (values.Count == 0)
            {
                return;
            }
            // A non-empty result names whoever holds the lock; in that case nothing is written and
            // the exception carries that holder's name.
            string holder = document.TryLock();
            if (!string.IsNullOrEmpty(holder))
            {
                throw new DibuException("Der Beleg " + document.GetProperty("BELEG_NR") + " ist von " + holder + " gesperrt");
            }
            try
            {
                foreach (var value in values)
                {
                    document.SetProperty(value.Key, value.Value);
                }
                document.SaveChanges(true);
            }
            finally
            {
                // Runs even when SetProperty or SaveChanges throws, so a failed write does not
                // leave the receipt locked.
                document.Unlock();
            }
        }

        private Document Receipt(string id)
        {
            // Empty ids and ids containing an apostrophe are treated as not found, since the id is
            // placed inside a quoted SQL literal below.
            if (string.IsNullOrEmpty(id) || id.Contains("'"))
            {
                return null;
            }
            using (var cursor = Archive.SelectSQL(Table, "UNIQUE_DOK_ID = '" + id + "'"))
            {
                // Returns only the cursor's current document, i.e. the first match.
                return cursor.GetDocument();
            }
        }

        private IEnumerable<Document> Receipts(string condition)
        {
            using (var cursor = Archive.SelectSQL(Table, condition))
            {
                var documents = new List<Document>();
                // Reads GetCount rows, advancing the cursor after each one, and copies them into a
                // list because the cursor is disposed when the method returns; an empty condition
                // selects the whole table.
                for (int i = 0; i < cursor.GetCount(); i++, cursor.Next())
                {
                    documents.Add(cursor.GetDocument());
                }
                return documents;
            }
        }
    }
}
