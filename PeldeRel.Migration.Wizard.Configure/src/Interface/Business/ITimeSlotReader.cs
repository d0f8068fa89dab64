using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Configure.Interface.Business
{
  /// <summary>
  /// Defines the interface for time slot reading
  /// </summary>
  public interface ITimeSlotReader
  {
    /// <summary>
    /// Checks if the file is a valid xml file
    /// </summary>
    bool IsFileValid(string filePath);

    /// <summary>
    /// Reads time slots from file
    /// </summary>
    IList<RemoteScheduleTimeSlot> ReadTimeSlots(string filePath);

  }
}
