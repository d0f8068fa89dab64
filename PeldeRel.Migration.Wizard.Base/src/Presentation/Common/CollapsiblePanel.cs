/*
 * Builds a header row (toggle icon, optional image and caption) above a body table. The body holds
 * a wrapping detail label, an action label, a link-label flow and a rounded-button flow.
 * Left-clicking the icon or the caption flips Collapsed, whose setter calls UpdateState to hide or
 * show the body, swap the icon, raise CollapsiblePanelClicked and relayout. Clicks from both flows
 * are passed on as ActionClicked, and hyperlinks in either label as LinkClicked carrying the link
 * text. GetPreferredSize returns a height summed from the visible rows, so stacked panels shrink
 * when collapsed.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
  /// <summary>
  /// Optionally collapsible presentation panel.
  /// Establishes a header with caption and optional icon to be clicked for (un-)collapsing document details (optional multiline) and an optional action below.
  /// </summary>
  public partial class CollapsiblePanel : UserControl
  {
    #region #Fields

    /// <summary>
    /// Starts false, so a new panel is expanded, but the body and icon only reflect it once
    /// UpdateState runs from OnLoad or from the setter.
    /// </summary>
    private bool _collapsed;
    /// <summary>
    /// Both toggle images are built on first use and then cached for the panel's lifetime.
    /// </summary>
    private Image _expandedImage;
    private Image _collapsedImage;

    #endregion #Fields

    #region #Properties

    private Image ExpandedImage => _expandedImage ?? (_expandedImage = DpiDrawUtil.GetScaledImageFromIcon(Resources.Common.SLI_Klappsymbol_lightweight_unten_background_light_ImageIcon));

    private Image CollapsedImage => _collapsedImage ?? (_collapsedImage = DpiDrawUtil.GetScaledImageFromIcon(Resources.Common.SLI_Klappsymbol_lightweight_rechts_background_light_ImageIcon));

    /// <summary>
    /// Gets or sets the caption text that is shown in the upper area of the control.
    /// </summary>
    public string Caption { get => _labelCaption.Text; set => _labelCaption.Text = value; }

    /// <summary>
    /// Gets or sets a value indicating whether the caption should be displayed in bold letters.
    /// </summary>
    public bool IsCaptionBold
    {
      get => _labelCaption.Font.Bold;
      // Builds a new font from the current one with only the bold or regular style, so other style
      // flags such as italic are dropped.
      set => _labelCaption.Font = new Font(_labelCaption.Font, value ? FontStyle.Bold : FontStyle.Regular);
    }

    /// <summary>
    /// Gets or sets the ProSt context. Used for telemetry.
    /// </summary>
    public string ProStContext { get; set; }

    /// <summary>
    /// Gets or sets an image that is to be displayed to the left of the caption.
    /// <para />
    /// When an image is set, the display layout is updated to align elements in a way designed for a forms inspector view as known from Visual Studio.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Image CaptionImage
    {
      get => _pictureBoxImage.Image;
      set
      {
        _pictureBoxImage.Image = value;
        // With null the picture box is hidden and keeps its previous size; otherwise it takes the
        // image's exact size.
        _pictureBoxImage.Visible = value != null;
        _pictureBoxImage.Size = value != null ? value.Size : _pictureBoxImage.Size;

        // The inspection layout and bold caption are applied only when an image is set and are not
        // undone if it is cleared later. That layout reads the flows' visibility at this moment,
        // so assign ActionsButton and ActionsLinkLabel before CaptionImage.
        if (value != null)
        {
          SetControlOrientationForInspectionView();
          IsCaptionBold = true;
        }
      }
    }

    /// <summary>
    /// Gets a self-created layout container for aligning the controls housed within the body of the <see cref="CollapsiblePanel" />.
    /// </summary>
    public TableLayoutPanel TableLayoutPanelContent => _tableLayoutPanelContent;

    /// <summary>
    /// Gets or sets the extending description text.
    /// <para />
    /// This control displays a wrapped multiline text (if it's too long) and can manage hrefs by triggering an event.
    /// </summary>
    public string DetailsText { get => _labelContent.Text; set { _labelContent.Text = value; _labelContent.Visible = !string.IsNullOrWhiteSpace(value); } }

    /// <summary>
    /// Gets or sets a formatted text to be displayed below the description text.
    /// </summary>
    public string ActionText { get => _labelActionText.Text; set { _labelActionText.Text = value; _labelActionText.Visible = !string.IsNullOrWhiteSpace(value); } }

    /// <summary>
    /// Gets or sets a collection of buttons to be displayed below the action text.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BindingList<ButtonsFlowControlItem> ActionsButton
    {
      get => _roundedButtonFlowControl.Buttons;
      set
      {
        _roundedButtonFlowControl.Buttons = value;
        // A null or empty collection hides the button flow, which drops its row from
        // CalculateHeight and from the inspection padding choice.
        _roundedButtonFlowControl.Visible = value != null && value.Count != 0;
      }
    }

    /// <summary>
    /// Gets or sets a collection of hyperlinks to be displayed below the action text.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BindingList<ButtonsFlowControlItem> ActionsLinkLabel
    {
      get => _extendedLinkLabelFlowControl.Buttons;
      set
      {
        _extendedLinkLabelFlowControl.Buttons = value;
        _extendedLinkLabelFlowControl.Visible = value != null && value.Count != 0;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to hide the optional extending description text.
    /// </summary>
    public bool Collapsed
    {
      get => _collapsed;
      set
      {
        // Returning early on an unchanged value avoids raising CollapsiblePanelClicked and
        // relayouting when nothing changed.
        if (_collapsed == value)
        {
          return;
        }

        _collapsed = value;
        UpdateState();
      }
    }

    /// <summary>
    /// Raised when an action button is clicked.
    /// </summary>
    public event EventHandler<ActionClickedEventArgs> ActionClicked;
    private void FireActionClicked(ActionClickedEventArgs eventArgs)
    {
      if (ActionClicked != null)
      {
        ActionClicked(this, eventArgs);
      }
    }
    /// <summary>
    /// Raised with the clicked link text when a hyperlink in the details label or the action label
    /// is clicked.
    /// </summary>
    public event EventHandler<ActionClickedEventArgs> LinkClicked;
    private void FireLinkClicked(ActionClickedEventArgs eventArgs)
    {
      if (LinkClicked != null)
      {
        LinkClicked(this, eventArgs);
      }
    }

    /// <summary>
    /// Raised from UpdateState on every state change, including the first call from OnLoad, not
    /// only on user clicks.
    /// </summary>
    public event EventHandler<EventArgs> CollapsiblePanelClicked;

    private void FireCollapsiblePanelClicked(EventArgs e)
    {
      // Copying the delegate to a local first means an unsubscribe between the null check and the
      // call cannot null it.
      EventHandler<EventArgs> collapsiblePanelClicked = CollapsiblePanelClicked;
      if (collapsiblePanelClicked != null)
        collapsiblePanelClicked(this, e);
    }

    #endregion #Properties

    #region #Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CollapsiblePanel"/> class.
    /// </summary>
    public CollapsiblePanel()
    {
      // The designer controls must exist before any of the property setters below touch them.
      this.InitializeComponent();

      SetFontSize();
      SetColors();

      // Clearing these hides the designer placeholders; DetailsText is not reset here and keeps
      // the designer text until a caller assigns it.
      CaptionImage = null;
      ActionText = null;
      ActionsButton = null;
      ActionsLinkLabel = null;

      // Sizes the toggle box to the scaled collapsed icon; reading CollapsedImage here also loads
      // and caches it.
      _pictureBoxCaption.Size = CollapsedImage.Size;

      _pictureBoxCaption.MouseClick += OnCaptionClick;
      _labelCaption.MouseClick += OnCaptionClick;

      _extendedLinkLabelFlowControl.ButtonClicked += OnActionClicked;
      _roundedButtonFlowControl.ButtonClicked += OnActionClicked;

      _labelContent.LinkClicked += OnLinkClicked;
      _labelActionText.LinkClicked += OnLinkClicked;

      // Both multiline labels get the shared image table as it is now; assigning a new
      // GuiHelper.XmlLabelImages later does not reach panels already built.
      AddLexInformHandling(_labelActionText);
      AddLexInformHandling(_labelContent);
    }

    #endregion #Constructors

    #region #Methods (Overriden)

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Because the Collapsed setter skips unchanged values, this call is what first sets the
      // toggle icon and the body visibility.
      UpdateState();
      _labelContent.AutoSize = true;
    }

    /// <summary>
    /// Gets the preferred size of this <see cref="CollapsiblePanel" />.
    /// </summary>
    /// <param name="proposedSize">The proposed size.</param>
    /// <returns>
    /// A <see cref="T:System.Drawing.Size"/> containing the width and height, in pixels.
    /// </returns>
    /// <remarks>
    /// The default height is calculated using all the available child elements.
    /// <para />
    /// This is important for batching multiple <see cref="CollapsiblePanel" />s in a single flow control.
    /// </remarks>
    public override Size GetPreferredSize(Size proposedSize)
    {
      Size preferredSize = base.GetPreferredSize(proposedSize);
      // The width comes from the base layout; the height is replaced by the sum of the visible
      // rows.
      int height = CalculateHeight();

      return new Size(preferredSize.Width, height);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Detaches the handlers attached in the constructor before the base call disposes the
        // child controls.
        _pictureBoxCaption.MouseClick -= OnCaptionClick;
        _labelCaption.MouseClick -= OnCaptionClick;

        _extendedLinkLabelFlowControl.ButtonClicked -= OnActionClicked;
        _roundedButtonFlowControl.ButtonClicked -= OnActionClicked;

        _labelContent.LinkClicked -= OnLinkClicked;
        _labelActionText.LinkClicked -= OnLinkClicked;

        components?.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion #Methods (Overriden)

    #region #Methods

    private void OnActionClicked(object sender, ActionClickedEventArgs e)
    {
      FireActionClicked(e);
    }

    private void OnLinkClicked(object sender, LinkClickedEventArgs e)
    {
      // Only the link text is passed on; the label that raised the click is not.
      ActionClickedEventArgs eventArgs = new ActionClickedEventArgs(e.LinkText);
      FireLinkClicked(eventArgs);
    }

    private int CalculateHeight()
    {
      int height = 0;

      // Only the outer table's direct children count, which are the caption table and the body
      // table. With the designer sizes, a caption of 21 plus a body of 199 with zero margins gives
      // 220. When collapsed, the hidden body is skipped and the result is 21.
      foreach (Control control in _tableLayoutPanelOuter.Controls)
      {
        if (!control.Visible)
        {
          continue;
        }

        height += control.PreferredSize.Height + control.Margin.Top + control.Margin.Bottom;
      }

      return height;
    }

    private void UpdateState()
    {
      _tableLayoutPanelContent.Visible = !Collapsed;
      _pictureBoxCaption.Image = Collapsed ? CollapsedImage : ExpandedImage;
      FireCollapsiblePanelClicked(EventArgs.Empty);
      PerformLayout();
    }

    #endregion #Methods

    #region #Methods (Event Handlers)

    private void OnCaptionClick(object sender, MouseEventArgs e)
    {
      // Only interact if the user is using the left mouse button.
      if (e.Button != MouseButtons.Left)
      {
        return;
      }

      // Setting the property runs UpdateState, which already raises CollapsiblePanelClicked.
      Collapsed = !Collapsed;

      if (!Collapsed)
      {
        //If panel is being unfolded, then its contained controls have to be focused.
        Focus();
      }

      // Recorded on every left-click toggle, for collapsing as well as expanding. A null
      // ProStContext concatenates as empty, so the key then ends in a dot.
      DmsRecorder.Record(Reasons.UiInteraction, OpCodes.WizardTelemetryModule.UiInteraction, "Actions.OpenCollapsiblePanelDetails." + ProStContext);
    }

    private void SetFontSize()
    {
      GuiHelper.SetFontSize(_tableLayoutPanelOuter);
    }

    private void SetColors()
    {
      // Overrides the background these three controls got in the designer with the shared
      // instruction-text colour.
      _labelActionText.BackColor = GuiHelper.LabelInstructionTextBackColor;
      _extendedLinkLabelFlowControl.BackColor = GuiHelper.LabelInstructionTextBackColor;
      _roundedButtonFlowControl.BackColor = GuiHelper.LabelInstructionTextBackColor;
    }

    /// <summary>
    /// Manual display layout update.
    /// </summary>
    private void SetControlOrientationForInspectionView()
    {
      // Every body item shares this margin, so they all line up at a left indent of 20.
      Padding contentPadding = new Padding(20, 0, 3, 0);
      _pictureBoxCaption.Margin = new Padding(6, 4, 0, 0);
      _labelCaption.Margin = new Padding(0, 0, 0, 0);
      _labelContent.Margin = contentPadding;

      _labelContent.Padding = new Padding(0, 3, 0, 3);

      // The bottom padding of 3 goes only to the lowest visible item. With neither flow shown, the
      // action text gets it; with links but no rounded buttons, the link flow gets it. Otherwise
      // the rounded-button flow's own padding supplies it.
      bool hasButtons = _extendedLinkLabelFlowControl.Visible || _roundedButtonFlowControl.Visible;
      _labelActionText.Margin = contentPadding;
      _labelActionText.Padding = hasButtons
                                   ? new Padding(6, 4, 6, 0)
                                   : new Padding(6, 4, 6, 3);

      _extendedLinkLabelFlowControl.Margin = contentPadding;
      _extendedLinkLabelFlowControl.Padding = _roundedButtonFlowControl.Visible 
                                                ? new Padding(0, 0, 0, 0)
                                                : new Padding(0, 0, 0, 3);

      _roundedButtonFlowControl.Margin = contentPadding;
      _roundedButtonFlowControl.Padding = new Padding(6, 2, 6, 3);
    }

    private void AddLexInformHandling(XmlLabel xmlLabel)
    {
      xmlLabel.Images = GuiHelper.XmlLabelImages;
    }

    #endregion #Methods (Event Handlers)
  }
}
