/*
 * Carries what is needed to edit one index field: its definition, a flat list or a hierarchy of
 * values with flags saying which is set, grouping data, the display member and default values.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.Framework.Collections;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public class MultiIndexFieldEditingInfo
    {
        private IDictionary<int, string[]> _groupingInfos;

        /// <summary>
        /// Protected constructor, so only subclasses create instances and set Field and
        /// ListOfValues.
        /// </summary>
        protected MultiIndexFieldEditingInfo()
        {
        }

        public MultiIndexField Field { get; protected set; }

        public DataSet ListOfValues { get; protected set; }

        public bool ListSet { get; set; }

        public HierarchicalCollection HierarchyOfValues { get; set; }

        /// <summary>
        /// Created empty on first read and kept, so callers can add entries directly.
        /// </summary>
        public IDictionary<int, string[]> GroupingInfos => _groupingInfos ?? (_groupingInfos = new Dictionary<int, string[]>());

        public bool HierarchySet { get; set; }

        public string DisplayMember { get; set; }

        public string DefaultValue { get; set; }

        public object DefaultSelectedValue { get; set; }

        public bool NotEditable { get; set; }
    }
}
