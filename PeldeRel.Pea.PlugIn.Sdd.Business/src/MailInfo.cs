/*
 * One e-mail address of a partner as the mail dialog shows it: address, remark, standard flag and
 * whose address it is.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	public class MailInfo : IMailInfo
	{
		public string Mail { get; set; }

		public string Description { get; set; }

		public bool IsStandard { get; set; }

		public string AdressType { get; set; }
	}
}
