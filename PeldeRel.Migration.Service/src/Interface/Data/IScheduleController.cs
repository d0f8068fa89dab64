/*
 * Reads and writes the schedule as a single RemoteSchedule object.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IScheduleController
    {
        RemoteSchedule GetSchedule();

        void SaveSchedule(RemoteSchedule schedule);
    }
}
