/*
 * Describes one recognition queue entry, the kind the diagnostics queue query returns, with
 * DisplayName captions that grids and property views show in place of the property names.
 */
using System;
using System.ComponentModel;

namespace PeldeRel.Recognition
{
    public class QueueEntry
    {
        [DisplayName("GUID")]
        public Guid Guid { get; set; }
        [DisplayName("Benutzer")]
        public string UserId { get; set; }
        [DisplayName("Zeitstempel")]
        public DateTime Timestamp { get; set; }
        [DisplayName("Letzte Änderung")]
        public DateTime LastChange { get; set; }
        [DisplayName("Fehlversuche")]
        public short FailedAttempts { get; set; }
        [DisplayName("Fortschritt")]
        public RecognitionProgress Progress { get; set; }
        [DisplayName("Letzter Step")]
        public string LastExecutedStep { get; set; }
        [DisplayName("Status")]
        public RecognitionStatus Status { get; set; }
        [DisplayName("Fehlertyp")]
        public ErrorType ErrorType { get; set; }
        [DisplayName("Fehlertext")]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Priority uses the same short type as AnalyseInstruction.Priority, which is 100 when
        /// built in code.
        /// </summary>
        [DisplayName("Priorität")]
        public short Priority { get; set; }
        /// <summary>
        /// Priority and LastExecutedStep are left out of this text, and Timestamp and LastChange
        /// use the current culture's default date format.
        /// </summary>
        public override string ToString() => $"GUID: {Guid}, UserId: {UserId}," +
                    $" Timestamp: {Timestamp}, LastChange: {LastChange}," +
                    $" Failed attempts: {FailedAttempts}, Progress: {Progress}," +
                    $" Status: {Status}, Error type: {ErrorType}, Error message: {ErrorMessage}";
    }
}
