// Stand-in for the Sdd client's response: its XML document.
using System;
using System.Xml;

namespace Torderel.Sdd.Data.ClientInterfaces
{
    public interface IResponse : IDisposable
    {
        XmlReader CreateReader();
    }
}
