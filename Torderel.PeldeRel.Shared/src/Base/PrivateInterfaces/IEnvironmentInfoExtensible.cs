/*
 * Lets callers attach an environment information unit of any type to an implementing object.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	public interface IEnvironmentInfoExtensible
	{
		void SetEnvironmentInfoUnit<TInfoUnit>(TInfoUnit infoUnit);
	}
}
