/*
 * A RichTextBox whose Text property carries its document as an RTF string for two-way binding. A
 * new Text reloads the FlowDocument, and every edit writes the document back into Text, which
 * reaches the binding source on lost focus. Two flags stop each direction from echoing into the
 * other. Both directions are off during XAML initialization. EndInit then schedules one sync on
 * the dispatcher, adds a paste filter that rejects images, file lists and RTF with embedded
 * pictures or objects, and adds a one-time Loaded handler that focuses a new sticky note.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Torderel.DocumentViewer.Controls.Annotations;
using Torderel.DocumentViewer.Controls.Utils;

namespace Torderel.DocumentViewer.Controls;

public class BindableRichTextBox : RichTextBox
{
    public static readonly DependencyProperty ShowPlaceholderProperty =
        DependencyProperty.Register("ShowPlaceholder", typeof(bool), typeof(BindableRichTextBox), new PropertyMetadata(false));

    public bool ShowPlaceholder
    {
        get => (bool)GetValue(ShowPlaceholderProperty);
        set => SetValue(ShowPlaceholderProperty, value);
    }

    /// <summary>
    /// Text defaults to empty, binds two-way by default and pushes edits to the source only on lost
    /// focus. Animation of the property is prohibited.
    /// </summary>
    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register("Text", typeof(string), typeof(BindableRichTextBox),
                                    new FrameworkPropertyMetadata(string.Empty,
                                                                  FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                  OnTextPropertyChanged, CoerceTextProperty, true, UpdateSourceTrigger.LostFocus));

    /// <summary>
    /// Set while the document is loaded from Text, so the resulting TextChanged does not write back
    /// into Text.
    /// </summary>
    private bool _preventTextUpdate;

    /// <summary>
    /// Set while Text is written from the document, so OnTextPropertyChanged does not reload the
    /// document the text came from.
    /// </summary>
    private bool _preventDocumentUpdate;

    /// <summary>
    /// Null is stored as an empty string, which SetText treats as clearing the document.
    /// </summary>
    private static object CoerceTextProperty(DependencyObject d, object value)
    {
        return value ?? string.Empty;
    }

    private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var rtb = (BindableRichTextBox)d;
        rtb.UpdateDocumentFromText();
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    private static readonly DependencyProperty ToolTipTextProperty =
        DependencyProperty.Register("ToolTipText", typeof(string), typeof(BindableRichTextBox), new PropertyMetadata(null));

    public string ToolTipText
    {
        get => (string)GetValue(ToolTipTextProperty);
        set => SetValue(ToolTipTextProperty, value);
    }

    /// <summary>
    /// Updates document from the text binding. 
    /// </summary>
    private void UpdateDocumentFromText()
    {
        if (_preventDocumentUpdate) return;
        _preventTextUpdate = true;
        try
        {
            SetText(Document, Text);
            // The tooltip gets the trimmed plain text only when the data context is a StempelControl
            // and the document has text.
            var dataContext = DataContext as StempelControl;
            if (dataContext is not null)
            {
                var textRange = new TextRange(Document.ContentStart, Document.ContentEnd);
                if (!string.IsNullOrEmpty(textRange.Text))
                {
                    ToolTipText = textRange.Text.Trim();
                }
            }
        }
        finally
        {
            _preventTextUpdate = false;
        }
        CheckIfTextIsEmpty();
    }

    protected override void OnTextChanged(TextChangedEventArgs e)
    {
        base.OnTextChanged(e);
        UpdateTextFromDocument();
    }

    /// <summary>
    /// Updates the text binding from the document.
    /// </summary>
    private void UpdateTextFromDocument()
    {
        if (_preventTextUpdate) return;
        _preventDocumentUpdate = true;
        Text = GetText(Document);
        CheckIfTextIsEmpty();
        _preventDocumentUpdate = false;
    }

    private void CheckIfTextIsEmpty()
    {
        var textRange = new TextRange(Document.ContentStart, Document.ContentEnd);
        // True only when the plain text is exactly one line break, which is how a document holding
        // a single empty paragraph reads.
        ShowPlaceholder = textRange.Text.Equals("\r\n");
    }

    public override void BeginInit()
    {
        base.BeginInit();
        // Both directions stay off until EndInit, so property values set during initialization do
        // not sync a half-built state.
        _preventTextUpdate = true;
        _preventDocumentUpdate = true;
    }

    public override void EndInit()
    {
        base.EndInit();
        _preventTextUpdate = false;
        _preventDocumentUpdate = false;
        DataObject.AddPastingHandler(this, CheckIfPastingContainsBitmap);
        Loaded += BindableRichTextBox_Loaded;
        // Deferred to the dispatcher so values applied after EndInit are in place. A non-empty
        // Text wins and is loaded into the document; otherwise the document's RTF is written into
        // Text.
        Dispatcher.BeginInvoke(() =>
        {
            if (!string.IsNullOrEmpty(Text))
            {
                UpdateDocumentFromText();
                return;
            }

            UpdateTextFromDocument();
        });
    }

    private static void CheckIfPastingContainsBitmap(object sender, DataObjectPastingEventArgs e)
    {
        // Checks the pasted or dropped data object. An image or a file drop
        // cancels the paste outright.
        if (e.DataObject.GetDataPresent(DataFormats.Bitmap) || e.DataObject.GetDataPresent(DataFormats.FileDrop))
        {
            e.CancelCommand();
            return;
        }

        if (e.DataObject.GetDataPresent(DataFormats.Rtf))
        {
            var clipboard = e.DataObject.GetData(DataFormats.Rtf) as string;
            if (clipboard is null) return;
            // \pict and \object are the RTF control words for embedded pictures and objects, so
            // RTF that contains them is refused as well.
            if (clipboard.Contains("\\pict") || clipboard.Contains("\\object"))
            {
                e.CancelCommand();
            }
        }
    }

    private void BindableRichTextBox_Loaded(object sender, RoutedEventArgs e)
    {
        // The handler is detached at once, so it runs on the first load only.
        Loaded -= BindableRichTextBox_Loaded;
        if (DataContext is not HaftnotizControl dataContext) return;
        // IsFirstInitialize is cleared so a later load of the same note does not take focus again.
        if (!dataContext.Haftnotiz.IsFirstInitialize) return;

        dataContext.Haftnotiz.IsFirstInitialize = false;
        Keyboard.Focus(this);
    }

    /// <summary>
    /// Reads a <see cref="FlowDocument"/> into a string.
    /// </summary>
    /// <param name="document">The FlowDocument to read from.</param>
    /// <returns>A string containing the FlowDocument's contents.</returns>
    private static string GetText(FlowDocument document)
    {
        var textRange = new TextRange(document.ContentStart, document.ContentEnd);
        using (var memoryStream = new MemoryStream())
        {
            textRange.Save(memoryStream, DataFormats.Rtf);
            // On .NET Framework, Encoding.Default is the system ANSI code page.
            return Encoding.Default.GetString(memoryStream.ToArray());
        }
    }

    /// <summary>
    /// Loads a RTF string into a <see cref="FlowDocument"/>.
    /// </summary>
    /// <param name="document">The document to load into.</param>
    /// <param name="text">The string to load.</param>
    /// <exception cref="InvalidDataException">Thrown when data provided is not RTF.</exception>
    private static void SetText(FlowDocument document, string text)
    {
        try
        {
            // Null or empty text clears all blocks instead of loading RTF.
            if (string.IsNullOrEmpty(text))
            {
                document.Blocks.Clear();
            }
            else
            {
                var textRange = new TextRange(document.ContentStart, document.ContentEnd);

                using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(text)))
                {
                    textRange.Load(stream, DataFormats.Rtf);
                }
            }
        }
        catch
        {
            // Any failure in the try block, including a failed Clear, is reported as
            // InvalidDataException, and the original exception is not kept.
            throw new InvalidDataException("Data provided is not in the correct RTF format.");
        }
    }
}
