/*
 * Settings section read when the current environment is Integration.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings
{
	public class IntegrationSettings : RestSettings
	{
	}
}
