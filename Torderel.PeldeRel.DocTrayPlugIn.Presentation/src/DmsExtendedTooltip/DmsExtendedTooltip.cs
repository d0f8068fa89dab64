/*
 * Shows a hint panel with text, inline links and a close button next to a bound control, hidden
 * until a show request arrives. SetTooltipContent stores the message and links, and AdjustToolbar
 * rebuilds them as a flow of labels and link labels, then sets the panel height to fit. Show
 * starts a delay timer that a mouse-leave on the bound control can cancel, while ShowImmediatelly
 * skips that timer; both reach ShowAtControl, which positions the panel and hooks the owner form.
 * Once visible, the panel hides on a key press, resize, deactivation, an outside click, a clicked
 * link or the optional auto-hide timer. Every hide goes through OnVisibleChanged, which unhooks
 * the owner form and raises TooltipClosed.
 */
#pragma warning disable RCS1101 // Use 'this.' instead of 'base.'.

namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsExtendedTooltip
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Torderel.PeldeRel.Interface.Common;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.PresentationModel;
  using Torderel.Framework.Windows.Controls;
  using Torderel.Framework.Windows.Forms;

  /// <summary>
  /// A control used for displaying an extended tooltip in a DMS context
  /// </summary>
  public class DmsExtendedTooltip : UserControl
  {
    #region Fields

    /// <summary>
    /// Passed to the resource lookup that loads the close-button icon each time the tooltip is
    /// shown.
    /// </summary>
    private readonly UIWorkItem _workItem;

    /// <summary>
    /// The rectangle defining the borders of the background
    /// </summary>
    private Rectangle _backgroundBorder;

    /// <summary>
    /// The brush used for painting the background
    /// </summary>
    private Brush _backgroundBrush;

    /// <summary>
    /// The color of the tooltip background
    /// </summary>
    private readonly Color _backgroundColor = Color.FromArgb(255, 221, 237, 192);

    /// <summary>
    /// The border color of the tooltip
    /// </summary>
    private readonly Color _borderColor = Color.FromArgb(255, 121, 177, 0);

    /// <summary>
    /// The pen used for painting the background border
    /// </summary>
    private Pen _borderPen;

    /// <summary>
    /// The tooltip displayed message
    /// </summary>
    private string _message;

    /// <summary>
    /// The text shown on the links in the tooltip.
    /// </summary>
    private List<string> _linkTexts;

    /// <summary>
    /// The methods to  be called when the links in the tooltip are clicked
    /// </summary>
    private List<LinkLabelLinkClickedEventHandler> _linkActions;

    /// <summary>
    /// The show timer
    /// </summary>
    private System.Windows.Forms.Timer _showTimer;

    /// <summary>
    ///  The color of the links in the tooltip
    /// </summary>
    private readonly Color _linkColor = Color.FromArgb(255, 48, 98, 0);

    /// <summary>
    /// The delay waited before tooltip appear
    /// </summary>
    private int _delay = 500;

    /// <summary>
    /// Gap in pixels between the bound control's edge and the tooltip, applied by AdjustPosition
    /// above or below the control.
    /// </summary>
    private int _offset = 3;

    /// <summary>
    /// The control on which the tooltip is anchored
    /// </summary>
    private Control _controlToBind;

    /// <summary>
    /// The form this control belongs to
    /// </summary>
    private Form _ownerWindow;

    /// <summary>
    /// The position at which the tooltip appears
    /// </summary>
    private DmsExtendedTooltipPosition _position;

    /// <summary>
    /// The direction to which the tooltip extendes
    /// </summary>
    private DmsExtendedTooltipExpand _expandDirection;

    /// <summary>
    /// The timer used for auto hiding
    /// </summary>
    private System.Windows.Forms.Timer _autoHideTimer;

    /// <summary>
    /// The delay time after which to auto hide the tooltip
    /// </summary>
    private int _autoHideDelay;

    /// <summary>
    /// The native window used for handling the mouse click activity over the owner window.
    /// </summary>
    private NativeWindowListener _listener;

    /// <summary>
    /// Reentrancy guard for AdjustToolbar, which sets Height and so triggers OnResize, which calls
    /// AdjustToolbar again.
    /// </summary>
    private bool _isInLoad;

    /// <summary>
    /// Cached DPI-scaled extra height added to every label and link, filled lazily by Lead.
    /// </summary>
    private int? _lead;

    /// <summary>
    /// Subtraction width for the label dimensions, tricky hackery because of label control implementation
    /// </summary>
    private int _subWidthText = 6;

    /// <summary>
    /// Owns the close button's ToolTip and is disposed in Dispose.
    /// </summary>
    private IContainer components;

    private ExtendedTableLayoutPanel mainLayoutPanel;

    /// <summary>
    /// Holds the generated labels and links in reading order; flow breaks set on labels decide
    /// where rows end.
    /// </summary>
    private FlowLayoutPanel contentFlowPanel;

    private ToolTip toolTipClose;

    private PictureBox buttonTooltipClose;

    #endregion

    #region Private properties

    /// <summary>
    /// Extra vertical space per text row, scaled from 6 logical pixels on first use and reused
    /// after that.
    /// </summary>
    private int Lead
    {
      get
      {
        if (!_lead.HasValue)
        {
          // Computed only once, so a later DPI change is not picked up by this instance.
          _lead = DpiDrawUtil.GetScaledValue(6);
        }
        return _lead.Value;
      }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Occurs when tooltip is closed.
    /// </summary>
    public event EventHandler TooltipClosed;

    /// <summary>
    /// Occurs when tooltip is displayed.
    /// </summary>
    public event EventHandler TooltipShowed;

    /// <summary>
    /// Gets or sets the show delay.
    /// </summary>
    /// <value>
    /// The show delay.
    /// </value>
    public int Delay
    {
      get
      {
        // Milliseconds the show timer waits before a delayed Show displays the tooltip; read only
        // when Show starts the timer.
        return this._delay;
      }

      set
      {
        this._delay = value;
      }
    }

    /// <summary>
    /// Gets or sets the show offset.
    /// </summary>
    /// <value>
    /// The show offset.
    /// </value>
    public int Offset
    {
      get
      {
        return this._offset;
      }

      set
      {
        // A new offset moves the tooltip at once, using the current position, expand direction and
        // bound control.
        this._offset = value;
        // AdjustPosition reads the bound control and Parent, so both must be set before Offset is
        // assigned.
        AdjustPosition();
      }
    }

    /// <summary>
    /// Occurs when tooltip content is changed
    /// </summary>
    public event EventHandler TooltipContentChanged;

    #endregion

    #region ctor

    /// <summary>
      /// Initializes a new instance of the <see cref="DmsExtendedTooltip"/> class.
      /// </summary>
    public DmsExtendedTooltip(UIWorkItem workItem)
    {
      // Kept for DpiHelper resource lookups; the constructor does not otherwise use it.
      _workItem = workItem;
      _backgroundBrush = new SolidBrush(this._backgroundColor);
      _borderPen = new Pen(this._borderColor);
      // Makes a resize repaint the whole surface, so OnPaint redraws the border at the new size.
      this.ResizeRedraw = true;

      int borderOffset = DpiDrawUtil.GetScaledValue(1);
      // Initial border box, recomputed from the current size in every OnPaint.
      _backgroundBorder = new Rectangle(0, 0, this.Width - borderOffset, this.Height - borderOffset);

      _showTimer = new System.Windows.Forms.Timer();
      // Removing before adding leaves the handler attached at most once; the same pattern is used
      // for every event hooked here.
      _showTimer.Tick -= this.OnShowTimerTimeElapsed;
      _showTimer.Tick += this.OnShowTimerTimeElapsed;

      _autoHideTimer = new System.Windows.Forms.Timer();
      _autoHideTimer.Tick -= this.OnAutoHideTimerElapsed;
      _autoHideTimer.Tick += this.OnAutoHideTimerElapsed;

      // Set before the child controls are built, so a newly created tooltip stays hidden until
      // ShowAtControl sets Visible.
      this.Visible = false; // Do not display when creating new instances

      InitializeComponent();

      toolTipClose.SetToolTip(buttonTooltipClose, "Schließen");
    }

    #endregion

    #region Overridden methods

    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.UserControl.Paint" /> event.
    /// </summary>
    /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs" /> that contains the event data.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // DrawRectangle paints one pixel past the given width and height, so the box is one scaled
      // pixel smaller than the control to keep the right and bottom edges visible; for a 300x150
      // control at 100 % DPI the box is 299x149.
      int borderOffset = DpiDrawUtil.GetScaledValue(1);

      this._backgroundBorder.Width = this.Width - borderOffset;
      this._backgroundBorder.Height = this.Height - borderOffset;

      // Clears first, then fills and outlines the same box, so the border is drawn over the fill.
      e.Graphics.Clear(Color.Transparent);
      e.Graphics.FillRectangle(this._backgroundBrush, this._backgroundBorder);
      e.Graphics.DrawRectangle(this._borderPen, this._backgroundBorder);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      // A width change rewraps the text, and AdjustToolbar recomputes the height to match.
      AdjustToolbar(); // updates height
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      // Hiding is the single exit path for every close trigger, so the owner-form hooks are undone
      // here rather than in each handler.
      if (!this.Visible)
      {
        _autoHideTimer?.Stop();
        if (_ownerWindow != null)
        {
          _ownerWindow.Resize -= OnOwnerWindowResize;
          _ownerWindow.KeyPress -= OnOwnerWindowKeyPress;
          _ownerWindow.Deactivate -= OnOwnerWindowDeactivate;
          // The listener exists only while shown; it is recreated by every ShowAtControl.
          _listener?.Dispose(); _listener = null;
          this.TooltipClosed?.Invoke(this, new EventArgs());
        }
      }
      else
      {
        // The auto-hide timer stopped by a hide runs again when the owner form is shown again.
        if (_autoHideDelay > 0)
        {
          _autoHideTimer?.Start();
        }
        // Raised on every change to visible, including the one at the end of ShowAtControl.
        this.TooltipShowed?.Invoke(this, new EventArgs());
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Releases timers, GDI brush and pen, the owner-form hooks and the click listener only on
      // explicit disposal; the finalizer path leaves them alone.
      if (disposing)
      {
        if (_ownerWindow != null)
        {
          _ownerWindow.KeyPress -= OnOwnerWindowKeyPress;
          _ownerWindow.Resize -= OnOwnerWindowResize;
          _ownerWindow.Deactivate -= OnOwnerWindowDeactivate;
        }
        if (_showTimer != null)
        {
          _showTimer.Tick -= this.OnShowTimerTimeElapsed;
          _showTimer.Dispose(); _showTimer = null;
        }
        if (_autoHideTimer != null)
        {
          _autoHideTimer.Tick -= this.OnAutoHideTimerElapsed;
          _autoHideTimer.Dispose(); _autoHideTimer = null;
        }
        if (_backgroundBrush != null)
        {
          _backgroundBrush.Dispose(); _backgroundBrush = null;
        }
        if (_borderPen != null)
        {
          _borderPen.Dispose(); _borderPen = null;
        }
        if (_listener != null)
        {
          _listener.Dispose(); _listener = null;
        }

        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Sets a new tooltip message and link.
    /// </summary>
    /// <param name="tooltipMessage">The tooltip message.</param>
    /// <param name="tooltipLinkTexts">The texts on the links of the tooltips.</param>
    /// <param name="tooltipLinkActions">The actions executed on the links in the tooltip.</param>
    /// <param name="args">An optional parameters array.</param>
    /// <exception cref="System.ArgumentException">Thrown when there isn't the same number of links for texts and actions</exception>
    public void SetTooltipContent(string tooltipMessage, List<String> tooltipLinkTexts, List<LinkLabelLinkClickedEventHandler> tooltipLinkActions, params object[] args)
    {
      // Each link text must have exactly one action, because AdjustToolbar pairs them by index; a
      // null list throws NullReferenceException here before any state changes.
      if (tooltipLinkTexts.Count != tooltipLinkActions.Count)
      {
        throw new ArgumentException("Link texts and link actions do not match.");
      }

      this._message = tooltipMessage;
      // Copies both lists, so later changes to the caller's lists do not alter the shown links.
      this._linkTexts = new List<String>();
      foreach (String text in tooltipLinkTexts)
      {
        this._linkTexts.Add(text);
      }
      this._linkActions = new List<LinkLabelLinkClickedEventHandler>();
      foreach (var action in tooltipLinkActions)
      {
        this._linkActions.Add(action);
      }

      // Rebuilds the labels and height right away, so the size is correct before the next show.
      AdjustToolbar();
      this.Invalidate();

      this.TooltipContentChanged?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Shows tooltip at the location of the specified control.
    /// </summary>
    /// <param name="sender">The control to which this tooltip will be bound at.</param>
    /// <param name="tooltipPosition">The position at which tooltip will be displayed relative to the control.</param>
    /// <param name="expand">The direction to which the tooltip will expand.</param>
    /// <param name="tooltipAutoHideDelay">The delay time for after which to auto hide the tooltip. leave this for tooltip not to auto hide.</param>
    public void Show(object sender, DmsExtendedTooltipPosition tooltipPosition,
                     DmsExtendedTooltipExpand expand, int tooltipAutoHideDelay = -1)
    {
      // A visible tooltip ignores new show requests; it must be hidden first to move it to another
      // control.
      if (this.Visible)
      {
        return;
      }

      // Binding happens at once, so mouse-leave on the new control can cancel the show during the
      // delay.
      SetProperties(sender, tooltipPosition, expand, tooltipAutoHideDelay);

      // A Windows Forms timer rejects intervals below 1, so Delay must be positive here.
      this._showTimer.Interval = this.Delay;
      this._showTimer.Start();
    }

    /// <summary>
    /// Shows tooltip immediatelly.
    /// </summary>
    /// <param name="sender">The control to which this tooltip will be bound at.</param>
    /// <param name="tooltipPosition">The position at which tooltip will be displayed relative to the control.</param>
    /// <param name="expand">The direction to which the tooltip will expand.</param>
    /// <param name="tooltipAutoHideDelay">The delay time for after which to auto hide the tooltip. leave this for tooltip not to auto hide.</param>
    public void ShowImmediatelly(object sender, DmsExtendedTooltipPosition tooltipPosition,
                                 DmsExtendedTooltipExpand expand, int tooltipAutoHideDelay = -1)
    {
      // As in Show, a request is ignored while the tooltip is on screen.
      if (this.Visible)
      {
        return;
      }

      // Handle already in timer - repositioning need
      if (this._showTimer.Enabled)
      {
        this._showTimer.Stop();
        this._controlToBind.MouseLeave -= OnActivatorMouseLeave;
      }

      SetProperties(sender, tooltipPosition, expand, tooltipAutoHideDelay);

      // Shows without waiting, using the settings just bound.
      ShowAtControl();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Displays the tooltip with the delay
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnShowTimerTimeElapsed(object sender, EventArgs e)
    {
      // Stops the timer so it fires only once per Show request.
      this._showTimer.Stop();
      // The pending show is over, so leaving the control no longer needs to cancel anything.
      this._controlToBind.MouseLeave -= OnActivatorMouseLeave;

      ShowAtControl();
    }

    /// <summary>
    /// Called when the auto hide timer elapsed.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event arguments.</param>
    private void OnAutoHideTimerElapsed(object sender, EventArgs e)
    {
      // One-shot timer: stopped before hiding so it does not fire again while hidden.
      this._autoHideTimer.Stop();
      this.Visible = false;
    }

    /// <summary>
    /// Stops the tooltip from appearing when the mouse worked too fast over the control
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnActivatorMouseLeave(object sender, EventArgs e)
    {
      // If the pointer leaves the bound control before Delay has passed, the delayed show is
      // dropped and nothing appears.
      this._showTimer.Stop();
      this._controlToBind.MouseLeave -= OnActivatorMouseLeave;
    }

    /// <summary>
    /// Hides the tooltip when the close button or a link is clicked
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnButtonTooltipCloseClick(object sender, EventArgs e)
    {
      // Shared by the close button and every link; on a link it runs before the link's own action,
      // because it is subscribed first.
      this.Visible = false;
    }

    /// <summary>
    /// Sets the display related properties
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="tooltipPosition">The tooltip position</param>
    /// <param name="expand">The expand position</param>
    /// <param name="tooltipAutoHideDelay">The auto hide delay value</param>
    private void SetProperties(object sender, DmsExtendedTooltipPosition tooltipPosition,
                               DmsExtendedTooltipExpand expand, int tooltipAutoHideDelay)
    {
      // Any non-Control sender is refused with ArgumentException before any state changes.
      var control = sender as Control;
      if (control == null)
      {
        throw new ArgumentException("Tooltip owner must be a Control.");
      }

      _position = tooltipPosition;
      _expandDirection = expand;
      _autoHideDelay = tooltipAutoHideDelay;

      // Detaches mouse-leave from the previously bound control so an old control cannot cancel a
      // show meant for the new one.
      if (_controlToBind != null)
      {
        _controlToBind.MouseLeave -= OnActivatorMouseLeave;
      }
      _controlToBind = control;
      _controlToBind.MouseLeave -= OnActivatorMouseLeave;
      _controlToBind.MouseLeave += OnActivatorMouseLeave;

      // The owner form is found only on the first bind and cached, so later binds reuse the first
      // control's form.
      if (_ownerWindow == null)
      {
        // Walks up to the topmost parent; the cast throws InvalidCastException if that root is not
        // a Form.
        Control parent = _controlToBind;
        while (parent.Parent != null)
        {
          parent = parent.Parent;
        }
        _ownerWindow = (Form)parent;
      }
    }

    /// <summary>
    /// Adjusts the toolbar. Each time we change the text.
    /// </summary>
    private void AdjustToolbar()
    {
      // No message means nothing to build, and the previous labels are left as they are.
      if (string.IsNullOrEmpty(_message))
      {
        return;
      }
      if (_isInLoad)
      {
        // Prevent circular calls
        return;
      }

      try
      {
        _isInLoad = true;
        this.SuspendLayout();
        // Content is rebuilt from scratch on every call, so earlier labels and links are removed
        // first.
        ClearControls();
        // The message marks link positions with "[link]"; the text before the i-th marker is
        // followed by link i. For example, "Open [link] or [link] now" with two links gives "Open
        // ", link 0, " or ", link 1, " now".
        var textParts = this._message.Split(new[] { "[link]" }, StringSplitOptions.None);
        var i = 0;
        foreach (var part in textParts)
        {
          CombineText(part);
          // Markers without a matching link produce text only, and links beyond the number of
          // markers are never shown.
          if (i < _linkTexts.Count)
          {
            var link = CreateNewLinkLabel();
            link.Text = this._linkTexts[i].Trim();
            // Subscription order makes a click hide the tooltip first and then run the caller's
            // action with the link event data.
            link.LinkClicked += this.OnButtonTooltipCloseClick;
            link.LinkClicked += this._linkActions[i];

            // Sizes the link to its text including left and right padding, because AutoSize is off
            // on created links.
            Size size = TextRenderer.MeasureText(link.Text, link.Font, Size.Empty, TextFormatFlags.Internal | TextFormatFlags.LeftAndRightPadding);
            link.Width = size.Width;
            link.Height = size.Height + this.Lead;
          }
          i++;
        }
        // Height is the flow panel's preferred height for its current width plus its top and
        // bottom margins, so the panel grows or shrinks with the wrapped text.
        Height = contentFlowPanel.GetPreferredSize(new Size(contentFlowPanel.Width - contentFlowPanel.Margin.Left, 0)).Height + contentFlowPanel.Margin.Top + contentFlowPanel.Margin.Bottom;
      }
      finally
      {
        // Reset in finally so an exception during the build does not block every later rebuild.
        _isInLoad = false;
        this.ResumeLayout(false);
      }
    }

    /// <summary>
    /// Empties the content flow panel so the next build starts with no labels or links.
    /// </summary>
    private void ClearControls()
    {
      var oldControls = new Control[contentFlowPanel.Controls.Count];
      contentFlowPanel.Controls.CopyTo(oldControls, 0);
      contentFlowPanel.Controls.Clear();
      foreach (var control in oldControls)
      {
        if (control is LinkLabel link)
        {
          link.LinkClicked -= this.OnButtonTooltipCloseClick;
          if (_linkActions != null)
          {
            for (int i = 0; i < _linkActions.Count; i++)
            {
              link.LinkClicked -= this._linkActions[i];
            }
          }
        }
        control.Dispose();
      }
    }

    /// <summary>
    /// Turns one text part into labels: one per line break, each line wrapped across further labels
    /// when it would overrun the flow panel's width.
    /// </summary>
    private void CombineText(string part)
    {
      var lines = part.Split(new[] { "\n" }, StringSplitOptions.None);
      var j = 1;
      foreach (var line in lines)
      {
        var label = CreateNewLabel();
        // Horizontal start of the new label inside the flow panel plus the panel's left margin,
        // used to judge whether the text still fits on the current row.
        int startLookUp = label.PointToScreen(Point.Empty).X - contentFlowPanel.PointToScreen(Point.Empty).X + contentFlowPanel.Margin.Left;
        // Spaces, tabs and carriage returns are trimmed, so CRLF text gives the same labels as LF
        // text.
        label.Text = line.Trim(new[] { ' ', '\t', '\r' });
        var size = TextRenderer.MeasureText(label.Text, label.Font, Size.Empty, TextFormatFlags.Internal | TextFormatFlags.NoPadding);

        // Width is the measured text width minus _subWidthText, and height adds Lead for row
        // spacing.
        label.Width = size.Width - _subWidthText;
        label.Height = size.Height + this.Lead;

        var rest = line;
        var wrapped = false;
        // Wraps while the label would end past the panel's right edge; each pass keeps the words
        // that fit and moves the rest to a new label.
        while (startLookUp + label.Width > contentFlowPanel.Width)
        {
          var words = rest.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
          var measureString = string.Empty;
          var actualString = string.Empty;
          var restString = string.Empty;
          // Room left on the current row after the start position and left margin.
          int maxWidth = contentFlowPanel.Width - startLookUp - contentFlowPanel.Margin.Left;

          int i = 0;
          // Adds words with a trailing space until the measured string reaches maxWidth or the
          // words run out. For example, with maxWidth 100 and "alpha beta gamma" measuring 40, 80
          // and 120, the loop stops after three words; the decrement below then keeps "alpha beta"
          // and leaves "gamma" for the next label.
          do
          {
            if (i >= words.Length)
            {
              break;
            }
            measureString += words[i] + " ";
            i++;
            size = TextRenderer.MeasureText(measureString, label.Font, System.Drawing.Size.Empty, TextFormatFlags.Internal | TextFormatFlags.NoPadding);
          } while (size.Width < maxWidth);

          i--;
          if (i == 0 && words.Length > 0 && (wrapped || startLookUp <= contentFlowPanel.Margin.Left))
          {
            // A word wider than a whole row is kept on its own row.
            i = 1;
          }
          for (int j1 = 0; j1 < i; j1++)
          {
            actualString += words[j1] + " ";
          }
          label.Text = actualString.Trim();
          label.Width = TextRenderer.MeasureText(label.Text, label.Font, System.Drawing.Size.Empty, TextFormatFlags.Internal | TextFormatFlags.NoPadding).Width - _subWidthText;

          // Ends the row after the shortened label so the remainder starts on a new row.
          contentFlowPanel.SetFlowBreak(label, true);

          for (int j1 = i; j1 < words.Length; j1++)
          {
            restString += words[j1] + " ";
          }

          label = CreateNewLabel();
          // The new label's start is measured again, because the flow panel has placed it at the
          // start of the next row.
          startLookUp = label.PointToScreen(Point.Empty).X - contentFlowPanel.PointToScreen(Point.Empty).X + contentFlowPanel.Margin.Left;
          label.Text = restString.Trim();
          size = TextRenderer.MeasureText(label.Text, label.Font, Size.Empty, TextFormatFlags.Internal | TextFormatFlags.NoPadding);
          label.Width = size.Width - _subWidthText;
          label.Height = size.Height + this.Lead;

          // The next pass splits only the words that did not fit.
          rest = restString;
          wrapped = true;
        }

        // Every line but the last ends its row, so a link following this text part continues on
        // the same row as its last line.
        if (j < lines.Length)
        {
          contentFlowPanel.SetFlowBreak(label, true);
        }
        j++;
      }
    }

    private LinkLabel CreateNewLinkLabel()
    {
      // AutoSize is off because AdjustToolbar sets the size from measured text; active and normal
      // link colors match so clicking does not change the color.
      var myLinkLabel = new LinkLabel
      {
        AutoSize = false,
        Cursor = Cursors.Hand,
        Margin = Padding.Empty,
        Padding = Padding.Empty,
        LinkColor = this._linkColor,
        ActiveLinkColor = this._linkColor
      };

      // Added directly to the flow panel, so creation order is display order.
      this.contentFlowPanel.Controls.Add(myLinkLabel);
      return myLinkLabel;
    }

    private Label CreateNewLabel()
    {
      // Starts at zero size and takes its size from CombineText; the background matches the
      // tooltip fill so labels do not show as patches.
      var myNormalLabel = new Label
      {
        FlatStyle = FlatStyle.System,
        AutoSize = false,
        Margin = Padding.Empty,
        Padding = Padding.Empty,
        Width = 0,
        Height = 0,
        TextAlign = ContentAlignment.TopLeft,
        BackColor = this._backgroundColor
      };
      this.contentFlowPanel.Controls.Add(myNormalLabel);
      return myNormalLabel;
    }

    /// <summary>
    /// Shows the tooltip at the bounding control
    /// </summary>
    private void ShowAtControl()
    {
      // Without a bound control or owner form there is nothing to place against, so a show request
      // ends silently.
      if (_controlToBind == null || _ownerWindow == null)
      {
        return;
      }

      // The close icon is reloaded on every show at the current DPI; if no image is found the
      // previous one stays.
      ShowDpiAwareImages();

      // Compute position and display tooltip
      AdjustPosition();

      // Moves the tooltip to the front of its siblings so it draws over the controls it overlaps.
      if (this.Parent != null)
      {
        this.Parent.Controls.SetChildIndex(this, 0);
        this.Parent.Focus();
      }

      // KeyPreview lets the form see key presses aimed at any child, so a key press anywhere in
      // the form closes the tooltip.
      _ownerWindow.KeyPreview = true;
      _ownerWindow.KeyPress -= OnOwnerWindowKeyPress;
      _ownerWindow.KeyPress += OnOwnerWindowKeyPress;

      // Watches mouse activations of the owner form so a click elsewhere can close the tooltip;
      // OnVisibleChanged disposes it on hide.
      _listener = new NativeWindowListener(_ownerWindow, OnOwnerActivity);

      _ownerWindow.Resize -= OnOwnerWindowResize;
      _ownerWindow.Resize += OnOwnerWindowResize;

      _ownerWindow.Deactivate -= OnOwnerWindowDeactivate;
      _ownerWindow.Deactivate += OnOwnerWindowDeactivate;

      // -1, the default, means no auto-hide; any other value starts a one-shot timer in
      // milliseconds.
      if (_autoHideDelay != -1)
      {
        _autoHideTimer.Interval = _autoHideDelay;
        _autoHideTimer.Start();
      }

      // Set last, after all hooks are in place; OnVisibleChanged then raises TooltipShowed.
      this.Visible = true;
    }

    /// <summary>
    /// Adjusts the position of the control relative to its parent.
    /// </summary>
    private void AdjustPosition()
    {
      // Starts from the bound control's top-left in screen coordinates and converts to Parent
      // client coordinates at the end, so the tooltip is placed correctly even when the control
      // sits deep in nested panels.
      Point screenPoint = _controlToBind.PointToScreen(Point.Empty);
      // Under places the top edge Offset below the control; otherwise the bottom edge ends Offset
      // above it. For a control at screen Y 100, 20 high, Offset 3 and tooltip height 80: Under
      // gives 123, above gives 17.
      screenPoint.Y = _position == DmsExtendedTooltipPosition.Under ? screenPoint.Y + _controlToBind.Height + this.Offset : screenPoint.Y - this.Height - this.Offset;
      // Right expand aligns the left edges; otherwise the right edges align. For a control at X
      // 200, 50 wide, and a 300-wide tooltip, the left expand gives 200 - (300 - 50) = -50.
      screenPoint.X = _expandDirection == DmsExtendedTooltipExpand.Right ? screenPoint.X : screenPoint.X - (this.Width - _controlToBind.Width);
      var clientpoint = this.Parent.PointToClient(screenPoint);

      this.Top = clientpoint.Y;
      this.Left = clientpoint.X;
    }

    /// <summary>
    /// Called when owner window is deactivated.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event argument</param>
    private void OnOwnerWindowDeactivate(object sender, EventArgs e)
    {
      // Switching to another window hides the tooltip, which also unhooks the owner form through
      // OnVisibleChanged.
      this.Visible = false;
    }

    /// <summary>
    /// Called when a key is pressed in the window that owns this control.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event arguments.</param>
    private void OnOwnerWindowKeyPress(object sender, KeyPressEventArgs e)
    {
      // Any character key hides the tooltip; the key press itself is not marked as handled.
      this.Visible = false;
    }

    /// <summary>
    /// Called when owner window is resized
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event argument</param>
    private void OnOwnerWindowResize(object sender, EventArgs e)
    {
      // Resizing the owner would leave the tooltip misplaced relative to its control, so it is
      // hidden instead of moved.
      this.Visible = false;
    }

    /// <summary>
    /// Called when a click comes over the owner window.
    /// </summary>
    private void OnOwnerActivity()
    {
      Point myLocation = new Point(Cursor.Position.X + this.Left, Cursor.Position.Y + this.Top);
      Point parentLocation = this.PointToScreen(this.Location);
      if (myLocation.X >= parentLocation.X && myLocation.X <= parentLocation.X + this.Width
          && myLocation.Y >= parentLocation.Y && myLocation.Y <= parentLocation.Y + this.Height)
      {
        return;
      }

      this.Visible = false;
    }

    private void ShowDpiAwareImages()
    {
      // Traced at verbose level under the plug-in's trace category for the duration of the lookup.
      using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
      {
        // Requests the close icon at 16x16 logical pixels; DpiHelper scales it using the work
        // item's context.
        var imageClose = DpiHelper.GetResourceImage("SLI_Schliessen_background-light_ImageIcon", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", _workItem, 16, 16);
        if (imageClose is not null)
        {
          buttonTooltipClose.Image = imageClose;
        }
      }
    }

    /// <summary>
    /// Creates and lays out the child controls.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.mainLayoutPanel = new ExtendedTableLayoutPanel();
      this.contentFlowPanel = new FlowLayoutPanel();
      this.buttonTooltipClose = new PictureBox();
      this.toolTipClose = new ToolTip(this.components);
      this.mainLayoutPanel.SuspendLayout();
      ((ISupportInitialize)this.buttonTooltipClose).BeginInit();
      this.SuspendLayout();
      //
      // mainLayoutPanel
      //
      this.mainLayoutPanel.BackColor = Color.Transparent;
      this.mainLayoutPanel.ColumnCount = 2;
      this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.mainLayoutPanel.Controls.Add(this.contentFlowPanel, 0, 0);
      this.mainLayoutPanel.Controls.Add(this.buttonTooltipClose, 1, 0);
      this.mainLayoutPanel.Dock = DockStyle.Fill;
      this.mainLayoutPanel.Location = new Point(0, 0);
      this.mainLayoutPanel.Margin = new Padding(0);
      this.mainLayoutPanel.Name = "mainLayoutPanel";
      this.mainLayoutPanel.RowCount = 1;
      this.mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.mainLayoutPanel.Size = new Size(300, 150);
      this.mainLayoutPanel.TabIndex = 0;
      //
      // contentFlowPanel
      //
      this.contentFlowPanel.Dock = DockStyle.Fill;
      this.contentFlowPanel.Location = new Point(11, 9);
      this.contentFlowPanel.Margin = new Padding(11, 9, 0, 10);
      this.contentFlowPanel.Name = "contentFlowPanel";
      this.contentFlowPanel.Size = new Size(268, 131);
      this.contentFlowPanel.TabIndex = 1;
      //
      // buttonTooltipClose
      //
      this.buttonTooltipClose.Location = new Point(282, 3);
      this.buttonTooltipClose.Margin = new Padding(3, 3, 2, 3);
      this.buttonTooltipClose.Name = "buttonTooltipClose";
      this.buttonTooltipClose.Size = new Size(16, 16);
      this.buttonTooltipClose.TabIndex = 0;
      this.buttonTooltipClose.TabStop = false;
      this.buttonTooltipClose.Click += this.OnButtonTooltipCloseClick;
      //
      // toolTipClose
      //
      this.toolTipClose.AutomaticDelay = 100;
      this.toolTipClose.AutoPopDelay = 2000;
      this.toolTipClose.InitialDelay = 100;
      this.toolTipClose.ReshowDelay = 20;
      //
      // DmsExtendedTooltip
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(221, 237, 192);
      this.Controls.Add(this.mainLayoutPanel);
      this.DoubleBuffered = true;
      this.Margin = new Padding(0);
      this.Name = "DmsExtendedTooltip";
      this.Size = new Size(300, 150);
      this.mainLayoutPanel.ResumeLayout(false);
      ((ISupportInitialize)this.buttonTooltipClose).EndInit();
      this.ResumeLayout(false);
    }

    #region Inner Types

    /// <summary>
    /// Wordaround for not detecting mouse click in the owner window, which wired me when full screen mode is used
    /// </summary>
    private sealed class NativeWindowListener : NativeWindow, IDisposable
    {
      /// <summary>
      /// Windows message sent to a window when a mouse button is pressed over it, before the click
      /// is processed.
      /// </summary>
      private const int WM_MOUSEACTIVATE = 0x21;

      private readonly Form _window;
      private Action _whatToDo;

      /// <summary>
      /// Subclasses the owner form's existing handle, so the form must already have a handle when a
      /// tooltip is shown.
      /// </summary>
      public NativeWindowListener(Form window, Action whatToDo)
      {
        _window = window;
        _whatToDo = whatToDo;
        AssignHandle(_window.Handle);
        // Disposes itself when the form's handle is destroyed, so the listener is not left
        // attached to a dead handle.
        _window.HandleDestroyed -= OnHandleDestroyed;
        _window.HandleDestroyed += OnHandleDestroyed;
      }

      private void OnHandleDestroyed(object sender, EventArgs e)
      {
        Dispose();
      }

      protected override void WndProc(ref Message m)
      {
        // The callback runs before default processing, so the tooltip is hidden before the click
        // reaches its target control.
        if (m.Msg == WM_MOUSEACTIVATE)
        {
          if (_whatToDo != null)
          {
            _whatToDo();
          }
        }
        base.WndProc(ref m);
      }

      /// <summary>
      /// Clears the callback first, so no message that arrives during release can reach a disposed
      /// tooltip.
      /// </summary>
      public void Dispose()
      {
        _whatToDo = null;
        if (_window != null)
        {
          _window.HandleDestroyed -= OnHandleDestroyed;
        }
        // Restores the form's original window procedure.
        ReleaseHandle();
      }
    }

    #endregion

    #endregion
  }
}
