/*
 * Query part holding a field, a condition and a value, all as strings, as one term of a
 * RemoteDmsClassicQuery.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicQueryCondition : RemoteDmsClassicQueryPart
    {
        public string Field { get; set; }

        public string Condition { get; set; }

        public string Value { get; set; }
    }
}
