/*
 * The client's channel to the converter service: the contract plus the channel's own life cycle
 * (Close, Abort), which ServiceClientExecutor uses.
 */
using System.ServiceModel;

namespace Torderel.DocumentViewer.IConverterService
{
    public interface IImageConverterChannel : IImageConverter, IClientChannel
    {
    }
}
