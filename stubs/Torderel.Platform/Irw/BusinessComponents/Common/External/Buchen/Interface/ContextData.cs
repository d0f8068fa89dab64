// Stand-in for the accounting program's posting interface (IRW External.Buchen): the context a posting session hands to the DMS.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    public class ContextData
    {
        /// <summary>The client's order number (Ordnungsbegriff) in the accounting program.</summary>
        public int ZmsdNumber { get; set; }
    }
}
