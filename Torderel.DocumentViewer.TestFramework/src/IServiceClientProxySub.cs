/*
 * Declares a WCF communication object that exposes a single integer-returning test call.
 */
using System.ServiceModel;

namespace Torderel.DocumentViewer.TestFramework
{
    public interface IServiceClientProxySub : ICommunicationObject
    {
        int TestCall();
    }
}
