/*
 * Computes the weekly migration windows: it loads the stored schedule and its activation flags,
 * finds the slot that is open now or comes next, and turns slots into wait times and an estimated
 * finish. All slot math uses weekday plus time of day, so every wait lies within one week of the
 * reference time. GetNextTimeSlot, IsTimeInTimeSlot and GetNextDateTimeByTimeSlot are the core
 * that the wait and estimate methods build on. The schedule controller and the settings manager
 * are fetched from the work item on first use and then kept.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeRel.Migration.Service.Business
{
  [ServiceAttribute(typeof(IScheduleManager))]
  public class ScheduleManager : IScheduleManager
  {
    #region Private members, backing fields

    private readonly WorkItem _workItem;
    private IScheduleController _scheduleController;
    private IMigrationSettingsManager _settingsManager;

    #endregion

    #region Private properties

    private IScheduleController ScheduleController
    {
      get { return _scheduleController ?? (_scheduleController = _workItem.Services.Get<IScheduleController>(true)); }
    }

    private IMigrationSettingsManager SettingsManager
    {
      get { return _settingsManager ?? (_settingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
    }

    #endregion

    #region Constructor

    [InjectionConstructor]
    public ScheduleManager(
      [ServiceDependency] WorkItem workItem
      )
    {
      _workItem = workItem;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Set by the caller; GetSchedule only copies it into each schedule it returns.
    /// </summary>
    public bool IsRunning { get; set; }

    #endregion

    #region Public member methods

    public RemoteSchedule GetSchedule()
    {
      var schedule = ScheduleController.GetSchedule();
      // A missing or non-boolean setting reads as false, and forcing makes the schedule active
      // whatever IsTimeConfigurationActive says.
      schedule.ForceActive = SettingsManager.GetSettingAsBool("ForceUseTimeConfiguration");
      schedule.IsActive = schedule.ForceActive || SettingsManager.GetSettingAsBool("IsTimeConfigurationActive");
      schedule.IsRunning = IsRunning;

      return schedule;
    }

    public void SaveSchedule(RemoteSchedule schedule)
    {
      ScheduleController.SaveSchedule(schedule);
    }

    public RemoteScheduleTimeSlot GetNextTimeSlot(DateTime startTime, RemoteSchedule schedule)
    {
      // A null schedule or one with no slots gives null; the private overload takes the same
      // arguments in reverse order.
      if (schedule == null || schedule.TimeSlots.Any() == false)
      {
        return null;
      }

      return GetNextTimeSlot(schedule, startTime);
    }

    public TimeSpan GetTimeToWaitForStart(DateTime startTime, RemoteScheduleTimeSlot timeSlot)
    {
      if (timeSlot == null)
      {
        return TimeSpan.Zero;
      }

      return GetTimeToWaitForStart(timeSlot, startTime);
    }

    public TimeSpan GetTimeToWaitForEnd(DateTime startTime, RemoteScheduleTimeSlot timeSlot)
    {
      // A null slot gives zero, as in GetTimeToWaitForStart; otherwise the private overload may
      // return a negative one-second span.
      if (timeSlot == null)
      {
        return TimeSpan.Zero;
      }

      return GetTimeToWaitForEnd(timeSlot, startTime);
    }

    public DateTime GetEstimatedEndTime(DateTime startTime, TimeSpan timeForMigrationWithoutBreaks, RemoteSchedule schedule)
    {
      Guard.ArgumentNotNull(schedule, "schedule");

      // With no slots, or one slot whose start equals its end, migration never pauses. This case
      // must be caught here because GetLengthOfTimeSlot returns zero for such a slot, and the loop
      // below would then never add up any time.
      if (schedule.TimeSlots.Any() == false || IsOneTimeSlotForCompleteWeek(schedule))
      {
        return startTime.Add(timeForMigrationWithoutBreaks);
      }

      var currentTimePointer = startTime;
      var sumMigrationTimeWithoutWaitingInterval = TimeSpan.Zero;
      var isFirstTimeSlot = true;

      // Each pass adds one slot's usable time and moves the pointer to that slot's effective end.
      // Example: one slot from Mon 20:00 to Tue 06:00 (effective end equal to end), start Mon
      // 18:00, 15 hours needed. Pass one waits 2 hours and adds 10, reaching Tue 06:00. Pass two
      // waits 6 days 14 hours and adds 10, reaching the next Tue 06:00 with 20 hours summed.
      while (sumMigrationTimeWithoutWaitingInterval < timeForMigrationWithoutBreaks)
      {
        var timeSlot = GetNextTimeSlot(schedule, currentTimePointer);

        TimeSpan remainingMigrationTimeOfThisSlot;
        // Only the first slot can be partly used up: if the start falls inside it, only the time
        // from start to its effective end counts.
        if (isFirstTimeSlot && IsTimeInTimeSlot(startTime, timeSlot))
        {
          remainingMigrationTimeOfThisSlot = GetNextDateTimeByTimeSlot(startTime, timeSlot.EffectiveEndDay, timeSlot.EffectiveEndTime) - currentTimePointer;
        }
        else
        {
          remainingMigrationTimeOfThisSlot = GetLengthOfTimeSlot(timeSlot);
        }
        isFirstTimeSlot = false;

        sumMigrationTimeWithoutWaitingInterval += remainingMigrationTimeOfThisSlot;
        var timeToWaitForStart = GetTimeToWaitForStart(timeSlot, currentTimePointer);
        currentTimePointer += timeToWaitForStart + remainingMigrationTimeOfThisSlot;
      }

      // The sum overshoots by part of the last slot, so this negative span pulls the pointer back
      // into it; in the example, 15 minus 20 hours moves Tue 06:00 to Tue 01:00.
      var additionalTimeToStopInAllOtherSlots = timeForMigrationWithoutBreaks - sumMigrationTimeWithoutWaitingInterval;
      currentTimePointer += additionalTimeToStopInAllOtherSlots;

      return currentTimePointer;
    }

    #endregion

    #region Private member methods

    private static bool IsOneTimeSlotForCompleteWeek(RemoteSchedule schedule)
    {
      // A slot whose start and end have the same day and time is read as covering the whole week.
      return schedule.TimeSlots.Count == 1 && schedule.TimeSlots[0].StartDay == schedule.TimeSlots[0].EndDay && schedule.TimeSlots[0].StartTime == schedule.TimeSlots[0].EndTime;
    }

    /// <summary>
    /// Sucht die nächstes Timeslot anhand des Wochentags (des aktuellen Datums). Geht den Wochentag hoch, and schaut ob es eine Tageszeit gibt
    /// die nach der aktuellen Zeit starten. Exisitiert für den aktuellen Tag kein solcher Timeslot, muss er den nächsten Tag aus suchen, beginnend
    /// mit der kleinsten Tageszeit.
    /// </summary>
    private static RemoteScheduleTimeSlot GetNextTimeSlotOfDay(RemoteSchedule schedule, DateTime currentTime)
    {
      var timeSlotsOfCurrentDate = GetTimeSlotsOfDay(schedule, currentTime.DayOfWeek);

      // first lookup
      foreach (var timeSlot in timeSlotsOfCurrentDate.OrderBy(x => x.StartTime).ToList())
      {
        // First lookup: the earliest-starting slot of this weekday that also ends on this weekday,
        // later than the current time.
        if (timeSlot.EffectiveEndDay == currentTime.DayOfWeek && timeSlot.EffectiveEndTime > currentTime.TimeOfDay)
        {
          return timeSlot;
        }
      }

      // second lookup
      foreach (var timeSlot in timeSlotsOfCurrentDate.OrderByDescending(x => x.StartTime))
      {
        // Second lookup: a slot that ends on another weekday runs past midnight, so it still lies
        // ahead; the latest-starting one is taken. Null makes the caller try the next day.
        var dayDifference = GetDayDifference(currentTime.DayOfWeek, timeSlot.EffectiveEndDay);
        if (dayDifference > 0)
        {
          return timeSlot;
        }
      }

      return null;
    }

    private static IList<RemoteScheduleTimeSlot> GetTimeSlotsOfDay(RemoteSchedule schedule, DayOfWeek day)
    {
      return schedule.TimeSlots.Where(x => x.StartDay == day).ToList();
    }

    private static int GetDayDifference(DayOfWeek startDay, DayOfWeek endDay)
    {
      // The result lies between 0 and 6; for Saturday to Monday, -5 becomes 2.
      var difference = (endDay - startDay) % 7; // C# version of mod
      if (difference < 0)
      {
        difference += 7;
      }

      return difference;
    }

    private static TimeSpan GetLengthOfTimeSlot(RemoteScheduleTimeSlot timeSlot)
    {
      if (timeSlot == null)
      {
        return TimeSpan.Zero;
      }

      // Runs from start to effective end, so between zero and just under seven days; equal start
      // and end give zero.
      return GetTimeToWait(timeSlot.StartDay, timeSlot.StartTime, timeSlot.EffectiveEndDay, timeSlot.EffectiveEndTime);
    }

    private static RemoteScheduleTimeSlot GetNextTimeSlot(RemoteSchedule schedule, DateTime currentTime)
    {
      if (schedule.TimeSlots.Any() == false)
      {
        return null;
      }

      // A single slot is returned whatever the time; callers then wait for its start if it is not
      // open.
      if (schedule.TimeSlots.Count == 1)
      {
        return schedule.TimeSlots[0];
      }

      foreach (var timeSlot in schedule.TimeSlots)
      {
        if (IsTimeInTimeSlot(currentTime, timeSlot))
        {
          return timeSlot;
        }
      }

      RemoteScheduleTimeSlot nextTimeSlot;
      do
      {
        nextTimeSlot = GetNextTimeSlotOfDay(schedule, currentTime);
        // From the second day on, the time is reset to midnight, so every slot of that weekday
        // that ends after 00:00 qualifies.
        currentTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day);
        currentTime = currentTime.AddDays(1);
      }
      while (nextTimeSlot == null);

      return nextTimeSlot;
    }

    private static TimeSpan GetTimeToWaitForEnd(RemoteScheduleTimeSlot timeSlot, DateTime currentTime)
    {
      // Both spans lie between zero and seven days, so comparing them shows which end point comes
      // first in the weekly cycle.
      var timeToEnd = GetTimeToWait(currentTime.DayOfWeek, currentTime.TimeOfDay, timeSlot.EndDay, timeSlot.EndTime);
      var effectiveTimeToEnd = GetTimeToWait(currentTime.DayOfWeek, currentTime.TimeOfDay, timeSlot.EffectiveEndDay, timeSlot.EffectiveEndTime);

      // this is to handle the end wait time immediately, when the end of the slot has passed
      if (timeToEnd < effectiveTimeToEnd) // end is in the past
      {
        return TimeSpan.FromSeconds(-1); // in this case the end of the cycle has passed, therefore trigger end of cycle immediately
      }

      return effectiveTimeToEnd;
    }

    private static TimeSpan GetTimeToWaitForStart(RemoteScheduleTimeSlot timeSlot, DateTime currentTime)
    {
      if (IsTimeInTimeSlot(currentTime, timeSlot))
      {
        return TimeSpan.Zero;
      }

      return GetTimeToWait(currentTime.DayOfWeek, currentTime.TimeOfDay, timeSlot.StartDay, timeSlot.StartTime);
    }

    private static TimeSpan GetTimeToWait(DayOfWeek startDay, TimeSpan startTime, DayOfWeek endDay, TimeSpan endTime)
    {
      const int daysOfWeek = 7;

      var dayDifference = GetDayDifference(startDay, endDay);

      // Example: Friday 22:00 to Monday 06:00 is 3 days minus 16 hours, or 2 days 8 hours. Tuesday
      // 10:00 to Tuesday 08:00 is minus 2 hours, lifted by a week to 6 days 22 hours.
      var timeToWait = endTime.Subtract(startTime);

      timeToWait = timeToWait.Add(TimeSpan.FromDays(dayDifference));

      if (timeToWait.TotalMilliseconds < 0)
      {
        timeToWait = timeToWait.Add(TimeSpan.FromDays(daysOfWeek));
      }

      return timeToWait;
    }

    private static bool IsTimeInTimeSlot(DateTime currentTime, RemoteScheduleTimeSlot timeSlot)
    {
      var timeSlotStart = GetNextDateTimeByTimeSlot(currentTime, timeSlot.StartDay, timeSlot.StartTime);
      var timeSlotEnd = GetNextDateTimeByTimeSlot(currentTime, timeSlot.EndDay, timeSlot.EndTime);
      var timeSlotEffectiveEnd = GetNextDateTimeByTimeSlot(currentTime, timeSlot.EffectiveEndDay, timeSlot.EffectiveEndTime);

      // Each point is its next occurrence strictly after now, so inside the slot the next end
      // comes no later than the next start. Example: for slot Mon 20:00 to Tue 06:00 at Mon 23:00,
      // the end is Tue 06:00 and the start is a week ahead, so the slot counts as open.
      return currentTime < timeSlotEffectiveEnd && timeSlotEnd <= timeSlotStart && timeSlotEffectiveEnd <= timeSlotStart;
    }

    /// <summary>
    /// Liefert das nächste Datum und die Uhrzeit, die dem übergebenen Wochentag und übergebene Uhrzeit entsprechen
    /// </summary>
    /// <param name="currentTime"> Aktuelle Zeit anhand der nach der nächsten gültigen Zeit gesucht wird </param>
    /// <param name="timeSlotDay"> Wochentag für den nächste Zeit gesucht wird </param>
    /// <param name="timeSlotTime"> Tageszeit für die nächste Zeit gesucht wird </param>
    /// <returns> Timestamp</returns>
    private static DateTime GetNextDateTimeByTimeSlot(DateTime currentTime, DayOfWeek timeSlotDay, TimeSpan timeSlotTime)
    {
      var nextDayOfWeek = currentTime.DayOfWeek;
      var offsetDays = 0;

      // The offset is zero only when the weekday matches and the time is still ahead today; the
      // same weekday with an earlier or equal time moves a full week.
      if (nextDayOfWeek != timeSlotDay || timeSlotTime <= currentTime.TimeOfDay)
      {
        // Attention: currentTime has below 1 day granularity (time part), so we may ignore time at this point.
        do
        {
          nextDayOfWeek = (DayOfWeek)((int)nextDayOfWeek + 1);
          offsetDays++;
          if (nextDayOfWeek > DayOfWeek.Saturday)
          {
            nextDayOfWeek = DayOfWeek.Sunday;
          }
        }
        while (nextDayOfWeek != timeSlotDay);
      }

      // From Wednesday 14:00 to Monday 08:00 this adds 5 days minus 6 hours.
      return currentTime.AddDays(offsetDays).Add(timeSlotTime - currentTime.TimeOfDay);
    }

    #endregion
  }
}
