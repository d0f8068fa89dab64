/*
 * Prepares an e-mail for rendering: the sender shows as "Name <address>" (or "<address>" without a
 * name), and the date header is given in this machine's time zone.
 */
using System;
using Aspose.Email;

namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public static class MailMessageExtensions
    {
        public static void BeautifyFromAddress(this MailMessage mailMessage)
        {
            var from = mailMessage.From;
            if (from == null)
            {
                return;
            }
            from.DisplayName = string.IsNullOrEmpty(from.DisplayName)
                ? $"<{from.Address}>"
                : $"{from.DisplayName} <{from.Address}>";
        }

        public static void CorrectTimeZone(this MailMessage mailMessage)
        {
            mailMessage.TimeZoneOffset = TimeZoneInfo.Local.GetUtcOffset(mailMessage.Date);
        }
    }
}
