/*
 * The filing-structure screen of AblagestrukturWorkItem: a grid of every area, folder and register
 * of the area collection in the work item's state (reloaded whenever the work item puts a new one
 * there); the row chosen goes to the state as the selected row the work item's actions read.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Controls;
    using Torderel.Framework.WorkItemModel;

    public class AblagestrukturView : UserControl
    {
        private const string DataKey = "PeldeRel.Configuration.Ablagestruktur.Data";
        private const string SelectedRowKey = "PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow";

        private readonly WorkItem workItem;
        private readonly ExtendedGrid grid = new ExtendedGrid { Dock = DockStyle.Fill, Name = "grid" };

        public AblagestrukturView([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
            this.Name = "AblagestrukturView";
            this.Controls.Add(this.grid);
            this.grid.SelectionChanged += (sender, e) => this.workItem.State[SelectedRowKey] = e.Selection.Rows.FirstOrDefault();
            this.workItem.State.StateChanged += (sender, e) =>
            {
                if (e.Key == DataKey)
                {
                    this.Fill();
                }
            };
        }

        /// <summary>The entries shown: each area followed by its folders, each folder by its registers.</summary>
        public IList<object> Entries { get; private set; } = new List<object>();

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.Fill();
        }

        private void Fill()
        {
            var bereiche = (this.workItem.State[DataKey] as IEnumerable<IArpBereich>) ?? Enumerable.Empty<IArpBereich>();
            this.Entries = bereiche.SelectMany(b => new object[] { b }.Concat((b.Ordner ?? new List<IArpOrdner>()).SelectMany(o => new object[] { o }.Concat(o.Register ?? new List<IArpRegister>())))).ToList();
            this.grid.DataSource = new EntryList(this.Entries);
        }

        /// <summary>The grid's list: rows bound to the entries themselves, one column with each entry's name.</summary>
        private sealed class EntryList : List<object>, System.ComponentModel.ITypedList
        {
            public EntryList(IEnumerable<object> entries)
                : base(entries)
            {
            }

            public System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors)
                => new System.ComponentModel.PropertyDescriptorCollection(new System.ComponentModel.PropertyDescriptor[] { new NameProperty() });

            public string GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors) => "Ablagestruktur";
        }

        private sealed class NameProperty : System.ComponentModel.PropertyDescriptor
        {
            public NameProperty()
                : base("Name", null)
            {
            }

            public override System.Type ComponentType => typeof(object);

            public override bool IsReadOnly => true;

            public override System.Type PropertyType => typeof(string);

            public override object GetValue(object component)
                => component is IArpBereich bereich ? bereich.NameDms
                 : component is IArpOrdner ordner ? "  " + ordner.Name
                 : component is IArpRegister register ? "    " + register.Name : null;

            public override bool CanResetValue(object component) => false;

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
            }

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
