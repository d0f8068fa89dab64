using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Provides service methods for mapping inputs to DTOs.
    /// </summary>
    public interface IDmsDataMappingService
    {
        /// <summary>
        /// Maps an input to a DTO by using the available <see cref="IDmsDataMapper"/> in the DI container.
        /// </summary>
        /// <typeparam name="TDto">The type of DTO.</typeparam>
        /// <typeparam name="TInputType">The type of input.</typeparam>
        /// <param name="input">The input to map.</param>
        /// <returns>Returns the mapped DTO.</returns>
        TDto MapToDto<TDto, TInputType>(TInputType input) where TDto : class, IDmsBaseDto;
    }
}
