/*
 * Runs a modal progress window whose main text, sub text, two progress bars, wait symbol and
 * cancel button are switched on or off by constructor arguments and properties. Each layout
 * property setter calls CalculateSize, which rebuilds the form's height and width from the sizes
 * captured in the constructor, while the Load handler moves the controls and shows or hides them
 * once. A close attempt by the user becomes a cancel request: OnFormClosing keeps the form open
 * and raises Canceling and then Canceled. Only CloseForm, which sets closeRequested, lets the
 * window actually close. Once OnFormClosed sets isClosed, the text and step setters and RefreshUI
 * do nothing.
 */
#region Using-Direktiven

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;

#endregion

namespace Torderel.PeldeRel.AppComponents.Presentation
{
    #region WaitForm
    internal sealed partial class WaitForm : Form
    {
        /// <summary>
        /// Text put into the visible status box, or into the main box when both are visible, once
        /// OnFormClosing accepts a cancel request.
        /// </summary>
        private const string CancelMessage = "Der Vorgang wird abgebrochen.";
        /// <summary>
        /// Horizontal gap in pixels between the wait symbol's right edge and the status text;
        /// CalculateSize also subtracts it from the width of centered status text.
        /// </summary>
        private const int IdentStatusTextFromWaitSymbol = 3;

        /// <summary>
        /// Form size right after the font change in the constructor; CalculateSize always starts
        /// from it, so repeated calls don't pile up adjustments.
        /// </summary>
        private readonly Size          initialSize;
        /// <summary>
        /// Position of the wait symbol as the designer places it, the base for its vertical
        /// centering offset.
        /// </summary>
        private readonly Point         initialWaitSymbolLocation;
        private readonly ProgressStyle progressStyle;
        /// <summary>
        /// True unless the constructor says otherwise; it decides whether user close attempts
        /// become cancel requests or are refused outright.
        /// </summary>
        private readonly bool          showCancelButton = true;
        /// <summary>
        /// closeRequested is set only by CloseForm and is the one way past OnFormClosing's veto;
        /// isClosed and isShown follow the Closed and Shown events.
        /// </summary>
        private          bool          closeRequested, isClosed, isShown;
        /// <summary>
        /// Source of the wait image, cleared again in Dispose.
        /// </summary>
        private          UIWorkItem    parentWorkItem;
        /// <summary>
        /// The sub text starts hidden and the wait symbol shown, so a new form sizes itself without
        /// the sub text.
        /// </summary>
        private          bool          showSubProgressText, showWaitSymbol = true;
        /// <summary>
        /// Text box sizes captured after the font change; CalculateSize and
        /// HideControlsAndCalculatePositions measure growth and shrinkage against them.
        /// </summary>
        private          Size          statusTextInitialSize;
        /// <summary>
        /// Starts at the enum default; the sub bar is shown only when this is not
        /// ProgressStyle.None.
        /// </summary>
        private          ProgressStyle subProgressStyle;
        private          Size          subStatusTextInitialSize;
        /// <summary>
        /// Form size before and after the default font is applied; their ratio is the factor
        /// CalculateScaleSize applies to text sizes given by callers.
        /// </summary>
        private          Size          unscaledFormSize, scaledFormSize;

