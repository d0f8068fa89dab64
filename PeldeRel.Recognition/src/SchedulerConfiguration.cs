/*
 * Holds the settings of one scheduled task as read from XML: whether it runs, its delay, time of
 * day, weekday, interval and step. It also has runtime-only fields that are never written.
 */
using System;
using System.Xml.Serialization;
using PeldeRel.Recognition.ServiceContracts.Business.BusinessObjects;

namespace PeldeRel.Recognition
{
    [Serializable]
    public sealed class SchedulerConfiguration
    {
        [XmlElement("Key")]
        public string Key { get; set; }
        [XmlElement("Active")]
        public bool Active { get; set; }
        [XmlElement("RunAtStartUp")]
        public bool RunAtStartUp { get; set; }
        /// <summary>
        /// Mapped through XmlInt, so an empty or non-numeric element reads as null instead of
        /// failing.
        /// </summary>
        [XmlElement("StartDelayInSeconds", typeof(XmlInt))]
        public int? StartDelay { get; set; }
        [XmlElement("Hour", typeof(XmlShort))]
        public short? Hour { get; set; }
        [XmlElement("Minute", typeof(XmlShort))]
        public short? Minute { get; set; }
        [XmlElement("Day")]
        public string WeekDay { get; set; }
        /// <summary>
        /// xmlelement day is of type string, to handle it comfortable with the scheduler it should be DayOfWeek.
        /// The XmlSerializer works with strings, so I added this ignored property (DayOfWeek)
        /// </summary>
        [XmlIgnore]
        public DayOfWeek? DayOfWeek
        {
            get
            {
                if (string.IsNullOrWhiteSpace(WeekDay))
                {
                    return null;
                }
                // This Enum.TryParse overload is case-sensitive and also accepts numbers: "Monday"
                // gives Monday, "monday" gives null and "3" gives Wednesday.
                if (System.Enum.TryParse<DayOfWeek>(WeekDay, out DayOfWeek day))
                {
                    return day;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null is stored as an empty string, which the getter maps back to null.
                WeekDay = value == null ? string.Empty : value.ToString();
            }
        }
        [XmlElement("IntervalInMinutes", typeof(XmlInt))]
        public int? Interval { get; set; }
        [XmlElement("Step")]
        public string Step { get; set; }
        /// <summary>
        /// XmlIgnore keeps LastExecuted and LastResult out of the file, so they exist only in
        /// memory.
        /// </summary>
        [XmlIgnore]
        public DateTime? LastExecuted { get; set; }
        [XmlIgnore]
        public string LastResult { get; set; }
    }
}
