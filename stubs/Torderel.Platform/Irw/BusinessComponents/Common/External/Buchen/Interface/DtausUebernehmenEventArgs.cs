// Stand-in for the accounting program's posting interface (IRW External.Buchen): the arguments of a DTAUS take-over request.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    using System;

    public class DtausUebernehmenEventArgs : EventArgs
    {
    }
}