        #region constructors and destructors
        /// <summary>
        /// Keeps the field defaults: no parent work item, cancel button shown, progressStyle at its
        /// enum default, and no size baselines captured.
        /// </summary>
        public WaitForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the fields are set before InitializeComponent, unscaledFormSize is
        /// read before the font is replaced and scaledFormSize after it, and the initial sizes are
        /// taken last, so CalculateSize compares against the scaled layout.
        /// </summary>
        public WaitForm(UIWorkItem parentWorkItem, bool showCancelButton, ProgressStyle progressStyle)
        {
            this.parentWorkItem = parentWorkItem;
            this.showCancelButton = showCancelButton;
            this.progressStyle = progressStyle;
            InitializeComponent();
            unscaledFormSize = this.Size;
            this.Font = FontScaling.DefaultFont;
            if (this.parentWorkItem != null)
            {
                // The wait image comes from the work item's resource data service, so without a
                // parent work item the picture box stays empty.
                Torderel.Framework.ResourceDataModel.IResourceDataManager attachedResourceData = this.parentWorkItem.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>();

                pictureBoxWaitSymbol.Image = attachedResourceData.Get<Bitmap>(@"Feedback.ModalDialogWorking_Image");

                this.parentWorkItem.Terminated += OnParentWorkItemTerminated;
            }

            this.scaledFormSize = this.Size;

            // set the initial Size
            this.statusTextInitialSize = textBoxStatusText.Size;
            this.subStatusTextInitialSize = textBoxSubStatusText.Size;
            this.initialSize = this.Size;
            this.initialWaitSymbolLocation = pictureBoxWaitSymbol.Location;

            // Sizes the form once for the constructor's progressStyle and showCancelButton; the
            // property setters repeat this on every change.
            CalculateSize();
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Detaches from the parent work item's Terminated event and drops the reference the first
        /// time it is disposed with disposing true; clearing parentWorkItem makes any later call
        /// skip that block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !this.IsDisposed && this.parentWorkItem != null)
            {
                this.parentWorkItem.Terminated -= OnParentWorkItemTerminated;
                this.parentWorkItem = null;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region protected methods
        /// <summary>
        /// User close attempts, from the close box or the cancel button, never close the form:
        /// without a cancel button they are refused, otherwise they become one cancel request.
        /// e.Cancel ends up false only after CloseForm has set closeRequested.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            // After a cancel has been accepted, further user close attempts are refused without
            // raising the events again.
            if (this.IsCanceled && !this.closeRequested)
            {
                // abort the close cancel operation was requested
                e.Cancel = true;
            }
            else
            {
                // check if the close operation is beeing requested from outside
                if (!this.closeRequested)
                {
                    if (!this.showCancelButton)
                    {
                        // abort the close cancel operation was requested
                        e.Cancel = true;
                    }
                    else
                    {
                        // send cancel event if there is an event subscriber
                        var canceleventargs = new CancelEventArgs(false);

                        // The finally block still makes the decision if a Canceling handler
                        // throws; the exception then propagates after it.
                        try
                        {
                            if (this.Canceling != null)
                            {
                                this.Canceling(this, canceleventargs);
                            }
                        }
                        finally
                        {
                            // check if the action is aborted by an event subscriber
                            if (canceleventargs.Cancel)
                            {
                                // A subscriber set Cancel to veto the request, so the form stays
                                // open and IsCanceled stays false; the user can try again.
                                e.Cancel = true;
                            }
                            else
                            {
                                // abort the close cancel operation was requested
                                e.Cancel = true;

                                // The form stays open in this branch too; it shows the canceled
                                // state and waits for CloseForm.
                                this.IsCanceled = true;

                                // change the form representation to demonstrate the canceled operation
                                if (this.textBoxStatusText.Visible && this.textBoxSubStatusText.Visible)
                                {
                                    // With both boxes visible the message goes to the main box and
                                    // the sub box is cleared; with only one visible, that one gets
                                    // it.
                                    textBoxStatusText.Text = CancelMessage;
                                    textBoxSubStatusText.Text = string.Empty;
                                }
                                else if (this.textBoxStatusText.Visible)
                                {
                                    textBoxStatusText.Text = CancelMessage;
                                }
                                else if (this.textBoxSubStatusText.Visible)
                                {
                                    textBoxSubStatusText.Text = CancelMessage;
                                }

                                RefreshUI();
                                // Disabling the button stops further clicks; later close-box
                                // attempts are refused by the IsCanceled check above.
                                this.buttonCancel.Enabled = false;

                                // came the cancel operation successfully tell all subscribers
                                if (this.Canceled != null)
                                {
                                    // Raised only after the UI already shows the canceled state.
                                    this.Canceled(this, EventArgs.Empty);

                                }
                            }
                        }
                    }
                }

                // explicit handling has requested that the form should be closed (nothing to do here)
                if (closeRequested)
                {
                    // Overrides any veto set above, including one from a Canceling handler,
                    // because the close came from CloseForm.
                    e.Cancel = false;
                }
            }

            base.OnFormClosing(e);
        }


        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // From here on the guarded setters and RefreshUI ignore updates.
            isClosed = true;
            base.OnFormClosed(e);
        }


