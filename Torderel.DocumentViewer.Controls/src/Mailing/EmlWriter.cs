/*
 * Writes an unsent e-mail draft (.eml, MIME multipart/mixed, X-Unsent: 1) with the given files as
 * base64 attachments. At most 50 attachments and 50 MB of attachment data in all; beyond either
 * limit nothing is written and ArgumentOutOfRangeException is thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Torderel.DocumentViewer.Controls.Mailing
{
    internal static class EmlWriter
    {
        internal const int MaxAttachmentCount = 50;
        /// <summary>
        /// 50L keeps the product in long arithmetic: 52,428,800 bytes. It is compared with the raw
        /// file sizes, not with the base64 output, which is about a third larger.
        /// </summary>
        internal const long MaxTotalAttachmentSize = 50L * 1024 * 1024;

        /// <summary>
        /// Both limits are checked before the file is opened, so an over-limit call leaves an
        /// existing file at pathToEml as it was. FileInfo.Length throws FileNotFoundException for a
        /// missing attachment file, which also happens before anything is written.
        /// </summary>
        internal static void WriteToFile(string pathToEml, ICollection<Attachment> attachments)
        {
            if (attachments.Count > MaxAttachmentCount)
                throw new ArgumentOutOfRangeException(nameof(attachments), attachments.Count, $"At most {MaxAttachmentCount} attachments are allowed.");

            var totalSize = attachments.Sum(attachment => new FileInfo(attachment.PathToFile).Length);
            if (totalSize > MaxTotalAttachmentSize)
                throw new ArgumentOutOfRangeException(nameof(attachments), totalSize, $"The attachments may hold at most {MaxTotalAttachmentSize} bytes.");

            // Base64 bodies never contain '-' or '_', so this boundary cannot appear inside a
            // part.
            var boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            // Passing false overwrites an existing file. UTF8Encoding(false) writes no byte order
            // mark, so the file starts with the first header. "\r\n" gives MIME's CRLF line
            // endings.
            using (var writer = new StreamWriter(pathToEml, false, new UTF8Encoding(false)) { NewLine = "\r\n" })
            {
                writer.WriteLine("X-Unsent: 1");
                writer.WriteLine("MIME-Version: 1.0");
                writer.WriteLine($"Content-Type: multipart/mixed; boundary=\"{boundary}\"");
                // The blank line ends the top-level headers.
                writer.WriteLine();

                foreach (var attachment in attachments)
                {
                    var name = EncodeHeaderValue(attachment.Filename);
                    writer.WriteLine("--" + boundary);
                    writer.WriteLine($"Content-Type: {attachment.MimeType}; name=\"{name}\"");
                    writer.WriteLine("Content-Transfer-Encoding: base64");
                    writer.WriteLine($"Content-Disposition: attachment; filename=\"{name}\"");
                    writer.WriteLine();
                    // InsertLineBreaks wraps the base64 text every 76 characters, within MIME's
                    // line-length limit.
                    writer.WriteLine(Convert.ToBase64String(File.ReadAllBytes(attachment.PathToFile), Base64FormattingOptions.InsertLineBreaks));
                }

                // The delimiter with a trailing "--" closes the body; with no attachments it is
                // the only delimiter.
                writer.WriteLine("--" + boundary + "--");
            }
        }

        private static string EncodeHeaderValue(string value)
        {
            // For example, "report.pdf" stays as it is, while a name with a non-ASCII letter
            // becomes "=?utf-8?B?", then the base64 of its UTF-8 bytes, then "?=".
            return value.All(c => c < 128) ? value : "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(value)) + "?=";
        }
    }
}
