/*
 * Base for typed mappers that can be called through the untyped IDmsDataMapper interface. The
 * public generic Map converts both arguments with "as" to the concrete types and passes them to
 * the abstract Map that subclasses implement. This lets a caller holding only IDmsDataMapper reach
 * the typed mapping code.
 */
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Base class for mappers from a concrete input type to a concrete dto type.
    /// </summary>
    /// <typeparam name="TDtoConcrete">The concrete type of the destination.</typeparam>
    /// <typeparam name="TInputConcrete">The concrete type of the source.</typeparam>
    public abstract class DmsDataMapperBase<TDtoConcrete, TInputConcrete> : IDmsDataMapper
        where TDtoConcrete : class, IDmsBaseDto
        where TInputConcrete : class
    {
        /// <summary>
        /// Maps the specified concrete input to the specified concrete dto.
        /// </summary>
        /// <param name="concreteDto">The destination dto.</param>
        /// <param name="concreteInput">The source.</param>
        protected abstract void Map(TDtoConcrete concreteDto, TInputConcrete concreteInput);

        /// <summary>
        /// Maps the specified input to the specified dto.
        /// </summary>
        /// <typeparam name="TDto">The type of the destination.</typeparam>
        /// <typeparam name="TInput">The type of the source.</typeparam>
        /// <param name="dto">The destination dto.</param>
        /// <param name="input">The source.</param>
        public void Map<TDto, TInput>(TDto dto, TInput input)
        {
            // A dto or input of another type arrives here as null instead of raising an exception,
            // so implementations of the typed Map must expect null arguments.
            Map(dto as TDtoConcrete, input as TInputConcrete);
        }
    }
}
