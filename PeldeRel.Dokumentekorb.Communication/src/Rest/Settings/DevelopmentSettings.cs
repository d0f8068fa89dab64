/*
 * Settings section read when the current environment is Development.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings
{
	public class DevelopmentSettings : RestSettings
	{
	}
}
