/*
 * Checks BeautifyFromAddress, which rewrites the sender's display name of an Aspose.Email
 * MailMessage. The tests cover an empty name, a null name and a given name. Without a name the
 * display name becomes the address in angle brackets. With a name it becomes the name, a space and
 * the bracketed address.
 */
using Aspose.Email;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Text;

namespace Torderel.DocumentViewer.Integration.Test.ConverterService
{
	[TestClass]
	public class MailMessageExtensionsTest
	{
		[TestMethod]
		public void MailMessage_DisplayName_Is_Empty__Then_DisplayName_Is_Changed()
		{
			// The sender's display name is set to an empty string, which must give the same result
			// as null.
			var emailToConvert = new MailMessage(new MailAddress("foo@bar.com","",Encoding.ASCII),new MailAddress("foo@bar.com"));
			emailToConvert.BeautifyFromAddress();

			Assert.AreEqual("<foo@bar.com>", emailToConvert.From.DisplayName);
		}

		[TestMethod]
		public void MailMessage_DisplayName_Is_Null__Then_DisplayName_Is_Changed()
		{
			var emailToConvert = new MailMessage(new MailAddress("foo@bar.com", null, Encoding.ASCII), new MailAddress("a@b.c"));
			emailToConvert.BeautifyFromAddress();

			Assert.AreEqual("<foo@bar.com>", emailToConvert.From.DisplayName);
		}

		[TestMethod]
		public void MailMessage_DisplayName_Is_Given__Then_DisplayName_Is_Changed()
		{
			var emailToConvert = new MailMessage(new MailAddress("foo@bar.com", "Foo Bar", Encoding.ASCII), new MailAddress("a@b.c"));
			emailToConvert.BeautifyFromAddress();

			Assert.AreEqual("Foo Bar <foo@bar.com>", emailToConvert.From.DisplayName);
		}
	}
}
