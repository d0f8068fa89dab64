// Stand-in for Aspose.Email.MailMessage: sender, recipient, date and attachments in memory; no e-mail file reader or writer is present.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Email
{
    public class MailMessage : IDisposable
    {
        public MailMessage()
        {
        }

        public MailMessage(MailAddress from, MailAddress to)
        {
            From = from;
            To.Add(to);
        }

        public MailAddress From { get; set; }

        public IList<MailAddress> To { get; } = new List<MailAddress>();

        public DateTime Date { get; set; }

        public TimeSpan TimeZoneOffset { get; set; }

        public IList<Attachment> Attachments { get; } = new List<Attachment>();

        /// <summary>
        /// Load and Save always throw here, while Aspose.Email reads and writes the message stream.
        /// </summary>
        public static MailMessage Load(Stream stream, LoadOptions loadOptions)
        {
            throw StandInRenderer.NotAvailable("Aspose.Email.MailMessage.Load");
        }

        public void Save(Stream stream, SaveOptions saveOptions)
        {
            throw StandInRenderer.NotAvailable("Aspose.Email.MailMessage.Save");
        }

        public void Dispose()
        {
        }
    }
}
