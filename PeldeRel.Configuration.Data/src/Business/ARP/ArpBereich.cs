/*
 * Holds one archive area at the top of the area, folder and register hierarchy, with its name,
 * access list, a numeric FubId and its list of folders. Clone gives a copy for editing whose own
 * values can change independently of the original. Both objects share the same Ordner list,
 * however, so adding or removing folders through either one shows in both.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Configuration.Interface.Business.ARP;

namespace PeldeRel.Configuration.Data.Business.ARP
{
    public class ArpBereich : IArpBereich, ICloneable
    {
        private int id;

        private string name;

        private string zugriffsliste;

        private int fubId;

        private IList<IArpOrdner> ordner;

        /// <summary>
        /// Id starts at -1 rather than 0 until a caller sets it.
        /// </summary>
        public ArpBereich()
        {
            Id = -1;
        }

        public string NameDms { get; set; }
        #region IArpBereich Members

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Zugriffsliste
        {
            get { return zugriffsliste; }
            set { zugriffsliste = value; }
        }

        public int FubId
        {
            get { return fubId; }
            set { fubId = value; }
        }

        public IList<IArpOrdner> Ordner
        {
            get { return ordner; }
            set { ordner = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// A shallow copy: the list and its folder objects are shared. Any folder whose Bereich is
        /// this area still points back to this original, not to the copy.
        /// </summary>
        public object Clone()
        {
            return new ArpBereich
                        {
                            FubId = FubId, 
                            Id = Id, 
                            Name = Name, 
                            NameDms = NameDms, 
                            Ordner = Ordner, 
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
