/*
 * Shows the data-quality page of the migration wizard and leaves all content and state to the
 * controller's view model. The constructor suspends layout, builds the designer controls and sets
 * paddings and fonts. OnLoad then adds the detail labels to the collapsible panel, binds every
 * text, image, visibility and enabled flag to Controller.DataQualityViewModel, and only then
 * resumes layout. Button clicks and label link clicks go straight to Controller handlers, and
 * Dispose removes the same handlers. Controller is set through the [CreateNew] property and must
 * be in place before OnLoad, because SetBindings reads it.
 */
namespace PeldeRel.Migration.Wizard.Presentation.DataQuality;

using System;
using System.Drawing;
using System.Windows.Forms;

using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

/// <summary>
/// Zeigt das Thema 'Datenqualität' des TORDEREL Migrationsassistenten an.
/// </summary>
[SmartPart("PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView")]
public partial class DataQualityView : UserControl
{
    /// <summary>
    /// These detail labels are not created by the designer. They stay null until OnLoad creates
    /// them in CreateXmlLabelsInCollapsiblePanel.
    /// </summary>
    private XmlLabel _xmlLabelDataQualityDetailsTopHint;
    private XmlLabel _xmlLabelDataQualityDetailsAutoDataAnalysisHeadline;
    private XmlLabel _xmlLabelDataQualityDetailsManualDataClearingHeadline;
    private XmlLabel _xmlLabelDataQualityDetailsAutoDataAnalysis;
    private XmlLabel _xmlLabelDataQualityDetailsManualDataClearing;
    private XmlLabel _xmlLabelDataQualityDetailsExample1;
    private XmlLabel _xmlLabelDataQualityDetailsExample2;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="DataQualityView"/> Klasse.
    /// </summary>
    public DataQualityView()
    {
        // Das Tabblatt befindet sich in einem TabControl und muss sicherstellen, dass das hinterlegte Bild unten am LinePanel passt, wenn die Anwendung in z.B. 150% angezeigt wird.
        // Beim Wechsel des Tabblattes wird hier ansonsten der erste Render-Schritt ausgeführt, bevor das CalculateByWidth aufgerufen wird.
        // Dadurch wird der letzte Paint erst aufgerufen, wenn die Größe gepasst ist.
        SuspendLayout();
        // InitializeComponent must run first, because SetPaddings and SetFontSize work on
        // _tableLayoutPanelOuter, which it creates.
        InitializeComponent();
        SetPaddings();
        SetFontSize();
    }

    /// <summary>
    /// Holt oder setzt den Controller.
    /// </summary>
    /// <value>Der Controller</value>
    [CreateNew]
    public DataQualityController Controller { get; set; }

