using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Provides mapping from an input type to an dto type.
    /// </summary>
    public interface IDmsDataMapper
    {
        /// <summary>
        /// Maps the specified input to the specified dto.
        /// </summary>
        /// <typeparam name="TDto">The type of the destination.</typeparam>
        /// <typeparam name="TInput">The type of the source.</typeparam>
        /// <param name="dto">The destination dto.</param>
        /// <param name="input">The source.</param>
        void Map<TDto, TInput>(TDto dto, TInput input);
    }
}
