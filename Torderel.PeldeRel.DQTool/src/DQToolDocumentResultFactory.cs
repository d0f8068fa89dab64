/*
 * The DQ host example's factory of issue documents: the keys of an index row (XXSYSID, XHDOC, UID, DOKU_NR), its table,
 * the values of the properties its class marks [DqToolPropertyItem] (CustomValues) and a grid field for each that is no
 * system column, under the property's column name.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolDocumentResultFactory : IDQToolDocumentResultFactory
    {
        public DQToolDocumentResult GetDefaultDocumentResult(IndexConfig config, object document, int plugInId)
        {
            var result = new DQToolDocumentResult { PlugInId = plugInId, DDCName = config.TableName };
            if (document is IIndexTable row)
            {
                result.XXSysId = row.Xxsysid;
                result.XHDoc = row.Xhdoc;
                result.UniqueDocId = row.Uid;
                result.DocumentNumber = row.ItemNumber;
            }

            foreach (KeyValuePair<System.Reflection.PropertyInfo, KeyValuePair<string, DqToolPropertyItemAttribute>> field in config.DocumentProperties)
            {
                string value = field.Key.GetValue(document)?.ToString();
                DqToolPropertyItemAttribute item = field.Value.Value;
                result.CustomValues[field.Value.Key] = value;
                if (item.IsSystemColumn)
                {
                    continue;
                }

                result.Validation.IncorrectData[field.Value.Key] = DQToolPropertyItem.CreatePropertyItem(item.DisplayName ?? field.Key.Name, value,
                    item.IsModifialbeByUser, DQToolPreallocationMode.None, item.IsMandantoryField, item.DisplayOrder, item.ShowInModifiedView,
                    item.IsUsedForGroupKey);
            }

            return result;
        }
    }
}
