/*
 * Finds the PersonTyp records behind the two GUIDs of a registered-partner relation. Both methods
 * search the same PersonTyp collection of the parent. GetPersonByID uses the relation's own ID and
 * GetPersonByPartnerID uses PartnerID, so one can find a record while the other returns null.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    
    
    /// <summary>
    /// Aus der Bezeihung Eingetragener Lebenspartner referenziert der Eingetragene
    ///                 Lebenspartner auf die Person.
    ///             </summary>
    public partial class BeziehungTypEingetragenerLebenspartner
    {
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der ID des Objektes übereinstimmende ID  Objects anhand
        ///                     der ID des übergeordneten Objekts.
        ///                 </summary>
        public PersonTyp GetPersonByID() {
            // An empty ID counts as undefined, the same test as
            // IsEingetragenerLebenspartnerDefined.
            if ((this.ID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            // The parent must hold a PersonTypCollection under this key, or the cast throws
            // InvalidCastException.
            return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.ID);
        }
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der PartnerID des Objektes übereinstimmende PartnerID  Objects anhand
        ///                     der PartnerID des übergeordneten Objekts.
        ///                 </summary>
        public PersonTyp GetPersonByPartnerID() {
            // This is the same guard applied to PartnerID, matching IsPersonDefined.
            if ((this.PartnerID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            return ((PersonTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp"))).GetByID(this.PartnerID);
        }
    }
}
