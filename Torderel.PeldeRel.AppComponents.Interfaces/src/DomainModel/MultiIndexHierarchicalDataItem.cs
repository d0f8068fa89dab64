/*
 * Models one node in a tree of selectable values, with an id, a name, an access list, children and
 * a parent link. A shared Empty node marks the no-selection entry. IsEmptyDataItem recognizes any
 * node carrying both marker strings, not only the shared instance.
 */
using System;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Representation of a hierarchical data item within MD3 hierarchical multi-index-fields
    /// </summary>
    public sealed class MultiIndexHierarchicalDataItem : INotifyPropertyChanged
    {
        public const string EmptyIdToken = "$EMPTY$";
        public const string EmptyNameToken = "<leer>";

        private static MultiIndexHierarchicalDataItem _emptyDataItem;

        private BindingList<MultiIndexHierarchicalDataItem> _children;

        /// <summary>
        /// Empty is one shared mutable instance built on first use; changing its Id or Name makes
        /// IsEmptyDataItem reject it.
        /// </summary>
        public static MultiIndexHierarchicalDataItem Empty => _emptyDataItem ?? (_emptyDataItem = new MultiIndexHierarchicalDataItem
        {
            Id = EmptyIdToken,
            Name = EmptyNameToken
        });

        public static bool IsEmptyDataItem(MultiIndexHierarchicalDataItem hierarchicalDataItem)
        {
            if (hierarchicalDataItem == null) {
                throw new ArgumentNullException("hierarchicalDataItem", "NO hierarchicalDataItem given!");
            }

            // Both strings must match ordinally, so a node with the empty id but another name does
            // not count as empty.
            return (string.Equals(hierarchicalDataItem.Id, EmptyIdToken, StringComparison.Ordinal) && 
                    string.Equals(hierarchicalDataItem.Name, EmptyNameToken, StringComparison.Ordinal));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [DisplayName("Id")]
        public string Id { get; set; }

        [DisplayName("Name")]
        public string Name { get; set; }

        [DisplayName("Zugriffsliste")]
        public string Acl { get; set; }

        /// <summary>
        /// Adding a node to Children does not set that node's Parent; callers link Parent
        /// themselves.
        /// </summary>
        [DisplayName("Elemente")]
        public BindingList<MultiIndexHierarchicalDataItem> Children => _children
                                                                    ?? (_children = new BindingList<MultiIndexHierarchicalDataItem>());

        [Browsable(false)]
        public string ElementType { get; set; }

        [Browsable(false)]
        public MultiIndexHierarchicalDataItem Parent { get; set; }
    }
}
