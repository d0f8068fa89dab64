/*
 * Builds the data a multi-index field editor starts from. FromField makes a new instance, stores
 * the given field through SetMultiIndexField, and attaches a fresh, empty DataSet named by
 * ListOfValuesDataSetName through SetInitialDataSet. The two setters only assign the inherited
 * Field and ListOfValues members.
 */
using System.Data;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

public sealed class MultiIndexFieldInitialEditingInfo : MultiIndexFieldEditingInfo
{

        private const string ListOfValuesDataSetName = "ListOfValues";

        public static MultiIndexFieldInitialEditingInfo FromField(MultiIndexField field)
        {
            MultiIndexFieldInitialEditingInfo initInfo = new MultiIndexFieldInitialEditingInfo();
            initInfo.SetMultiIndexField(field);
            initInfo.SetInitialDataSet(CreateListOfValuesDataSet());
            return initInfo;
        }

        private static DataSet CreateListOfValuesDataSet()
        {
            return new DataSet(ListOfValuesDataSetName);
        }

        public void SetMultiIndexField(MultiIndexField field)
        {
            Field = field;
        }

        public void SetInitialDataSet(DataSet listOfValues)
        {
            ListOfValues = listOfValues;
        }
}
