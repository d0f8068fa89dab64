/*
 * Base settings section; the scope it carries prefixes every mailbox URL.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings
{
	public class RestSettings
	{
		public string Scope { get; set; }
	}
}
