/*
 * Extension casts that let code holding a base DTO reach its optional roles: mapping information,
 * state changes, or a specific DTO type. Each one uses the as operator, so a DTO that does not
 * implement the requested type, or a null DTO, yields null instead of throwing.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using Interfaces.DomainModel;
    using Interfaces;

    /// <summary>
    /// Whatever we will need on this entity...
    /// </summary>
    public static class IDmsBaseDtoExtensions
    {
		#region Public methods

        /// <summary>
        /// Get access to the mapping info provider...
        /// </summary>
        /// <returns>this entity or null if not a mapping info provider</returns>
        public static IMappingInfoProvider AsMappingInfoProvider(this IDmsBaseDto dto)
        {
            return dto as IMappingInfoProvider;
        }

        public static TDto AsTDto<TDto>(this IDmsBaseDto itsMe)
            where TDto : class, IDmsBaseDto
        {
            // The class constraint is what allows the as operator here. TDto must be a reference
            // type that implements IDmsBaseDto.
            return itsMe as TDto;
        }

        /// <summary>
        /// Make interaccesable for the standard datamodel.
        /// </summary>
        public static IStateAlterable AsStateAlterable(this IDmsBaseDto itsMe)
        {
            return itsMe as IStateAlterable;
        }

		#endregion
    }
} //ns
