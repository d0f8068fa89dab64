/*
 * The COM interface IComDdmaMasterDataTransferService of ComDdmaMasterDataTransferService, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    [ComVisible(true)]
    public interface IComDdmaMasterDataTransferService
    {
        bool GetClient(string clientNumber);

        bool GetOrder(string yearNumber);

        bool GetCaseFile(string registerNumber);
    }
}
