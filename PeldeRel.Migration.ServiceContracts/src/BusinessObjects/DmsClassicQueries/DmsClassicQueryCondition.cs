/*
 * Query part with field, condition and value strings, the counterpart of
 * RemoteDmsClassicQueryCondition.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries
{
    public class DmsClassicQueryCondition : DmsClassicQueryPart
    {
        public string Field { get; set; }

        public string Condition { get; set; }

        public string Value { get; set; }
    }
}
