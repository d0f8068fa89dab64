/*
 * Takes over the start parameters the app launcher gave the document tray (the target productivity and the parameters,
 * AppId among them); whether it was started for scanning. Written from its callers in 047.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System.Collections.Generic;
    using Torderel.Framework.ServiceBus.Contracts;

    public interface IDocTrayStartParametersManager
    {
        void Init(TargetProductivity targetProductivity, Dictionary<string, string> parameters);

        bool ScanStart { get; }
    }
}