        /// <summary>
        /// Repaints the wait symbol each time the form is activated, unless the symbol has been
        /// turned off.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (this.showWaitSymbol)
            {
                //refresh wait image
                pictureBoxWaitSymbol.Invalidate();
            }
            base.OnActivated(e);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Converts a size given in designer units to the current scale, using the ratio
        /// scaledFormSize/unscaledFormSize on each axis and truncating. Example: if the form went
        /// from 376x158 to 470x198, a requested 353x20 becomes (int)(353*1.25)=441 by
        /// (int)(20*1.253)=25. When the two sizes are equal, the size is returned unchanged.
        /// </summary>
        private Size CalculateScaleSize(Size currentSize)
        {
            if (this.unscaledFormSize.Height != this.scaledFormSize.Height || 
                this.unscaledFormSize.Width != this.scaledFormSize.Width)
            {
                var scaleFactorHeight = this.scaledFormSize.Height / (double)this.unscaledFormSize.Height;
                var scaleFactorWidth = this.scaledFormSize.Width / (double)this.unscaledFormSize.Width;
                return new Size((int)(currentSize.Width * scaleFactorWidth), (int)(currentSize.Height * scaleFactorHeight));
            }
            return currentSize;
        }


        /// <summary>
        /// Recomputes the form size from initialSize for the current option flags and text box
        /// sizes, sets both progress bar styles, and places the status text next to the wait
        /// symbol. It reads control positions as they are at the moment of the call, so the result
        /// depends on whether the Load handler has already moved controls.
        /// </summary>
        private void CalculateSize()
        {
            // set the initial values
            Size = initialSize;
            int formHeight = Size.Height;
            int formWidth = Size.Width;

            // adjust the height and width if the status text height are changed
            if (textBoxStatusText.Size.Height != statusTextInitialSize.Height)
            {
                formHeight -= statusTextInitialSize.Height;
                formHeight += textBoxStatusText.Size.Height;
            }

            // add the height for progress bar or remove it if progress bar are not visible
            switch (progressStyle)
            {
                // A visible style only sets the bar style; initialSize already includes the bar's
                // space.
                case ProgressStyle.Segmented:
                {
                    progressBar.Style = ProgressBarStyle.Blocks;
                }
                break;
                case ProgressStyle.Marquee:
                {
                    progressBar.Style = ProgressBarStyle.Marquee;
                }
                break;
                case ProgressStyle.Continuous:
                {
                    progressBar.Style = ProgressBarStyle.Continuous;
                }
                break;
                // With the designer layout this removes the 6-pixel gap (44 - 38) plus the
                // 21-pixel panel, 27 pixels in all.
                default:
                {
                    // hide progress bar; reduce the height with the initial size of the progress bar
                    formHeight -= panelProgressBar.Top - textBoxStatusText.Bottom;
                    formHeight -= panelProgressBar.Height;
                }
                break;
            }

            // add the height for sub status texts or remotes it if sub progress text are not visible
            if (!showSubProgressText)
            {
                // lower progress bar text if no progress bar are visible
                if (subProgressStyle == ProgressStyle.None)
                {
                    // The gap above the sub text is removed only when the sub bar is hidden as
                    // well; with designer values that is 73 - 65 = 8 pixels.
                    formHeight -= textBoxSubStatusText.Top - panelProgressBar.Bottom;
                }

                // With designer values this removes 20 for the box and 96 - 93 = 3 for the gap
                // below it.
                formHeight -= textBoxSubStatusText.Height;
                formHeight -= panelProgressBarSub.Top - textBoxSubStatusText.Bottom;
            }
            else if (textBoxSubStatusText.Size.Height != subStatusTextInitialSize.Height)
            {
                // When the sub text is shown, only its change against the captured height counts.
                formHeight -= subStatusTextInitialSize.Height;
                formHeight += textBoxSubStatusText.Size.Height;
            }

            // compared to the titlebar, the main text box and the progress bar text are the referenced size
            //  should be changes
            // try to calculate the width of the main text box if there are changes for the width
            int statusTextWidthDifference = textBoxStatusText.Width - statusTextInitialSize.Width;
            int subStatusTextWidthDifference = 0;

            // check if the sub status text should be handled
            // the difference are only valid if the status width differences are greater as 0 and sub status text are visible
            if (showSubProgressText)
            {
                // The sub text width only counts while the sub text is shown; otherwise its
                // difference stays 0.
                subStatusTextWidthDifference = textBoxSubStatusText.Width - subStatusTextInitialSize.Width;
            }

            // which width difference is the max
            int maximumWidthDifference = (statusTextWidthDifference > subStatusTextWidthDifference)
                ? statusTextWidthDifference
                : subStatusTextWidthDifference;

            // check if the size of textbox are changed else the form stay in the same size
            if (maximumWidthDifference > 0)
            {
                // The form only widens: a status box widened from 353 to 453 adds 100 pixels,
                // while narrower boxes leave the width at initialSize.
                formWidth += maximumWidthDifference;
            }

            // check if the wait symbol must be handled, if TRUE then adapt the position 
            // of the wait symbol and the text box as well
            if (showWaitSymbol)
            {
                // wait symbol must be bigger as the status text box, then we must adapt the status text box
                if (pictureBoxWaitSymbol.Height < textBoxStatusText.Height)
                {
                    // Centers the symbol against the status box: a 60-pixel box and a 32-pixel
                    // symbol give 30 - 16 = 14, so the symbol sits 14 pixels below its designer Y.
                    // If the symbol is not smaller than the box, its location is left as it is.
                    int waitSymbolLocY = textBoxStatusText.Height / 2 - pictureBoxWaitSymbol.Height / 2;

                    this.pictureBoxWaitSymbol.Location = new Point(this.initialWaitSymbolLocation.X,
                                                             this.initialWaitSymbolLocation.Y + waitSymbolLocY);
                }

                // The status text starts after the symbol plus the gap: with designer values 6 +
                // 32 + 3 = 41.
                this.textBoxStatusText.Location = new Point(pictureBoxWaitSymbol.Location.X + pictureBoxWaitSymbol.Width + IdentStatusTextFromWaitSymbol,
                                                            this.textBoxStatusText.Location.Y);    
            }
            else
            {
                // Without the symbol the status text takes over the symbol's left edge.
                this.textBoxStatusText.Location = new Point(this.pictureBoxWaitSymbol.Location.X, 
                                                            this.textBoxStatusText.Location.Y);
            }

            // add the height for sub progress bar or remotes it if progress bar sub are not visible
            switch (subProgressStyle)
            {
                // Same style mapping as for the main bar.
                case ProgressStyle.Segmented:
                {
                    this.progressBarSub.Style = ProgressBarStyle.Blocks;
                }
                break;
                case ProgressStyle.Marquee:
                {
                    this.progressBarSub.Style = ProgressBarStyle.Marquee;
                }
                break;
                case ProgressStyle.Continuous:
                {
                    this.progressBarSub.Style = ProgressBarStyle.Continuous;
                }
                break;
                default:
                {
                    // hide progress bar sub; reduce the height with the initial size of the progress bar
                    formHeight -= panelProgressBarSub.Height;

                    if (!showCancelButton)
                    {
                        formHeight -= buttonCancel.Top - panelProgressBarSub.Bottom;
                    }
                }
                break;
            }

            // add the height for the cancel button
            if (!showCancelButton)
            {
                // remove the cancel button space from the form
                formHeight -= buttonCancel.Height;
            }

            // add the height of the titlebar and an small bottom margin at the form
            if (ShowTitleBar)
            {
                // ShowTitleBar reads FormBorderStyle, which the designer leaves at None, so this
                // branch applies only after ShowTitleBar has been set to true.
                formHeight += SystemInformation.CaptionHeight + 4;
            }

            this.Height = formHeight;
            this.Width = formWidth;
            
            // resize the status texts if the wait symbol is visable
            if (this.showWaitSymbol && this.textBoxStatusText.TextAlign == HorizontalAlignment.Center)
            {
                // Centered text next to the symbol is narrowed by two symbol widths and the gap,
                // so its center stays close to the bar's center: with designer widths 357 - 64 - 3
                // = 290, spanning 41 to 331.
                this.textBoxStatusText.Width = this.panelProgressBar.Width - this.pictureBoxWaitSymbol.Width * 2 - IdentStatusTextFromWaitSymbol;
            }
            else
            {
                this.textBoxStatusText.Width = this.panelProgressBar.Width;
            }

            // The sub text always takes the main bar's width, whatever the alignment.
            this.textBoxSubStatusText.Width = this.panelProgressBar.Width;
        }


