/*
 * Query part that holds only an Operator string.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicQueryOperator : RemoteDmsClassicQueryPart
    {
        public string Operator { get; set; }
    }
}
