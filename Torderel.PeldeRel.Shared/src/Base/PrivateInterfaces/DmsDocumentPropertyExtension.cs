/*
 * Casts a document property to the modifiable concrete type; the result is null for any other
 * subclass or a null input, so callers must check it.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public static class DmsDocumentPropertyExtension
    {
		#region Public methods

        public static DmsDocumentPropertyModifiable AsModifiable(this DmsDocumentProperty documentProperty)
        {
            return documentProperty as DmsDocumentPropertyModifiable;
        }

		#endregion	
    }
} //ns
