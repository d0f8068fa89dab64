/*
 * Base for DmsClassicQuery parts; the protected constructor allows only subclasses to be created.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries
{
    public class DmsClassicQueryPart
    {
        protected DmsClassicQueryPart()
        {
        }
    }
}
