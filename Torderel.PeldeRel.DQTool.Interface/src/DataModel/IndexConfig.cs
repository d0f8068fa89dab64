/*
 * The mapping of a plug-in's index-table class: its table (from the LINQ to SQL meta type) and the properties marked
 * [DqToolPropertyItem] with their columns, which the document-result factory turns into grid fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Reflection;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Interface.DataModel
{
    public abstract class IndexConfig
    {
        protected IndexConfig(MetaType metaType)
        {
            MetaType = metaType;
        }

        public MetaType MetaType { get; }

        public Type Type { get; set; }

        public string TableName => MetaType?.Table?.TableName ?? ((TableAttribute)Attribute.GetCustomAttribute(Type, typeof(TableAttribute)))?.Name;

        public IDictionary<PropertyInfo, KeyValuePair<string, DqToolPropertyItemAttribute>> DocumentProperties { get; } =
            new Dictionary<PropertyInfo, KeyValuePair<string, DqToolPropertyItemAttribute>>();

        protected void InitializeDocumentProperties()
        {
            DocumentProperties.Clear();
            foreach (PropertyInfo property in Type.GetProperties())
            {
                var item = (DqToolPropertyItemAttribute)Attribute.GetCustomAttribute(property, typeof(DqToolPropertyItemAttribute));
                var column = (ColumnAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnAttribute));
                if (item != null)
                {
                    DocumentProperties[property] = new KeyValuePair<string, DqToolPropertyItemAttribute>(column?.Name ?? property.Name, item);
                }
            }
        }
    }
}
