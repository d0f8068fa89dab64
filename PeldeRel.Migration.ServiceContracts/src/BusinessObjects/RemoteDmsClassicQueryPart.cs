/*
 * Common base for query parts; the protected constructor means that only subclasses can be
 * instantiated.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicQueryPart
    {
        protected RemoteDmsClassicQueryPart()
        {
        }
    }
}
