/*
 * Raised by NoteTextBox when it leaves edit mode: the new text and the text before editing.
 */
using System;

namespace Torderel.DocumentViewer.Controls.EventArgsClass
{
    public class EditCompletedEventArgs : EventArgs
    {
        public EditCompletedEventArgs(string text, string oldText)
        {
            Text = text;
            OldText = oldText;
        }

        public string Text { get; }
        public string OldText { get; }
    }
}
