/*
 * Opens a new mail in the user's MAPI mail client (MAPISendMail with the dialog) with each part of
 * the document as an attachment. Parts that have no file to attach are left out and reported once
 * through the given callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Controls.Mailing
{
    internal static class MapiHelper
    {
        /// <summary>
        /// Simple MAPI flags: MapiLogonUi lets MAPI ask the user to log on if needed, and
        /// MapiDialog opens the message window so the user edits and sends the mail.
        /// </summary>
        private const int MapiLogonUi = 0x1;
        private const int MapiDialog = 0x8;

        /// <summary>
        /// A null document gives no attachments and no callback. The callback runs at most once,
        /// before the mail window opens, however many parts fail. SendMail's result code is not
        /// passed on.
        /// </summary>
        internal static void SendDocumentAsEmail(IDocument document, Action onAttachmentsFailed)
        {
            var files = new List<string>();
            var failed = false;

            foreach (var part in document?.DocumentParts ?? Enumerable.Empty<IDocumentPart>())
            {
                string path = null;
                try
                {
                    // A caught exception leaves path null, so the check below counts the part as
                    // failed.
                    path = FileManagerBase.GetPathToFileFromActiveDocumentPart(part);
                }
                catch (Exception exception) when (exception is IOException || exception is ArgumentException || exception is NullReferenceException)
                {
                }

                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    failed = true;
                else
                    files.Add(path);
            }

            if (failed)
                onAttachmentsFailed?.Invoke();

            // This also runs when files is empty, and the user then gets a mail window with no
            // attachments.
            SendMail(files);
        }

        private static int SendMail(IList<string> files)
        {
            // The descriptors form one unmanaged array, with element i at offset i *
            // descriptorSize. For three files, one block of three sizes holds them back to back.
            var descriptorSize = Marshal.SizeOf(typeof(MapiFileDesc));
            // With no files the pointer stays IntPtr.Zero, and the finally block has nothing to
            // free.
            var descriptors = files.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(descriptorSize * files.Count);
            try
            {
                for (var i = 0; i < files.Count; i++)
                {
                    // position -1 keeps the attachment out of the note text. name is the label the
                    // recipient sees, and path is the file that is read.
                    var descriptor = new MapiFileDesc { position = -1, path = files[i], name = Path.GetFileName(files[i]) };
                    // fDeleteOld is false because fresh AllocHGlobal memory holds no earlier
                    // strings to free.
                    Marshal.StructureToPtr(descriptor, descriptors + i * descriptorSize, false);
                }

                // Subject, body and recipients stay null or zero, so the user fills them in.
                var message = new MapiMessage { fileCount = files.Count, files = descriptors };
                // With a zero session and window handle, MAPI works without a parent window and
                // uses its own session.
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiLogonUi | MapiDialog, 0);
            }
            finally
            {
                // DestroyStructure frees the ANSI strings that StructureToPtr allocated for path
                // and name; freeing only the block would leak them.
                if (descriptors != IntPtr.Zero)
                {
                    for (var i = 0; i < files.Count; i++)
                        Marshal.DestroyStructure(descriptors + i * descriptorSize, typeof(MapiFileDesc));
                    Marshal.FreeHGlobal(descriptors);
                }
            }
        }

        /// <summary>
        /// CharSet.Ansi matches MAPISendMail's ANSI string parameters.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Being a class, MapiMessage is passed as a pointer to the structure. The field order must
        /// match the native layout, or MAPI reads the wrong fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        /// <summary>
        /// The field order must match the native file descriptor; type stays zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}