    /// <inheritdoc/>
    protected override void OnLoad(EventArgs e)
    {
        // The base OnLoad runs before any content is built, so the page is filled after the
        // standard Load handling.
        base.OnLoad(e);
        // Each call adds one row to the collapsible panel's content table, so the order of these
        // calls is the order on screen: hint, auto-analysis headline and text, manual-clearing
        // headline and text, then both examples. A left padding of 23 indents a text under its
        // headline. The top padding of 10 separates the first headline, and the bottom padding of
        // 10 closes the list. null keeps the label's default padding.
        _xmlLabelDataQualityDetailsTopHint = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsTopHint),
            null);
        _xmlLabelDataQualityDetailsAutoDataAnalysisHeadline = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsAutoDataAnalysisHeadline),
                       new Padding(0, 10, 0, 0));
        _xmlLabelDataQualityDetailsAutoDataAnalysis = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsAutoDataAnalysis),
                       new Padding(23, 0, 0, 0));
        _xmlLabelDataQualityDetailsManualDataClearingHeadline = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsManualDataClearingHeadline),
            null);
        _xmlLabelDataQualityDetailsManualDataClearing = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsManualDataClearing),
                       new Padding(23, 0, 0, 0));
        _xmlLabelDataQualityDetailsExample1 = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsExample1),
            null);
        _xmlLabelDataQualityDetailsExample2 = CreateXmlLabelsInCollapsiblePanel(
            nameof(_xmlLabelDataQualityDetailsExample2),
                       new Padding(0, 0, 0, 10));
        // The panel gets its context string before the layout is resumed and the page is shown.
        _collapsiblePanel.ProStContext = "DataQualityView";
        // This must follow the label creation above, because SetBindings binds these fields and
        // would meet null references otherwise.
        SetBindings();

        // Removing the handler before adding it keeps exactly one subscription even if OnLoad runs
        // more than once. Removing a handler that is not attached does nothing.
        _tableLayoutPanelOuter.SizeChanged -= _tableLayoutPanelOuter_SizeChanged;
        _tableLayoutPanelOuter.SizeChanged += _tableLayoutPanelOuter_SizeChanged;


        // Das Resume erst an diese Stelle zu verschieben hilft, dass die Seite immer richtig Befüllt wird.
        this.ResumeLayout();

        // Only these two labels pass link clicks to the controller. Dispose unsubscribes exactly
        // these two.
        AddLexInformHandling(_xmlLabelDataQualityDetailsManualDataClearing);
        AddLexInformHandling(_xmlLabelInstruction);
    }

    /// <summary>
    /// Row 6 is the last row of the outer table, which the designer makes an absolute 1 px spacer.
    /// The handler runs on every size change, so it re-checks the scrollbar state each time and
    /// switches between the enlarged and the original spacer height.
    /// </summary>
    private void _tableLayoutPanelOuter_SizeChanged(object sender, EventArgs e)
    {
        // Last row gets padding added as bottom only
        // That padding only works if the row can exeed the borders
        // if not the padding is just added under the content
        // To resolve this we manually add the height of the vertical scrollbar (if it is visible)

        // Vertical scrollbar is just visible if there is enough content
        // so we need to wait until the tablelayout settings are valid
        // Then we add the height manually or set it back to its original height
        if(DpiDrawUtil.DpiScaleFactor > 1d && _tableLayoutPanelOuter.VerticalScroll.Visible)
        {
            // Example: when the system reports a scrollbar height of 17, the spacer becomes 1 + 17
            // = 18 px. Turning AutoScroll off and on again and calling PerformLayout makes the
            // panel lay out again with the new row height.
            _tableLayoutPanelOuter.RowStyles[6].Height = 1 + SystemInformation.HorizontalScrollBarHeight;
            _tableLayoutPanelOuter.AutoScroll = false;
            _tableLayoutPanelOuter.AutoScroll = true;
            _tableLayoutPanelOuter.PerformLayout();
        }
        else
        {
            // This applies at 100% scaling or when no vertical scrollbar is shown, and it resets
            // the spacer to the designer's 1 px.
            _tableLayoutPanelOuter.RowStyles[6].Height = 1;
        }
    }


    /// <summary>
    /// Erzeugt <see cref="XmlLabel"/>'s im <see cref="CollapsiblePanel"/> und legt die <see cref="TableLayoutPanel"/> Einstellungen fest.
    /// </summary>
    /// <param name="xmlLabelName">Der Name des <see cref="XmlLabel"/>.</param>
    /// <param name="padding">Der Padding Wert des <see cref="XmlLabel"/> Controls.</param>
    /// <returns>Neues XmlLabel Control.</returns>
    private XmlLabel CreateXmlLabelsInCollapsiblePanel(
        string xmlLabelName,
        Padding? padding)
    {
        // Fill docking together with AutoSize and MultiLineEnabled lets the label take the cell
        // width and wrap its text to the needed height.
        var xmlLabel = new XmlLabel
        {
            AutoSize = true,
            Dock = DockStyle.Fill,
            MultiLineEnabled = true,
            Name = xmlLabelName,
            TextAlignment = ContentAlignment.TopLeft,
        };

        // A null padding leaves the label's default padding unchanged.
        if (padding != null)
        {
            xmlLabel.Padding = (Padding)padding;
        }

        // The label is added without a cell position, so the table places it in its next free
        // cell. The matching AutoSize row style lets that row grow to the label's wrapped height.
        _collapsiblePanel.TableLayoutPanelContent.Controls.Add(xmlLabel);
        _collapsiblePanel.TableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        return xmlLabel;
    }

    /// <summary>
    /// Cleans up unmanaged resources held by this instance
    /// and optionally cleans up managed resources as well.
    /// </summary>
    /// <param name="disposing">
    /// true to release both managed and unmanaged resources;
    /// false to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // Unsubscribing mirrors SetBindings and AddLexInformHandling. This stops the Controller
        // from keeping references to these controls after the view is disposed.
        if (disposing)
        {
            _roundedButtonOpenDqTool.Click -= Controller.OnOpenDqToolClicked;
            _roundedButtonUpdateDataQuality.Click -= Controller.OnUpdateDataQualityClicked;
            if (_xmlLabelDataQualityDetailsManualDataClearing != null)
            {
                _xmlLabelDataQualityDetailsManualDataClearing.LinkClicked -= Controller.OnLinkClicked;
            }
            _xmlLabelInstruction.LinkClicked -= Controller.OnLinkClicked;
            // The designer container is disposed here, because this override replaces the one the
            // designer usually generates.
            this.components?.Dispose();
        }

        // The base dispose runs last, after the handlers are detached from the still-existing
        // controls.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Legt die Ränder der Steuerelemente fest.
    /// </summary>
    private void SetPaddings()
    {
        // The outer table holds every row of the page, so this single padding sets the margin of
        // the whole page.
        _tableLayoutPanelOuter.Padding = new Padding(
            GuiHelper.PaddingLeft,
            GuiHelper.PaddingTopBig,
            GuiHelper.PaddingRight,
            GuiHelper.PaddingBottom);
    }

    /// <summary>
    /// Legt die Schriftgröße fest.
    /// </summary>
    private void SetFontSize()
    {
        // Only the outer table is passed to the helper, since it holds the designer-built controls
        // of the page.
        GuiHelper.SetFontSize(_tableLayoutPanelOuter);
    }
    /// <summary>
    /// Every binding uses Controller.DataQualityViewModel as its source, so the controller changes
    /// the page only through that view model. The two picture-box bindings pass formattingEnabled
    /// true.
    /// </summary>
    private void SetBindings()
    {
        _pictureBoxResult.DataBindings.Add("Image", Controller.DataQualityViewModel, nameof(DataQualityViewModel.ResultImage));
        _xmlLabelResult.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.ResultText));

        _tableLayoutPanelInstructions.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.InstructionVisible));
        _xmlLabelInstruction.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.InstructionText));

        _tableLayoutPanelUpdateDataQuality.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.UpdateDataQualityVisible));
        _roundedButtonOpenDqTool.DataBindings.Add("Image", Controller.DataQualityViewModel, nameof(DataQualityViewModel.OpenDqToolButtonImage));
        _roundedButtonOpenDqTool.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.OpenDqToolButtonText));
        _roundedButtonUpdateDataQuality.DataBindings.Add("Enabled", Controller.DataQualityViewModel, nameof(DataQualityViewModel.UpdateDataQualityButtonEnabled));
        _roundedButtonUpdateDataQuality.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.UpdateDataQualityButtonText));
        _xmlLabelUpdateDataQuality.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.UpdateDataQualityLabelText));

        _xmlLabelDataQualityDetailsTopHint.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsTopHintText));
        _xmlLabelDataQualityDetailsAutoDataAnalysisHeadline.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsAutoDataAnalysisHeadlineText));
        _xmlLabelDataQualityDetailsAutoDataAnalysis.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsAutoDataAnalysisText));
        _xmlLabelDataQualityDetailsManualDataClearingHeadline.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsManualDataClearingHeadlineText));
        _xmlLabelDataQualityDetailsManualDataClearing.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsManualDataClearingText));
        _xmlLabelDataQualityDetailsExample1.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsExample1Text));
        _xmlLabelDataQualityDetailsExample2.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DataQualityDetailsExample2Text));

        // The whole warning block is shown or hidden as a unit through DetailsVisible.
        _tableLayoutPanelWarningDetails.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsVisible));
        _xmlLabelNecessaryText.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsNecessaryText));
        _xmlLabelDetailsStammdaten.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsStammdatenText));
        _xmlLabelDetailsArp.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsArpText));
        _xmlLabelDetailsDeletedMandantData.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsDeletedMandantDataText));
        _xmlLabelRecommendedText.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsRecommendedText));
        _xmlLabelDetailsErlediger.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsErledigerText));
        _xmlLabelDetailsStatus.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsStatusText));
        _xmlLabelDetailsVm.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsVmText));
        _xmlLabelDetailsVj.DataBindings.Add("Text", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsVjText));
        _pictureBoxNecessaryText.DataBindings.Add("Image", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsNecessaryWarningsImage), true);
        _pictureBoxRecommendedText.DataBindings.Add("Image", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsRecommendedWarningsImage), true);

        // Each warning line has its own visibility flag, so the view model can show any subset of
        // required and recommended items. The heading label and its icon share one flag, so they
        // always appear together.
        _xmlLabelDetailsStammdaten.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsStammdatenTextVisible));
        _xmlLabelDetailsArp.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsArpTextVisible));
        _xmlLabelDetailsDeletedMandantData.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsDeletedMandantDataTextVisible));
        _xmlLabelDetailsErlediger.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsErledigerTextVisible));
        _xmlLabelDetailsStatus.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsStatusTextVisible));
        _xmlLabelDetailsVm.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsVmTextVisible));
        _xmlLabelDetailsVj.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsVjTextVisible));
        _xmlLabelNecessaryText.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsNecessaryTextVisible));
        _pictureBoxNecessaryText.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsNecessaryTextVisible), true);
        _xmlLabelRecommendedText.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsRecommendedTextVisible));
        _pictureBoxRecommendedText.DataBindings.Add("Visible", Controller.DataQualityViewModel, nameof(DataQualityViewModel.DetailsRecommendedTextVisible), true);

        // Both buttons call controller handlers directly, and Dispose removes exactly these two
        // subscriptions.
        _roundedButtonOpenDqTool.Click += Controller.OnOpenDqToolClicked;
        _roundedButtonUpdateDataQuality.Click += Controller.OnUpdateDataQualityClicked;
    }

    /// <summary>
    /// Routes link clicks in the label's text to Controller.OnLinkClicked and gives the label the
    /// shared GuiHelper image set. This must run after Controller is set, and only once per label,
    /// because the += would otherwise attach the handler twice.
    /// </summary>
    private void AddLexInformHandling(XmlLabel xmlLabel)
    {
        xmlLabel.LinkClicked += Controller.OnLinkClicked;
        xmlLabel.Images = GuiHelper.XmlLabelImages;
    }

}
