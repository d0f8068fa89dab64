// Stand-in for the vendor framework's hierarchical collection item: a datum, its presentation, its parent and the items
// below it; Clone copies the item with its datum and a copy of its presentation's text and visibility.
namespace Torderel.Framework.Collections
{
    public class HierarchicalCollectionItem
    {
        public HierarchicalCollectionItem()
        {
        }

        public HierarchicalCollectionItem(HierarchicalCollectionItem parent)
        {
            this.Parent = parent;
        }

        public HierarchicalCollectionItem Parent { get; }

        public object Data { get; set; }

        public Torderel.Framework.PresentationModel.IPresentation Presentation { get; set; }

        public HierarchicalCollection Children { get; } = new HierarchicalCollection();

        public object Clone()
        {
            var clone = new HierarchicalCollectionItem(this.Parent) { Data = this.Data };
            if (this.Presentation != null)
            {
                var presentation = (Torderel.Framework.PresentationModel.IPresentation)System.Activator.CreateInstance(this.Presentation.GetType());
                presentation.Text = this.Presentation.Text;
                presentation.Visible = this.Presentation.Visible;
                clone.Presentation = presentation;
            }

            foreach (var child in this.Children)
            {
                clone.Children.Add(child);
            }

            return clone;
        }
    }
}
