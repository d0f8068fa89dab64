/*
 * Represents one status entry that a user interface can bind to and copy for editing. Only the
 * flags StatusKontext and StatusKoli raise PropertyChanged, so changes to the other properties
 * reach no listener. Clone copies every value into a fresh object that starts without subscribers.
 */
using System;
using PeldeRel.Configuration.Interface.Business;
using System.ComponentModel;

namespace PeldeRel.Configuration.Data.Business
{
    /// <summary>
    /// Klasse zur Repräsentation einer Status-Struktur in der Tabelle dms_ro_status
    /// </summary>
    public sealed class Status : IStatus, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// STATUS_SYSROWID
        /// </summary>
        public string StatusSysrowid { get; set; }

        /// <summary>
        /// STATUS id
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// STATUS_BEZ
        /// </summary>
        public string StatusBez { get; set; }

        /// <summary>
        /// Backing field, so that the setter can raise PropertyChanged after storing the value.
        /// </summary>
        private bool statusKontext;
        /// <summary>
        /// STATUS_KONTEXT
        /// </summary>
        public bool StatusKontext
        {
            get { return statusKontext; }
            // Raises on every assignment, even when the value is unchanged, and passes the name
            // STATUS_KONTEXT rather than the property name, so a handler has to match that string.
            set
            {
                statusKontext = value;
                FirePropertyChanged("STATUS_KONTEXT");
            }
        }

        private bool statusKoli;
        /// <summary>
        /// STATUS_KOLI
        /// </summary>
        public bool StatusKoli
        {
            get { return statusKoli; }
            // Same pattern as StatusKontext, raising with the name STATUS_KOLI.
            set
            {
                statusKoli = value;
                FirePropertyChanged("STATUS_KOLI");
            }
        }

        /// <summary>
        /// STATUS_STANDARD
        /// </summary>
        public string StatusStandard { get; set; }

        /// <summary>
        /// STATUS_REIHENFOLGE
        /// </summary>
        public int StatusReihenfolge { get; set; }

        /// <summary>
        /// STATUS_NICHTEDITIERBAR
        /// </summary>
        public bool StatusNichteditierbar { get; set; }

        /// <summary>
        /// Wertänderung einer Property signalisieren.
        /// </summary>
        /// <param name="property"></param>
        private void FirePropertyChanged(string property)
        {
            // Skips raising when nobody has subscribed; without this check the call would throw
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Builds an independent copy property by property. Strings are immutable, so sharing them
        /// between the copy and the original cannot link the two objects. The flag setters raise
        /// nothing on the clone because nothing has subscribed to it yet. Callers must cast the
        /// object result back to Status.
        /// </summary>
        public object Clone()
        {
            var clone = new Status();

            clone.StatusId = StatusId;
            clone.StatusBez = StatusBez;
            clone.StatusKoli = StatusKoli;
            clone.StatusKontext = StatusKontext;
            clone.StatusNichteditierbar = StatusNichteditierbar;
            clone.StatusReihenfolge = StatusReihenfolge;
            clone.StatusStandard = StatusStandard;
            clone.StatusSysrowid = StatusSysrowid;

            return clone;
        }
    }
}
