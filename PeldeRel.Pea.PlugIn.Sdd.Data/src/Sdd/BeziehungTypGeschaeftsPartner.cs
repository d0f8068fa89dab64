/*
 * Looks up the MandantTyp record that matches FirmenID, in the collection the parent object keeps
 * under the full type name of MandantTyp.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    
    
    /// <summary>
    /// Aus der Bezeihung Geschäftspartner referenziert das Geschäftspartner-Pendant
    ///                 <Kunde> oder <Lieferant> auf die Person.
    ///             </summary>
    public partial class BeziehungTypGeschaeftsPartner
    {
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der FirmenID des Objektes übereinstimmende ID  Objects anhand
        ///                     der FirmenID des übergeordneten Objekts.
        ///                 </summary>
        public MandantTyp GetMandantByFirmenID() {
            // Guid.Empty means the value is unset, the same test IsMandantDefined uses, so no
            // lookup is tried.
            if ((this.FirmenID == Guid.Empty)) {
                return null;
            }
            // Without an assigned parent there is no collection to search.
            if ((this.Parent == null)) {
                return null;
            }
            // The cast needs the parent's list under this key to be a MandantTypCollection.
            return ((MandantTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp"))).GetByID(this.FirmenID);
        }
    }
}
