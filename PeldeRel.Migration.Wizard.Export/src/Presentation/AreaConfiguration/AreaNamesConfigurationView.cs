// The export wizard's own copy of 028's AreaNamesConfigurationView.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Shows a modal dialog that lists one row per area and resizes its host window to fit. The
 * constructor reads the designer's caption column widths and sets up a connector that turns each
 * area into an entry control. OnLoad needs the injected Controller: it binds the captions and rows
 * to Controller.ViewModel and wires OK and Cancel to the controller. Each later size change stores
 * PreferredSize in the window info and raises RefreshSmartPartInfo so the host can resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.AreaConfiguration
{
  [SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.RequirementsAreaNamesConfigurationView")]
  public partial class AreaNamesConfigurationView : UserControl, ISmartPartInfoProvider
  {
    #region Fields
    /// <summary>
    /// Keeps the rows of _tableLayoutPanelAreas in step with the bound list through the create,
    /// dispose and update callbacks below.
    /// </summary>
    private readonly BindingListToTableLayoutPanelConnector<AreaDms, AreaNamesConfigurationEntryControl> _bindingListToTableLayoutPanelConnector;
    private bool _isLoaded;
    /// <summary>
    /// Read once from the caption panel and handed to every row, so the rows line up under the
    /// captions.
    /// </summary>
    private float[] _columnWidths;
    #endregion

    #region Constructors, Entry Points
    /// <summary>
    /// Filled in by the object builder; OnLoad, SetBindings and Dispose all use it without a null
    /// check.
    /// </summary>
    [CreateNew]
    public AreaNamesConfigurationController Controller { get; set; }

    public AreaNamesConfigurationView()
    {
      InitializeComponent();

      // Must follow InitializeComponent, because the column styles only exist after the designer
      // code has run.
      _columnWidths = GetColumnWidths();
      _bindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<AreaDms, AreaNamesConfigurationEntryControl>(
          _tableLayoutPanelAreas
        , CreateItemControl
        , DisposeItemControl
        , UpdateItemControl);

      SetPaddings();
      SetFontSize();
    }
    #endregion

    #region ISmartPartInfoProvider Members
    /// <summary>
    /// Ignores the requested type and always returns the one designer-built window info, which is
    /// modal with OK and Cancel as accept and cancel buttons.
    /// </summary>
    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
    {
      return _windowSmartPartInfo;
    }

    public event System.EventHandler RefreshSmartPartInfo;
    private void FireRefreshSmartPartInfo()
    {
      RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
    }
    #endregion

    #region UserControl overrides
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Bindings and events are set here, not in the constructor, because Controller is only
      // available by load time.
      _headline.OwnerWorkItem = Controller.WorkItem;
      SetBindings();
      AttachEvents();
      UpdateSize();

      // Set last, so size changes raised while binding and laying out during load don't each
      // trigger another refresh.
      _isLoaded = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        DetachEvents();
        components?.Dispose();
      }

      base.Dispose(disposing);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);

      // Achtung: Konstruktor UND Load sind danach dran :-(
      if (!_isLoaded)
        return;

      UpdateSize();
    }
    #endregion

    #region private Methoden
    private void UpdateSize()
    {
      _windowSmartPartInfo.SizeIsClientSize = true;
      // PreferredSize follows the auto-sized layout, so adding a row makes the host window taller.
      _windowSmartPartInfo.Size = this.PreferredSize;

      FireRefreshSmartPartInfo();
    }

    /// <summary>
    /// Ermittelt aus dem Designer eingestellte Spaltenbreiten (absolute Größen) zur Synchronisation der Überschriftenzeile und der DropDown-Breiten.
    /// </summary>
    private float[] GetColumnWidths()
    {
      // The array has one entry per column style, not per ColumnCount. The designer gives five
      // styles, so the result is 30, 200, 150, 150, 20.
      float[] result = new float[_tableLayoutPanelAreaCaptions.ColumnStyles.Count];
      for (int i = 0; i < _tableLayoutPanelAreaCaptions.ColumnStyles.Count; i++)
      {
        var columnStyle = _tableLayoutPanelAreaCaptions.ColumnStyles[i];
        result[i] = columnStyle.Width;
      }

      return result;
    }

    private void SetPaddings()
    {
      _tableLayoutPanelOuter.Padding = new Padding(
          GuiHelper.PaddingLeft
        , GuiHelper.PaddingTopBig
        , GuiHelper.PaddingRight
        , GuiHelper.PaddingBottom);
    }

    private void SetFontSize()
    {
      GuiHelper.SetFontSize(_tableLayoutPanelOuter);
    }

    private void SetBindings()
    {
      _headline.DataBindings.Add("Text", Controller.ViewModel, "HeadlineText");
      _xmlLabelNameBrvCaption.DataBindings.Add("Text", Controller.ViewModel, "NameBrvCaptionText");
      _xmlLabelAreaDescriptionCaption.DataBindings.Add("Text", Controller.ViewModel, "AreaDescriptionCaptionText");
      _xmlLabelAreaTypeLabel.DataBindings.Add("Text", Controller.ViewModel, "AreaTypeCaptionText");
      _roundedButtonOk.DataBindings.Add("Text", Controller.ViewModel, "ButtonOkText");
      _roundedButtonCancel.DataBindings.Add("Text", Controller.ViewModel, "ButtonCancelText");

      // Assigning the list makes the connector build one row per area; before this the panel holds
      // only the designer's placeholder label.
      _bindingListToTableLayoutPanelConnector.Items = Controller.ViewModel.AreasDms;
    }

    private void AttachEvents()
    {
      _roundedButtonOk.Click += Controller.OnOkClicked;
      _roundedButtonCancel.Click += Controller.OnCancelClicked;
    }

    private void DetachEvents()
    {
      _roundedButtonOk.Click -= Controller.OnOkClicked;
      _roundedButtonCancel.Click -= Controller.OnCancelClicked;
    }

    private AreaNamesConfigurationEntryControl CreateItemControl(AreaDms areaDms)
    {
      AreaNamesConfigurationEntryControl control = new AreaNamesConfigurationEntryControl();

      control.AreaDms = areaDms;
      // Every row gets the same array instance.
      control.ColumnWidths = _columnWidths;

      return control;
    }

    /// <summary>
    /// Tolerates a null control.
    /// </summary>
    private static void DisposeItemControl(AreaNamesConfigurationEntryControl control)
    {
      control?.Dispose();
    }

    /// <summary>
    /// Reuses an existing row for another area instead of creating a new control.
    /// </summary>
    private static void UpdateItemControl(AreaDms areaDms, AreaNamesConfigurationEntryControl control)
    {
      control.AreaDms = areaDms;
    }
    #endregion
  }

}
