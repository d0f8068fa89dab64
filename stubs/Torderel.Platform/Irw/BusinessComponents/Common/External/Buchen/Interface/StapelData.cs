// Stand-in for the accounting program's posting interface (IRW External.Buchen): the posting batch the accounting program works on; the DMS only keeps it.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    public class StapelData
    {
        public string Bezeichnung { get; set; }
    }
}
