/*
 * Prints a document's number, subject and note text as a paged printout, and carries the note
 * dialog's values between a state handler and bindable properties. DoPrint builds a PrintDocument,
 * stores its inputs in fields, hooks PrintNotePage and prints. Each page event redraws the header,
 * document info and separator, then continues the note lines from CurrentIndex until the page is
 * full. After printing, the fields, font and document are cleared, so one service instance can
 * print again. The view model is filled from a state handler, raises PropertyChanged on every set
 * and hands back only the edited note text.
 */
using Torderel.Framework.PresentationModel;
using Torderel.PeldeRel.AppComponents.Interfaces;
using Torderel.PeldeRel.AppComponents.Presentation;
using Torderel.PeldeRel.AppComponents.Presentation.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.NoteDialog
{
  /// <summary>
  /// Keeps the state of a print run in private properties that PrintNotePage reads and updates
  /// across pages; every run shares these fields, so one print must finish before the next one
  /// starts.
  /// </summary>
  internal sealed class NotePrintingService
  {
    internal NotePrintingService(NoteDialogController controller)
    {
      Controller = controller;
    }
    /// <summary>
    /// Non-system exceptions from setup or printing are recorded under the DoPrint op code and
    /// swallowed, so the caller sees no failure; system exceptions are rethrown unchanged.
    /// </summary>
    internal void DoPrint(string number, string subject, string note)
    {
      try
      {
        InitializePrintDocument(number);

        GuardPrintDocument();

        PrintNoteData(number, subject, note);
      }
      catch (Exception ex)
      {
        if (DmsExceptionHelper.IsSystemException(ex) == true)
        {
          throw;
        }

        DmsRecorder.RecordError(Reasons.ExceptionCatched,
                                PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.DoPrint,
                                TraceCategory.Microparts,
                                ex);
      }
    }

    private NoteDialogController Controller { get; set; }
    private PrintDocument PrintDocument { get; set; }
    private string Number { get; set; }
    private string Subject { get; set; }
    private string NoteText { get; set; }
    private string[] NoteTextLines { get; set; }
    /// <summary>
    /// Index of the first note line not yet printed; PrintNotePage writes it back after each page
    /// so that the next page resumes there.
    /// </summary>
    private int CurrentIndex { get; set; }
    private Font PrintFont { get; set; }
    private int LineHeight { get; set; }
    /// <summary>
    /// Vertical drawing position, reset by the header on every page and advanced by each block that
    /// is drawn.
    /// </summary>
    private int CurrentY { get; set; }

    #region constants

    private const int DefaultMargin = 50;
    private const float DefaultFontSize = 10f;

    private Bitmap _dmsLogo;

    #endregion constants

    /// <summary>
    /// Loaded from the resource manager on first use and then kept for later pages and prints.
    /// </summary>
    private Bitmap DmsLogo
    {
      get
      {
        if (_dmsLogo == null)
        {
          _dmsLogo = Controller.ResourceDataManager.Get<Bitmap>("PI_Dokumentenmanagement_System_48x48",
                                                                                     "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image");
        }

        return _dmsLogo;
      }
    }

    private System.Drawing.Printing.PageSettings _notePageSettings;
    /// <summary>
    /// Created once per service instance and assigned to every PrintDocument this service builds:
    /// portrait, with 50-unit margins on all sides.
    /// </summary>
    private PageSettings DefaultNotePageSettings
    {
      get
      {
        if (_notePageSettings == null)
        {
          _notePageSettings = new PageSettings()
                              {
                                Landscape = false,
                                Margins = new Margins(DefaultMargin, DefaultMargin, DefaultMargin, DefaultMargin),
                              };
        }

        return _notePageSettings;
      }
    }

    #region initial print data output

    /// <exception cref="System.ArgumentException"> If DoPrint() was called and no print-document handles given.</exception>
    private void GuardPrintDocument()
    {
      // Checked before PrintDocument is used, so a missing document surfaces as an
      // ArgumentException, which DoPrint then records.
      if (PrintDocument == null)
      {
        throw new ArgumentException("NO print-document");
      }
    }

    private void InitializePrintDocument(string number)
    {
      // The document name embeds the number; for number 123 the name is Notiz_DokNr_123.
      PrintDocument = new PrintDocument()
                     {
                       DefaultPageSettings = DefaultNotePageSettings,
                       DocumentName = string.Format(CultureInfo.CurrentCulture,
                                                    "Notiz_DokNr_{0}", number),
                     };
    }

    private void PrintNoteData(string number, string subject, string note)
    {
      GuardPrintDocument();

      // StartNotePrinting returns only after Print has run every page, so EndNotePrinting can then
      // clear the state and dispose the font and document.
      try
      {
        StartNotePrinting(number, subject, note);
      }
      finally
      {
        EndNotePrinting();
      }
    }
    private void StartNotePrinting(string number, string subject, string note)
    {
      GuardPrintDocument();

      Number = number;
      Subject = subject;
      NoteText = note;

      if (!string.IsNullOrEmpty(NoteText))
      {
        // Splitting on '\n' leaves a trailing '\r' on each line of CRLF text, so an empty CRLF
        // line becomes the lone "\r" that PrintNoteText treats as a paragraph gap.
        NoteTextLines = NoteText.Split('\n');
      }
      CurrentIndex = 0;
      CurrentY = 0;
      LineHeight = 0;

      // Print raises PrintPage once for each page while the handler keeps setting HasMorePages to
      // true.
      PrintDocument.PrintPage += PrintNotePage;
      PrintDocument.Print();
    }

    private void EndNotePrinting()
    {
      if (PrintFont != null)
      {
        PrintFont.Dispose();
        PrintFont = null;
      }

      Number = null;
      Subject = null;
      NoteText = null;
      NoteTextLines = null;
      CurrentIndex = 0;
      LineHeight = 0;
      CurrentY = 0;

      if (PrintDocument != null)
      {
        PrintDocument.Dispose();
        PrintDocument = null;
      }
    }

    #endregion initial print data output

    #region closure print method

    /// <summary>
    /// Runs once per page; every page repeats the header, document info and separator before it
    /// continues the note text.
    /// </summary>
    private void PrintNotePage(object sender, PrintPageEventArgs e)
    {
      PreparePrinting(e);

      PrintPageHeader(e);
      PrintDocumentinfo(e);
      PrintSeparator(e);

      // Note printing works on a copy of CurrentIndex and the advanced value is stored, so after a
      // page break CurrentIndex points at the first line that did not fit.
      Int32 pageLineIndex = CurrentIndex;
      PrintNoteText(e, ref pageLineIndex);
      CurrentIndex = pageLineIndex;

      return;
    }

    private void PreparePrinting(PrintPageEventArgs e)
    {
      if (PrintFont != null)
      {
        PrintFont.Dispose();
      }
      PrintFont = new Font("Segoe UI", DefaultFontSize);
      // LineHeight is the font height on this page's Graphics rounded up, so 17.3 becomes 18; it
      // spaces the info rows and the paragraph gaps.
      LineHeight = (int)Math.Ceiling(PrintFont.GetHeight(e.Graphics));
    }

    private void PrintPageHeader(PrintPageEventArgs pageArgs)
    {
      // Sets DMS Classic as Page header
      pageArgs.Graphics.DrawString("PELDEREL classic", PrintFont, Brushes.Black, DefaultMargin, DefaultMargin);
      // The logo is right-aligned against the margin width and drawn 34 units above the margin, at
      // y 16.
      pageArgs.Graphics.DrawImage(DmsLogo, new Point(pageArgs.MarginBounds.Width - DmsLogo.Width, DefaultMargin - 34));

      // Sets an underline beneath Page header
      CurrentY = (DefaultMargin - 25) + DmsLogo.Height;
      // For a logo 48 units high, the rule is drawn at y 25 + 48 = 73, and the pen width of 1 then
      // moves CurrentY to 74.
      pageArgs.Graphics.DrawLine(Pens.Black, DefaultMargin, CurrentY, pageArgs.MarginBounds.Right - DefaultMargin, CurrentY);
      CurrentY = CurrentY + Convert.ToInt32(Pens.Black.Width); // this is place for line thickness
    }

    private void PrintDocumentinfo(PrintPageEventArgs pageArgs)
    {
      // One blank line separates the header rule from the document number row.
      CurrentY = CurrentY + LineHeight;

      // Print number and the dokument value
      SizeF measureDokNr = pageArgs.Graphics.MeasureString("Dok.-Nr.:", PrintFont);
      pageArgs.Graphics.DrawString("Dok.-Nr.:", PrintFont, Brushes.Black, DefaultMargin, CurrentY);
      // Both values start at the same x, 50 + width of the number label + 50, which is 160 for a
      // 60-unit label, so the number and subject line up.
      pageArgs.Graphics.DrawString(Number, PrintFont, Brushes.Black, DefaultMargin + measureDokNr.Width + DefaultMargin, CurrentY);

      // Paddings
      CurrentY = CurrentY + LineHeight;
      CurrentY = CurrentY + LineHeight;

      // Print subject and the subject value
      pageArgs.Graphics.DrawString("Betreff:", PrintFont, Brushes.Black, DefaultMargin, CurrentY);
      pageArgs.Graphics.DrawString(Subject, PrintFont, Brushes.Black, DefaultMargin + measureDokNr.Width + DefaultMargin, CurrentY);

      // Padding
      CurrentY = CurrentY + LineHeight + 10;
    }

    private void PrintSeparator(PrintPageEventArgs pageArgs)
    {
      // Print a line between information and note
      pageArgs.Graphics.DrawLine(Pens.Black, DefaultMargin, CurrentY, pageArgs.MarginBounds.Right - DefaultMargin, CurrentY);

      // Padding
      CurrentY = CurrentY + Convert.ToInt32(Pens.Black.Width);  // this is place for line thickness
      CurrentY = CurrentY + LineHeight;
    }

    private void PrintNoteText(PrintPageEventArgs pageArgs, ref int lineIndex)
    {
      // For an empty note, only the header part is printed and HasMorePages stays unset, so
      // printing ends after one page.
      if (string.IsNullOrEmpty(NoteText) == true || NoteTextLines == null || NoteTextLines.Length == 0)
      {
        return;
      }

      // if all lines printed before, only remaining lines will be printed
      for (int i = lineIndex; i < NoteTextLines.Length; i++)
      {
        // extra paragraph condition
        if (string.Equals(NoteTextLines[i], "\r"))
        {
          // A line that is only '\r' adds one line height of space without being measured or
          // checked against the page end.
          CurrentY = CurrentY + LineHeight;
          // lineIndex and i start equal and are incremented together, so NoteTextLines[lineIndex]
          // is always line i.
          ++lineIndex;
          continue;
        }

        // This is the space left above the bottom margin minus another 50 units; for example,
        // Bottom 1050 and CurrentY 300 leave 700.
        int restHeight = pageArgs.MarginBounds.Bottom - CurrentY - DefaultMargin;
        // only note-text-box right-left and page
        // bottom-top task region height needed 
        SizeF size = new SizeF(pageArgs.MarginBounds.Right - 100, restHeight);

        // measure all remaining text in current box
        // height not included 
        SizeF sizeOfText = pageArgs.Graphics.MeasureString(NoteTextLines[lineIndex], PrintFont, size);

        // if measured height smaller then task region
        // means all text in current box could printed
        // else need next box - set has more pages true
        // the first line of a page is always drawn, so a line taller than a page cannot stall
        if (sizeOfText.Height < size.Height || i == CurrentIndex)
        {
          // The line is drawn wrapped inside a rectangle sized by its measurement, so a long line
          // takes several rows and CurrentY advances by its full height.
          pageArgs.Graphics.DrawString(NoteTextLines[lineIndex], // add next remain line
                                       PrintFont,
                                       Brushes.Black,
                                       new RectangleF(DefaultMargin, CurrentY,
                                       sizeOfText.Width, sizeOfText.Height));

          CurrentY = CurrentY + (int)sizeOfText.Height;
          ++lineIndex;
        }
        else
        {
          // next page - memorize current remain line
          pageArgs.HasMorePages = true;
          // Returning without advancing lineIndex makes the next page begin with this same line.
          return;
        }
      }

      return;
    }
    #endregion closure print method
  }
  /// <summary>
  /// Bindable copy of the dialog's number, subject and note; every setter raises PropertyChanged,
  /// even when the value is unchanged.
  /// </summary>
  public sealed class NoteDialogViewModel : System.ComponentModel.INotifyPropertyChanged
  {
    internal static NoteDialogViewModel FromStateHandlerModel(Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts.IDmsNoteDialogStateHandler stateHandler)
    {
      if (stateHandler == null)
      {
        throw new ArgumentNullException("stateHandler", "NO state-handler!");
      }

      // NoteText is seeded from OriginalNoteText; the edited text goes back only through
      // ToStateHandler.
      return new NoteDialogViewModel
      {
        Number = stateHandler.Number,
        Subject = stateHandler.Subject,
        NoteText = stateHandler.OriginalNoteText
      };
    }

    /// <inheritdocs/>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public string Number
    {
      get { return _number; }
      set
      {
        _number = value;
        FirePropertyChanged("Number");
      }
    }

    public string Subject
    {
      get { return _subject; }
      set
      {
        _subject = value;
        FirePropertyChanged("Subject");
      }
    }

    public string NoteText
    {
      get { return _noteText; }
      set
      {
        _noteText = value;
        FirePropertyChanged("NoteText");
      }
    }

    internal void ToStateHandler(Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts.IDmsNoteDialogStateHandler stateHandler)
    {
      // Only the note text is written back, into ResultingNoteText; changes to the number or
      // subject are not passed back.
      stateHandler.ResultingNoteText = NoteText;

      return;
    }

    private string _number;
    private string _subject;
    private string _noteText;

    public NoteDialogViewModel()
    { }

    private void FirePropertyChanged(params string[] propertyNames)
    {
      if (propertyNames == null)
      {
        return;
      }

      // local copy because of multithreading
      var handler = PropertyChanged;
      // With no subscribers, nothing is raised.
      if (handler == null)
      {
        return;
      }

      // Each name gets its own event args; a handler that fails for one name is recorded and the
      // remaining names are still raised, while system exceptions propagate.
      foreach (var propertyName in propertyNames)
      {
        var args = new System.ComponentModel.PropertyChangedEventArgs(propertyName);

        try
        {
          handler(this, args);
        }
        catch (Exception ex)
        {
          if (DmsExceptionHelper.IsSystemException(ex))
          {
            throw;
          }

          Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(
            Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ExceptionCatched,
            Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.ViewModelFirePropertyChanged,
            Torderel.PeldeRel.AppComponents.TraceCategory.Microparts, ex);
        }
      }

      return;
    }
  }
}
