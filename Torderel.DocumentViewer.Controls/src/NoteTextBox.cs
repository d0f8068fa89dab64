/*
 * A text box whose IsInEditingMode flag tracks editing: entering edit mode selects all text and
 * stores it as OldText, and leaving it raises EditCompleted with the new text and OldText. Focus
 * or a double-click enters the mode unless the box is read-only. Losing focus leaves it; Return
 * and Escape leave it by moving focus onward, Escape first restoring OldText.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Torderel.DocumentViewer.Controls.EventArgsClass;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// TextBox with a event fired when editing is completed.
    /// </summary>
    public class NoteTextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// The callback runs only on a real change, so repeated entries while already editing keep
        /// the first snapshot in OldText.
        /// </summary>
        private static readonly DependencyProperty IsInEditingModeProperty =
            DependencyProperty.Register("IsInEditingMode", typeof(bool), typeof(NoteTextBox),
                new PropertyMetadata(false, IsInEditingModePropertyChangedCallback));

        /// <summary>
        /// Text at the start of the current edit; null until edit mode is first entered.
        /// </summary>
        private string OldText { get; set; }

        public NoteTextBox()
        {
            DefaultStyleKey = typeof(NoteTextBox);
        }

        public event EventHandler<EditCompletedEventArgs> EditCompleted;

        private void OnEditCompleted(EditCompletedEventArgs e)
        {
            EventHandler<EditCompletedEventArgs> handler = EditCompleted;

            handler?.Invoke(this, e);
        }

        #region -- Mode switch --
        private static void IsInEditingModePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is NoteTextBox noteTextBox))
            {
                return;
            }

            // The value is a boxed bool; true enters edit mode and anything else ends it.
            if ((bool?)dependencyPropertyChangedEventArgs.NewValue == true)
            {
                noteTextBox.SetIntoEditMode();
                return;
            }

            noteTextBox.SetIntoNonEditMode();
        }

        /// <summary>
        /// Set the mode to edit or non-edit. In edit mode the control can set into edit mode.
        /// Carriage Return or Esc completes the editing.
        /// </summary>
        public bool IsInEditingMode
        {
            get => (bool)GetValue(IsInEditingModeProperty);
            set => SetValue(IsInEditingModeProperty, value);
        }
        #endregion

        #region -- Overrides --
        /// <summary>
        /// IsInEditingMode can be set here when control does not have focus, otherwise it
        /// could be got via GotFocus-event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            //text of a TextBox can be selected, when control has focus, therefore focus is not set again
            if (IsKeyboardFocusWithin || IsReadOnly) 
            {
                return;
            }

            //we set the focus to NoteText so that NoteThumb knows this control is clicked and does not position itself properly when clicking on text
            Focus();
            e.Handled = true;
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
                           
            if (!IsReadOnly)
            {
                IsInEditingMode = true;
            }            
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if(!IsReadOnly)
            {
                IsInEditingMode = true;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            IsInEditingMode = false; 
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            // Clearing the scope's focused element takes logical focus away too, so OnLostFocus
            // runs and editing ends even when keyboard focus moves to another focus scope.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (IsInEditingMode)
            {
                if (e.Key == Key.Return || e.Key == Key.Escape)
                {
                    if (e.Key == Key.Escape)
                    {
                        // Restoring before moving focus means the EditCompleted that follows
                        // carries equal new and old text.
                        ResetText();
                    }

                    // Moving focus onward is what ends editing, because losing focus sets
                    // IsInEditingMode to false.
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
        #endregion

        private void ResetText()
        {
            Text = OldText;
        }

        private void SetIntoEditMode()
        {
            SelectAll();
            OldText = Text;
        }

        private void SetIntoNonEditMode()
        {
            OnEditCompleted(new EditCompletedEventArgs(Text, OldText));
            // The snapshot is taken after the event, so the next completion compares against the
            // text just committed.
            OldText = Text;
        }
    }
}
