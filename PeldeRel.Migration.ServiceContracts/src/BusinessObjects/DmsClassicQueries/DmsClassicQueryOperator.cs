/*
 * Query part that carries only an Operator string.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries
{
    public class DmsClassicQueryOperator : DmsClassicQueryPart
    {
        public string Operator { get; set; }
    }
}
