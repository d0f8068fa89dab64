/*
 * Turns a weekly schedule saved as semicolon-separated text into time slots. The file is a grid:
 * one header line, then 24 rows for hours 0 to 23, each with a label cell and seven day cells from
 * Monday to Sunday. Any non-blank day cell marks that hour as selected. ReadTimeSlots validates
 * the shape, loads the grid into a day-by-hour bool array, and merges each run of selected hours
 * into one slot. A slot ends at the first unselected hour, and runs may wrap from Sunday night
 * into Monday.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.Interface.Business;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Wizard.Configure.Business
{
    [Service(typeof(ITimeSlotReader))]
    public class CsvTimeSlotReader : ITimeSlotReader
    {
        private const char Separator = ';';

        private const int NumberOfDays = 7;

        private const int NumberOfHours = 24;

        /// <exception cref="IOException">I/O error occurs.</exception>
        public bool IsFileValid(string filePath)
        {
            // Only the shape is checked here: the cell contents are not examined.
            if (!File.Exists(filePath))
            {
                return false;
            }

            int lineCount = 0;

            using (StreamReader streamReader = new StreamReader(filePath))
            {
                while (!streamReader.EndOfStream)
                {
                    string line = streamReader.ReadLine();

                    if (!IsLineValid(line))
                    {
                        return false;
                    }

                    lineCount++;
                }
            }

            // A header plus one row per hour makes exactly 25 lines. An empty file counts 0 lines
            // and fails.
            if (lineCount != NumberOfHours + 1)
            {
                return false;
            }

            return true;
        }
        
        /// <exception cref="IOException">I/O error occurs.</exception>
        public IList<RemoteScheduleTimeSlot> ReadTimeSlots(string filePath)
        {
            // An invalid file gives an empty list, not an exception, so callers see it as an empty
            // schedule.
            if (!this.IsFileValid(filePath))
            {
                return new List<RemoteScheduleTimeSlot>();
            }

            return CreateTimeSlots(GetTimeSlotsAsArray(filePath));
        }

        /// <exception cref="IOException">I/O error occurs.</exception>
        private static bool[,] GetTimeSlotsAsArray(string filePath)
        {
            // Indexed [day, hour]: day 0 is Monday, and the hour is the row's position after the
            // header.
            bool[,] timeSlotsArray = new bool[NumberOfDays, NumberOfHours];

            using (StreamReader streamReader = new StreamReader(filePath))
            {
                streamReader.ReadLine(); // header

                int lineCount = 0;

                while (!streamReader.EndOfStream)
                {
                    string line = streamReader.ReadLine();

                    // ReadLine returns null only at end of stream, which the loop condition
                    // already excludes. If it is ever reached, an all-false grid is returned,
                    // which produces no slots.
                    if (line == null)
                    {
                        return new bool[NumberOfDays, NumberOfHours];
                    }

                    string[] dayCellValues = line.Split(Separator);

                    // Cell indexes 1 to 7 exist because validation required exactly eight cells
                    // per line.
                    for (int columnCount = 0; columnCount < NumberOfDays; columnCount++)
                    {
                        // First cell contains the row label, values start in index 1
                        timeSlotsArray[columnCount, lineCount] = !string.IsNullOrWhiteSpace(dayCellValues[columnCount + 1]);
                    }

                    lineCount++;
                }
            }

            return timeSlotsArray;
        }
        
        private static IList<RemoteScheduleTimeSlot> CreateTimeSlots(bool[,] timeSlotsArray)
        {
            // When all 168 hours are selected, the run never reaches an unselected hour to end at.
            // A single slot from Monday 00:00 to Monday 00:00 then stands for the whole week.
            if (timeSlotsArray.Cast<bool>().All(x => x))
            {
                return CreateCompleteWeekSelectedTimeSlotList();
            }

            // A slot is opened only on a selected hour that follows an unselected one. This stops
            // a run that began on the previous Sunday from being opened a second time at Monday
            // 00:00.
            bool intervalFinished = false;
            IList<RemoteScheduleTimeSlot> timeSlots = new List<RemoteScheduleTimeSlot>();
            RemoteScheduleTimeSlot currentTimeSlot = null;

            // Mark intervalFinished to true if last cell of week is null, but first cell is not null
            if (timeSlotsArray[0, 0] && !timeSlotsArray[timeSlotsArray.GetLength(0) - 1, timeSlotsArray.GetLength(1) - 1])
            {
                // Monday 00:00 is selected but Sunday 23:00 is not, so the run at the start of the
                // week is a new one and must be opened at [0,0]. When both are selected, the run
                // is opened on Sunday and closed by FinishLastTimeSlot.
                intervalFinished = true;
            }

            // Walks Monday hours 0 to 23, then Tuesday, and so on in week order. Example: Tuesday
            // hours 8 and 9 selected give a slot from Tuesday 08:00 to Tuesday 10:00, closed when
            // the unselected hour 10 is reached.
            for (int column = 0; column < NumberOfDays; column++)
            {
                for (int row = 0; row < NumberOfHours; row++)
                {
                    if (!timeSlotsArray[column, row])
                    {
                        intervalFinished = true;

                        FinishTimeSlot(timeSlots, currentTimeSlot, column, row);

                        currentTimeSlot = null;
                    }

                    if (intervalFinished && timeSlotsArray[column, row])
                    {
                        intervalFinished = false;

                        currentTimeSlot = CreateTimeSlot(column, row);
                    }
                }
            }

            // A slot still open after Sunday 23:00 runs into the next week and is closed there.
            FinishLastTimeSlot(timeSlots, timeSlotsArray, currentTimeSlot);

            return timeSlots;
        }

        private static IList<RemoteScheduleTimeSlot> CreateCompleteWeekSelectedTimeSlotList()
        {
            var timeSlots = new List<RemoteScheduleTimeSlot>();

            RemoteScheduleTimeSlot timeSlot = new RemoteScheduleTimeSlot
                                                  {
                                                      StartDay = DayOfWeek.Monday,
                                                      StartTime = TimeSpan.Zero,
                                                      EndDay = DayOfWeek.Monday,
                                                      EndTime = TimeSpan.Zero
                                                  };

            timeSlots.Add(timeSlot);

            return timeSlots;
        }

        private static RemoteScheduleTimeSlot CreateTimeSlot(int column, int row)
        {
            return new RemoteScheduleTimeSlot { StartDay = GetDayOfWeek(column), StartTime = GetTime(row) };
        }

        private static void FinishTimeSlot(ICollection<RemoteScheduleTimeSlot> timeSlots, RemoteScheduleTimeSlot currentTimeSlot, int column, int row)
        {
            if (currentTimeSlot == null)
            {
                return;
            }

            currentTimeSlot.EndDay = GetDayOfWeek(column);
            currentTimeSlot.EndTime = GetTime(row);

            timeSlots.Add(currentTimeSlot);
        }

        private static void FinishLastTimeSlot(ICollection<RemoteScheduleTimeSlot> timeSlots, bool[,] timeSlotsArray, RemoteScheduleTimeSlot currentTimeSlot)
        {
            // Rescans from Monday 00:00 for the first unselected hour and closes the open slot
            // there. Example: Sunday 22 and 23 plus Monday 0 and 1 selected give a slot from
            // Sunday 22:00 to Monday 02:00.
            for (int column = 0; column < NumberOfDays && currentTimeSlot != null; column++)
            {
                for (int row = 0; row < NumberOfHours && currentTimeSlot != null; row++)
                {
                    if (!timeSlotsArray[column, row])
                    {
                        currentTimeSlot.EndDay = GetDayOfWeek(column);
                        currentTimeSlot.EndTime = GetTime(row);

                        timeSlots.Add(currentTimeSlot);

                        currentTimeSlot = null;
                    }
                }
            }
        }

        /// <summary>
        /// Column 0 gives (0+1)%7 = 1, Monday. Column 6 gives 7%7 = 0, Sunday.
        /// </summary>
        private static DayOfWeek GetDayOfWeek(int column)
        {
            // System.DayOfWeek.Sunday is 0  
            return (DayOfWeek) ((column + 1) % 7);
        }

        /// <summary>
        /// Whole hours only: row 20 becomes 20:00.
        /// </summary>
        private static TimeSpan GetTime(int row)
        {
            return new TimeSpan(row, 0, 0);
        }

        private static bool IsLineValid(string line)
        {
            if (line == null)
            {
                return false;
            }

            string[] splitLine = line.Split(Separator);

            // One label cell plus seven day cells. An empty line splits into a single cell and
            // fails.
            if (splitLine.Length != NumberOfDays + 1)
            {
                return false;
            }

            return true;
        }
    }
}
