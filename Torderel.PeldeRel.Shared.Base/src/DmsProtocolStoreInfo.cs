/*
 * Carries the directory and file name of an open log file, filled in by the text-file listener.
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base
{
  #region class DmsProtocolStoreInfo

  internal sealed class DmsProtocolStoreInfo: IDmsProtocolStoreInfo
  {

    #region Public properties

    public string Location { get; internal set; }

    public string Name { get; internal set; }

    #endregion

  }

  #endregion class DmsProtocolStoreInfo

}
