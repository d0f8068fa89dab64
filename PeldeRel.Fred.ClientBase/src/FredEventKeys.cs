/*
 * Event key raised when the active document gets new fulltext.
 */
namespace PeldeRel.Fred.ClientBase
{
    public static class FredEventKeys
    {
        public const string NewFulltextForActiveDocument = "PeldeRel.Fred.ClientBase.FredEventKeys.NewFulltextForActiveDocument";
    }
}
