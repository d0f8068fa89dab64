/*
 * Holds one folder in the archive hierarchy, linked upward to its area and downward to its
 * registers. The area passed to the constructor is not checked, so it may be null, and it can be
 * replaced later. Nothing here adds the folder to that area's Ordner list, so the two links must
 * be set separately.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Configuration.Interface.Business.ARP;

namespace PeldeRel.Configuration.Data.Business.ARP
{
    public class ArpOrdner : IArpOrdner, ICloneable
    {
        private IArpBereich bereich;
        
        private IList<IArpRegister> register;

        public ArpOrdner(IArpBereich bereich)
        {
            this.bereich = bereich;
            // Starts at -1 rather than 0 until a caller sets the id.
            Id = -1;
        }

        #region IArpOrdner Members

        public int Id { get; set; }

        public string Name { get; set; }

        public string Zugriffsliste { get; set; }

        public IArpBereich Bereich
        {
            get { return bereich; }
            set { bereich = value; }
        }

        public IList<IArpRegister> Register
        {
            get
            {
                return register;
            }
            set
            {
                register = value;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy keeps the same Bereich and shares the same Register list, so adding or removing
        /// registers on the copy also changes the original.
        /// </summary>
        public object Clone()
        {
            return new ArpOrdner(Bereich)
                        {
                            Id = Id, 
                            Name = Name, 
                            Register = Register, 
                            Zugriffsliste = Zugriffsliste, 
                            SysrowId = SysrowId
                        };
        }

        #endregion

        /// <summary>
        /// ID aus der Datenbank
        /// </summary>
        public string SysrowId { get; set; }
    }
}