        /// <summary>
        /// Runs once, from the Load handler. It computes all new locations from the current
        /// positions first and applies them only afterwards, so every calculation sees the
        /// positions from before this call. It then shows or hides each control by the option
        /// flags; visibility is set nowhere else, so flags changed after Load affect only the size
        /// that CalculateSize computes. Point.Empty stands for leaving a control in place.
        /// </summary>
        private void HideControlsAndCalculatePositions()
        {
            Point subStatusTextLocation = Point.Empty;
            Point progressBarSubLocation = Point.Empty;
            Point progressBarLocation = Point.Empty;
            // Positive values mean a box has grown since the constructor; a main status box of 40
            // pixels against 20 captured gives 20, and the main bar moves down by 20.
            int statusTextDifference = textBoxStatusText.Height - statusTextInitialSize.Height;
            int subStatusTextDifference = textBoxSubStatusText.Height - subStatusTextInitialSize.Height;

            // only handle it if difference are greater then 0
            if (statusTextDifference > 0)
            {
                // adjust progress bar position
                progressBarLocation = new Point(panelProgressBar.Location.X,
                                          panelProgressBar.Location.Y + statusTextDifference);
            }

            // adjust position of the sub status text 
            if (showSubProgressText && progressStyle == ProgressStyle.None)
            {
                subStatusTextLocation = new Point(textBoxSubStatusText.Location.X, 
                                                  progressBarLocation.IsEmpty ? panelProgressBar.Location.Y : progressBarLocation.Y);
            }
            else if (statusTextDifference > 0)
            {
                subStatusTextLocation = new Point(textBoxSubStatusText.Location.X,
                                            textBoxSubStatusText.Location.Y + statusTextDifference);
            }

            // adjust position of the sub progress
            if (progressStyle == ProgressStyle.None && !showSubProgressText)
            {
                // With neither main bar nor sub text, the sub bar moves up into the main bar's
                // unmoved slot, Y 44 in the designer.
                progressBarSubLocation = new Point(panelProgressBarSub.Location.X,
                                                   panelProgressBar.Location.Y);
            }
            else if (progressStyle == ProgressStyle.None || !showSubProgressText)
            {
                // With exactly one of the two hidden, the sub bar moves up to the sub text's new
                // Y, or to its current Y when the sub text isn't moved.
                if (!subStatusTextLocation.IsEmpty)
                {
                    progressBarSubLocation = new Point(panelProgressBarSub.Location.X,
                                                       subStatusTextLocation.Y);
                }
                else
                {
                    progressBarSubLocation = new Point(panelProgressBarSub.Location.X,
                                                       textBoxSubStatusText.Location.Y);
                }
            }
            else
            {
                // With both shown, the sub bar moves down by the total growth of the two boxes,
                // and shrinking is ignored: growth of 20 and 10 moves it from 96 to 126.
                int subProgressMoveDifference = 0;

                if (statusTextDifference > 0)
                {
                    subProgressMoveDifference += statusTextDifference;
                }
                if (subStatusTextDifference > 0)
                {
                    subProgressMoveDifference += subStatusTextDifference;
                }

                if (subProgressMoveDifference > 0)
                {
                    progressBarSubLocation = new Point(panelProgressBarSub.Location.X,
                                                       panelProgressBarSub.Location.Y + subProgressMoveDifference);
                }
            }

            // move or set new label for progress bar
            if (!progressBarLocation.IsEmpty)
            {
                panelProgressBar.Location = progressBarLocation;
            }
            if (!subStatusTextLocation.IsEmpty)
            {
                textBoxSubStatusText.Location = subStatusTextLocation;
            }

            // move or set new progress bar sub
            if (!progressBarSubLocation.IsEmpty)
            {
                panelProgressBarSub.Location = progressBarSubLocation;
            }

            // update visible wait symbol
            if (!showWaitSymbol)
            {
                pictureBoxWaitSymbol.Hide();
            }
            else
            {
                pictureBoxWaitSymbol.Show();
            }

            // update visible status bar
            if (progressStyle == ProgressStyle.None)
            {
                panelProgressBar.Hide();
            }
            else
            {
                panelProgressBar.Show();
            }

            // update visible sub status bar
            if (!showSubProgressText)
            {
                textBoxSubStatusText.Hide();
            }
            else
            {
                textBoxSubStatusText.Show();
            }

            // update visible sub progress bar
            if (subProgressStyle == ProgressStyle.None)
            {
                panelProgressBarSub.Hide();
            }
            else
            {
                panelProgressBarSub.Show();
            }

            // update cancel button
            if (!showCancelButton)
            {
                buttonCancel.Hide();
            }
            else
            {
                buttonCancel.Show();
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// The only way to really close the form: closeRequested is set first, so OnFormClosing
        /// lets the close through and skips the cancel events. From a non-UI thread the close goes
        /// through Invoke, which blocks until it has run on the UI thread.
        /// </summary>
        public void CloseForm()
        {
            if (InvokeRequired)
            {
                closeRequested = true;
                Invoke((MethodInvoker) Close);
            }
            else
            {
                closeRequested = true;
                Close();
            }
        }



        /// <summary>
        /// Only queues repaints of the visible controls; it does nothing once the form is disposed
        /// or closed.
        /// </summary>
        public void RefreshUI()
        {
            if (!this.IsDisposed && !this.IsClosed)
            {
                if (this.pictureBoxWaitSymbol.Visible)
                {
                    //refresh wait image
                    this.pictureBoxWaitSymbol.Invalidate();
                }

                if (this.textBoxStatusText.Visible)
                {
                    //refresh status text
                    this.textBoxStatusText.Invalidate();
                }

                if (this.textBoxSubStatusText.Visible)
                {
                    // refresh status text sub
                    this.textBoxSubStatusText.Invalidate();
                }

                if (this.progressBar.Visible)
                {
                    //refresh progress bar
                    this.progressBar.Invalidate();
                }

                if (this.progressBarSub.Visible)
                {
                    //refresh progress bar sub
                    this.progressBarSub.Invalidate();
                }
            }
        }
        #endregion

        #region public properties
        /// <summary>
        /// Set only when OnFormClosing accepts a cancel request, and never reset.
        /// </summary>
        public bool IsCanceled
        {
            get;
            private set;
        }

        /// <summary>
        /// Set by the Shown handler; while it is false the text and step setters skip the immediate
        /// repaint.
        /// </summary>
        public bool IsShown
        {
            get { return isShown; }
            set { isShown = value; }
        }

        /// <summary>
        /// Set by OnFormClosed; it guards the text, title and step setters and RefreshUI.
        /// </summary>
        public bool IsClosed
        {
            get { return isClosed; }
            set { isClosed = value; }
        }

        /// <summary>
        /// This and the layout setters below recompute the size only when the value actually
        /// changes.
        /// </summary>
        public bool ShowWaitSymbol
        {
            get { return showWaitSymbol; }
            set
            {
                if (showWaitSymbol != value)
                {
                    showWaitSymbol = value;

                    CalculateSize();
                }
            }
        }

        public bool ShowSubProgressText
        {
            get { return showSubProgressText; }
            set
            {
                if (showSubProgressText != value)
                {
                    showSubProgressText = value;

                    CalculateSize();
                }
            }
        }

        public ProgressStyle SubProgressStyle
        {
            get { return subProgressStyle; }
            set
            {
                if (subProgressStyle != value)
                {
                    subProgressStyle = value;

                    CalculateSize();
                }
            }
        }

        /// <summary>
        /// Takes a size in designer units and scales it before comparing and applying it, so
        /// setting the same value twice resizes only once.
        /// </summary>
        public Size StatusTextSize
        {
            get { return textBoxStatusText.Size; }
            set
            {
                Size scaledSize = this.CalculateScaleSize(value);

                if (!scaledSize.Equals(textBoxStatusText.Size))
                {
                    textBoxStatusText.Size = scaledSize;

                    CalculateSize();
                }
            }
        }

        /// <summary>
        /// Alignment affects the layout because CalculateSize narrows the status text next to the
        /// wait symbol only when it is centered.
        /// </summary>
        public HorizontalAlignment StatusTextAlignment
        {
            get { return textBoxStatusText.TextAlign; }
            set
            {
                if (!value.Equals(textBoxStatusText.TextAlign))
                {
                    textBoxStatusText.TextAlign = value;

                    CalculateSize();
                }
            }
        }

        /// <summary>
        /// Only swaps the font; unlike the other layout setters it does not call CalculateSize.
        /// </summary>
        public bool StatusTextBold
        {
            get { return textBoxStatusText.Font.Bold; }
            set
            {
                if (textBoxStatusText.Font.Bold != value)
                {
                    var newFont = new Font(textBoxStatusText.Font, value ? FontStyle.Bold : FontStyle.Regular);
                    textBoxStatusText.Font = newFont;
                }
            }
        }

        public Size SubStatusTextSize
        {
            get { return textBoxSubStatusText.Size; }
            set
            {
                Size scaledSize = this.CalculateScaleSize(value);

                if (!scaledSize.Equals(textBoxSubStatusText.Size))
                {
                    textBoxSubStatusText.Size = scaledSize;

                    CalculateSize();
                }
            }
        }

        public HorizontalAlignment SubStatusTextAlignment
        {
            get { return textBoxSubStatusText.TextAlign; }
            set
            {
                if (!value.Equals(textBoxSubStatusText.TextAlign))
                {
                    textBoxSubStatusText.TextAlign = value;

                    CalculateSize();
                }
            }
        }

        public bool SubStatusTextBold
        {
            get { return textBoxSubStatusText.Font.Bold; }
            set
            {
                if (textBoxSubStatusText.Font.Bold != value)
                {
                    var newFont = new Font(textBoxSubStatusText.Font, value ? FontStyle.Bold : FontStyle.Regular);
                    textBoxSubStatusText.Font = newFont;
                }
            }
        }

        /// <summary>
        /// Switches between a fixed single border and none. The control box is turned on only when
        /// a cancel button is shown, so the close box, which goes through OnFormClosing, appears
        /// only when user cancels are allowed. The size is recalculated even if the value is
        /// unchanged, adding or removing the caption height.
        /// </summary>
        public bool ShowTitleBar
        {
            get { return FormBorderStyle != FormBorderStyle.None; }
            set
            {
                FormBorderStyle = (value) ? FormBorderStyle.FixedSingle : FormBorderStyle.None;
                ControlBox = (showCancelButton && FormBorderStyle != FormBorderStyle.None) ? true : false;
                CalculateSize();
            }
        }

        /// <summary>
        /// Null or empty titles and changes after closing are ignored.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set
            {
                if (!IsClosed && !string.IsNullOrEmpty(value))
                {
                    this.Text = value;

                    // Update paints the invalidated areas right away, so the change shows even
                    // while the UI thread is busy and not pumping messages; it is skipped until
                    // the form has been shown.
                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }

        public string StatusText
        {
            get { return textBoxStatusText.Text; }
            set
            {
                // Null, unchanged and after-close values are ignored. The check compares the raw
                // value with the converted stored text, so a value containing \n never matches and
                // is written again each time; a value that already contains \r\n becomes \r\r\n.
                if (!IsClosed && value != null && textBoxStatusText.Text != value)
                {
                    // special: must be replaced because of the other line breaks in the messages collection
                    textBoxStatusText.Text = value.Replace("\n", "\r\n");

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public string SubStatusText
        {
            get { return textBoxSubStatusText.Text; }
            set
            {
                // Same rules and line-break conversion as StatusText.
                if (!IsClosed && value != null && textBoxSubStatusText.Text != value)
                {
                    // special: must be replaced because of the other line breaks in the messages collection
                    textBoxSubStatusText.Text = value.Replace("\n", "\r\n");

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public int MaximumSteps
        {
            get { return progressBar.Maximum; }
            set
            {
                // Only closed forms and unchanged values are skipped; range handling is left to
                // the ProgressBar.
                if (!IsClosed && value != progressBar.Maximum)
                {
                    progressBar.Maximum = value;

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public int MinimumSteps
        {
            get { return progressBar.Minimum; }
            set
            {
                if (!IsClosed && value != progressBar.Minimum)
                {
                    progressBar.Minimum = value;

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public int CurrentStep
        {
            get { return progressBar.Value; }
            set
            {
                // Values outside Minimum..Maximum are dropped without notice instead of reaching
                // ProgressBar.Value, which rejects them with an exception; with a range of 0..10,
                // the value 11 is ignored and the bar keeps its value.
                if (!IsClosed && value != progressBar.Value && value >= progressBar.Minimum && value <= progressBar.Maximum)
                {
                    progressBar.Value = value;

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public int SubMaximumSteps
        {
            get { return progressBarSub.Maximum; }
            set
            {
                if (!IsClosed && value != progressBarSub.Maximum)
                {
                    progressBarSub.Maximum = value;

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public int SubMinimumSteps
        {
            get { return progressBarSub.Minimum; }
            set
            {
                if (!IsClosed && value != progressBarSub.Minimum)
                {
                    progressBarSub.Minimum = value;

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }


        public int SubCurrentStep
        {
            get { return progressBarSub.Value; }
            set
            {
                // Same range rule as CurrentStep, checked against the sub bar's limits.
                if (!IsClosed && value != progressBarSub.Value && value >= progressBarSub.Minimum && value <= progressBarSub.Maximum)
                {
                    progressBarSub.Value = value;

                    if (isShown)
                    {
                        this.Update();
                    }
                }
            }
        }
        #endregion

        #region public events
        /// <summary>
        /// Raised when the user tries to close the form while a cancel button is shown; a handler
        /// that sets Cancel to true keeps the operation running.
        /// </summary>
        public event CancelEventHandler Canceling;

        /// <summary>
        /// Raised after a cancel request was accepted and the form switched to the cancel message;
        /// the form itself stays open until CloseForm.
        /// </summary>
        public event EventHandler Canceled;
        #endregion

        #region eventhandler
        /// <summary>
        /// Removing the theme lets the bars draw in their own colors; the main bar's ForeColor is
        /// then set again to the value the designer gives it. Positions are computed here from
        /// whatever sizes and flags were set after construction.
        /// </summary>
        private void SimpleWaitFormLoad(object sender, EventArgs e)
        {
            Win32ApiHelper.RemoveTheme(this.progressBar);

            this.progressBar.ForeColor = Color.FromArgb(221, 232, 176);

            Win32ApiHelper.RemoveTheme(this.progressBarSub);

            // move the controls on the new position
            HideControlsAndCalculatePositions();
        }

        private void SimpleWaitFormShown(object sender, EventArgs e)
        {
            // Turns on the immediate Update calls in the setters.
            isShown = true;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            // Close goes through OnFormClosing, which turns the click into a cancel request
            // instead of closing, because closeRequested is false.
            Close();
        }

        /// <summary>
        /// Closes the dialog if the parent work item is terminated.
        /// </summary>
        private void OnParentWorkItemTerminated(object sender, EventArgs e)
        {
            // base.Dispose() still reaches this class's Dispose(bool) override, which detaches
            // this handler and drops the work item.
            CloseForm();
            base.Dispose();
        }
        #endregion
    }
    #endregion

}
