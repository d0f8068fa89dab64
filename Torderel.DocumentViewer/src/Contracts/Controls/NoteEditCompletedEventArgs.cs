/*
 * Raised when the note text box leaves edit mode: the new text and the text before editing.
 */
using System;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class NoteEditCompletedEventArgs : EventArgs
    {
        public NoteEditCompletedEventArgs(string text, string oldText)
        {
            Text = text;
            OldText = oldText;
        }

        public string Text { get; }
        public string OldText { get; }
    }
}
