/*
 * Says where a data path lives relative to the workstation. ConfigComponent receives it but does
 * not use it.
 */
using System.Runtime.InteropServices;

namespace Torderel.DataAdaption.Interop
{
  //
  // Summary:
  //     Defines constants that are used to determine the location of a data path.
  [Guid("48AB5086-6FEC-469B-B5B0-01BB2EE1DA62")]
  public enum DPLocation
  {
    location_localWS = 0,
    location_otherWS = 1,
    location_Server = 2,
  }
}
