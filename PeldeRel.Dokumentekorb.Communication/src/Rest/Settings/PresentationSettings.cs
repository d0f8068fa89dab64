/*
 * Settings section read when the current environment is Presentation.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings
{
	public class PresentationSettings : RestSettings
	{
	}
}
