/*
 * Holds one register, the level below a folder, with a back link to its folder that is given at
 * construction and can be replaced later. It holds no child list of its own.
 */
using System;
using PeldeRel.Configuration.Interface.Business.ARP;

namespace PeldeRel.Configuration.Data.Business.ARP
{
    public class ArpRegister : IArpRegister, ICloneable
    {
        private IArpOrdner ordner;

        public ArpRegister(IArpOrdner ordner)
        {
            // Starts at -1 rather than 0 until set.
            Id = -1;
            this.ordner = ordner;
        }

        #region IArpRegister Members

        public int Id { get; set; }

        public string Name { get; set; }

        public string Zugriffsliste { get; set; }

        public IArpOrdner Ordner
        {
            get { return ordner; }
            set { ordner = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy points to the same folder, but that folder's Register list is left untouched,
        /// so the copy is not listed there until a caller adds it.
        /// </summary>
        public object Clone()
        {
            return new ArpRegister(Ordner)
                        {
                            Id = Id, 
                            Name = Name, 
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
