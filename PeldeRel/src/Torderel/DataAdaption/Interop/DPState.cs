/*
 * Lists the data-path states reported to the console over COM. ConfigComponent returns only
 * state_ok, state_obsolete and state_unknown_error.
 */
using System.Runtime.InteropServices;

namespace Torderel.DataAdaption.Interop
{
  //
  // Summary:
  //     Defines constants that are used to determine the status of a data path.
  [Guid("B94339E4-D17D-441B-8ECE-5C3F7F779C6B")]
  public enum DPState
  {
    state_unknown_error = 0,
    state_unknown = 1,
    state_obsolete = 2,
    state_incomplete = 3,
    state_ok = 4,
    state_incomplete_error = 5,
    state_incomplete_cancel = 6,
    state_incomplete_error_notconsistent = 7,
    state_incomplete_cancel_notconsistent = 8,
    state_obsolete_nottransformable = 9,
  }
}
