/*
 * Tries to view a data-model accessor for any DTO type as an IEnvironmentInfoExtensible, returning
 * null when the accessor does not implement it.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	using Interfaces.DomainModel;
	using Interfaces.Services.Data;

	public static class IDmsDataModelAccessExtensions
	{
		#region Public

		public static IEnvironmentInfoExtensible AsEnvironmentInfoExtensible<TDto>(this IDmsDataModelAccess<TDto> dataModelAccess)
			where TDto : class, IDmsBaseDto
		{
			return dataModelAccess as IEnvironmentInfoExtensible;
		}

		#endregion
	}
}
