/*
 * Finds the shared contact of a spouse relation by looking up the relation's own ID in the
 * parent's KontaktTyp collection.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    
    
    /// <summary>
    /// Aus der Beziehungsstructur Ehegatte/Gemeinsamer Kontakt referenziert der gemeinsame
    ///                 Kontakt auf den KontaktTyp.
    ///             </summary>
    public partial class BeziehungTypEhegatteGemeinsamerKontakt
    {
        
        /// <summary>
        /// 
        ///                     
        ///                         Diese Methode ermittelt die mit der ID des Objektes übereinstimmende ID  Objects anhand
        ///                     der ID des übergeordneten Objekts.
        ///                 </summary>
        public KontaktTyp GetKontaktByID() {
            // ID is optional on this type, so an empty GUID is a normal case and returns null.
            if ((this.ID == Guid.Empty)) {
                return null;
            }
            if ((this.Parent == null)) {
                return null;
            }
            // This line runs only with a non-empty ID and an assigned parent, whose list under
            // this key must be a KontaktTypCollection.
            return ((KontaktTypCollection)(this.Parent.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp"))).GetByID(this.ID);
        }
    }
}
