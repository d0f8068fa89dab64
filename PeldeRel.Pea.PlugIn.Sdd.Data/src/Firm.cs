/*
 * Holds a firm's Guid, unsigned 64-bit number and name as a plain mutable record. The only way to
 * build one is the three-argument constructor, because there is no parameterless one.
 */
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    public class Firm
    {
        private System.Guid id;
        /// <summary>
        /// A UInt64 holds only values from zero up to 18446744073709551615, so a negative source
        /// number cannot be stored here.
        /// </summary>
        private UInt64 number;
        private String name;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Firm"/> class.
        /// </summary>
        public Firm(Guid id, UInt64 number, String name)
        {
            this.id = id;
            this.name = name;
            this.number = number;
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public UInt64 Number
        {
            get { return number; }
            set { number = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
