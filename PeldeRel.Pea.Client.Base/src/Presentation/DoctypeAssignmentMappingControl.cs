/*
 * Shows one document type as a table row with a mapping-kind box, a primary entry box and a delete
 * link, and lets the user add further entry rows below it. Setting AssignmentMapping rebuilds all
 * rows from the mapping's Assignments dictionary; each entry box keeps its Assignment in Tag, so a
 * selection change writes that object back into the dictionary by Id. Every edit raises
 * AssignmentChanged with the whole mapping and, unless the change came from code, writes an
 * interaction trace. The caller must set the BindingSource properties and call InitializeBindings
 * before the rows can show data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.Presentation.Dpi;
using PeldeRel.Pea.Client.Base.Presentation.Extensions;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.Skinning;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using System.Text.RegularExpressions;

namespace PeldeRel.Pea.Client.Base.Presentation
{
  /// <summary>
  /// The table's last row always holds only the add link; rows above it hold entry boxes, and row 0
  /// also holds the doc type label and the kind box.
  /// </summary>
  [SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaAssignmentMappingControl")]
  public class DoctypeAssignmentMappingControl : UserControl
  {
    private readonly IResourceDataManager _resourceDataManager;
    private readonly ISkinningManager _skinningManager;
    private ToolTip _toolTip;

    /// <summary>
    /// The key is the document type id; CreateAssignment and the selection handler copy it into
    /// each Assignment's DokTypeId.
    /// </summary>
    private KeyValuePair<int, AssignmentMapping> _assignmentMapping;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelDoctype;
    private BindingSource bindingSourceAssignmentMapping;

    private ExtendedLinkLabel extendedLinkLabelAddItem;
    private ExtendedTableLayoutPanel extendedTableLayoutPanelMapping;

    /// <summary>
    /// Height of one entry row, taken from the primary box's size plus its margins and padding;
    /// rows are added and removed by exactly this amount.
    /// </summary>
    private int RowHeight => comboBoxAssignment.Size.Height + comboBoxAssignment.Margin.Top + comboBoxAssignment.Margin.Bottom + comboBoxAssignment.Padding.Top + comboBoxAssignment.Padding.Bottom;

    // indicator for whether to trace user changes in the assignment mapping
    // (will be disabled when changes are program-initiated, e.g. when
    // setting a new AssignmentMapping from the outside)
    private bool _traceInteractions = true;

    private ExtendedGridComboBox comboBoxAssignmentArt;
    private ExtendedGridComboBox comboBoxAssignment;

    private ExtendedLinkLabel extendedLinkLabelDelete;

    /// <summary>
    /// CreateControl runs before the designer setup and before the services are stored, so
    /// OnCreateControl never sees a half-built control.
    /// </summary>
    public DoctypeAssignmentMappingControl( IResourceDataManager resourceDataManager, ISkinningManager skinningManager )
    {
      // Ensure that the control is fully created to prevent issues in its OnCreateControl method
      CreateControl();

      _resourceDataManager = resourceDataManager;
      _skinningManager = skinningManager;

      _toolTip = new ToolTip();

      InitializeComponent();
      components.Add( _toolTip );
      InitializeResourceStrings();

      DpiControlUtil.AdjustHeightToTextBoxAndVerticallyCenter( comboBoxAssignmentArt );
      DpiControlUtil.AdjustHeightToTextBoxAndVerticallyCenter( comboBoxAssignment );
    }

    /// <summary>
    /// Replacing the mapping turns tracing off, so the selection events raised while rows are
    /// removed and rebuilt are not recorded as user actions.
    /// </summary>
    public KeyValuePair<int, AssignmentMapping> AssignmentMapping
    {
      get => _assignmentMapping;
      set
      {
        _traceInteractions = false;

        RemoveAllAssignmentRows();
        _assignmentMapping = value;
        InitializeMappings();

        DoSkinning();

        _traceInteractions = true;
      }
    }

    public BindingSource BindingSource { get; set; }

    public BindingSource BindingSourceAssignmentEntries { get; set; }

    public BindingSource BindingSourceServiceTypeEntries { get; set; }

    public BindingSource BindingSourceSourceTypes { get; set; }

    /// <summary>
    /// Hides the base property so that enabling also enables every non-label child of the table;
    /// disabling only sets the base flag.
    /// </summary>
    public new bool Enabled
    {
      get => base.Enabled;
      set 
      {
        if( value )
          EnableInteraction( true );
        base.Enabled = value;
      }
    }

    /// <summary>
    /// Either BindingSourceAssignmentEntries or BindingSourceServiceTypeEntries, chosen by
    /// SetAssignmentMappingType; new rows bind to the same source.
    /// </summary>
    private BindingSource CurrentAssignmentBindingSource { get; set; }

    /// <summary>
    /// Largest Assignment Id seen so far; CreateAssignment increments it to give new entries a
    /// fresh dictionary key.
    /// </summary>
    private int MaxId { get; set; }

    /// <summary>
    /// Does nothing until BindingSource is set; then the label width follows the source's
    /// Column1Width, and the primary box and the kind box get their data sources.
    /// </summary>
    public void InitializeBindings()
    {
      if( BindingSource == null )
        return;

      labelDoctype.DataBindings.Add( "Width", BindingSource, "Column1Width", true, DataSourceUpdateMode.OnPropertyChanged );

      InitializeComboBoxBindingsAssignments( comboBoxAssignment );
      InitializeComboBoxBindings( comboBoxAssignmentArt, BindingSourceSourceTypes );
    }

    /// <summary>
    /// Labels are skipped, so the doc type text stays enabled while the boxes and links follow
    /// isEnabled.
    /// </summary>
    public void EnableInteraction( bool isEnabled )
    {
      foreach( Control control in extendedTableLayoutPanelMapping.Controls )
      {
        if( !( control is Label ) )
          control.Enabled = isEnabled;
      }
    }

    /// <summary>
    /// Raised with the full mapping after any entry is added, changed or removed; the selection
    /// handler does nothing while no one is subscribed.
    /// </summary>
    public event EventHandler<DataEventArgs<KeyValuePair<int, AssignmentMapping>>> AssignmentChanged;

    private void InitializeMappings()
    {
      // The colon is appended and each hyphen gets a trailing space, for example "In-Out" becomes
      // "In- Out:".
      labelDoctype.Text = ( AssignmentMapping.Value.DocTypeDescription + ":" ).Replace( "-", "- " );

      // A null or empty dictionary clears the primary box and selects the None kind, which binds
      // the assignment entries.
      if( AssignmentMapping.Value.Assignments == null || AssignmentMapping.Value.Assignments.Count == 0 )
      {
        comboBoxAssignment.SelectedValue = null;
        SetAssignmentMappingType( AssignmentMappingType.None );
        return;
      }

      // Copies each entry into a new Assignment, so the objects later put in box Tags are not the
      // instances passed in.
      var tmpAssignments = new Dictionary<int, Assignment>();
      foreach(var assignment in AssignmentMapping.Value.Assignments)
      {
        Assignment tmpAssignment = new Assignment()
        {
          DokTypeId = assignment.Value.DokTypeId,
          Guid = assignment.Value.Guid,
          Id = assignment.Value.Id,
          Type = assignment.Value.Type
        };
        tmpAssignments.Add(assignment.Key, tmpAssignment);
      }

      // The first entry fills the primary box, found by its empty Tag, and each later one gets a
      // row of its own; the kind box ends on the last entry's Type.
      foreach( var assignment in tmpAssignments )
      {
        comboBoxAssignmentArt.SelectedValue = assignment.Value.Type;

        if( MaxId < assignment.Value.Id )
          MaxId = assignment.Value.Id;

        if( comboBoxAssignment.Tag == null )
        {
          comboBoxAssignment.Tag = assignment.Value;
          comboBoxAssignment.SelectedValue = assignment.Value.Guid;
        }
        else
          AddAssignmentRow( assignment.Value );
      }
    }

    private void DoSkinning()
    {
      _skinningManager.ApplySkin( labelDoctype );
      _skinningManager.ApplySkin( comboBoxAssignment );
      _skinningManager.ApplySkin( comboBoxAssignmentArt );
      _skinningManager.ApplySkin( extendedLinkLabelAddItem );
    }

    /// <summary>
    /// The link labels follow the primary entry box's state, not this control's own Enabled value.
    /// </summary>
    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged( e );
      bool enabled = comboBoxAssignment.Enabled;
      EnableLinkLabel( enabled );
    }

    private void EnableLinkLabel( bool isEnabled )
      {
      foreach( var label in extendedTableLayoutPanelMapping.Controls.OfType<ExtendedLinkLabel>() )
      {
        label.Enabled = isEnabled;
      }
    }

    /// <summary>
    /// RowCount - 1 is the row holding the add link. With RowCount 2, currentrow is 1: the table
    /// grows to 3 rows, the new box and delete picture go into row 1, and the add link moves down
    /// to row 2.
    /// </summary>
    private void AddAssignmentRow( Assignment assignment )
    {
      // Strecke Deck und Tabelle
      int currentrow = extendedTableLayoutPanelMapping.RowCount - 1;
      extendedTableLayoutPanelMapping.RowCount += 1;

      // ExtendedGridComboBox
      ExtendedGridComboBox newExtendedGridComboBox = new ExtendedGridComboBox();
      newExtendedGridComboBox.CreateControl();
      newExtendedGridComboBox.Dock = comboBoxAssignment.Dock;
      newExtendedGridComboBox.Size = comboBoxAssignment.Size;
      newExtendedGridComboBox.TabIndex = comboBoxAssignment.TabIndex;
      newExtendedGridComboBox.Name = "comboBoxAssignment_" + currentrow.ToString();
      newExtendedGridComboBox.Tag = assignment;
      newExtendedGridComboBox.AutoSizeMode = comboBoxAssignment.AutoSizeMode;
      newExtendedGridComboBox.AutoSize = comboBoxAssignment.AutoSize;
      DpiControlUtil.AdjustHeightToTextBoxAndVerticallyCenter( newExtendedGridComboBox );
      newExtendedGridComboBox.Margin = comboBoxAssignment.Margin;

      // The new box binds to the same source as the primary box, so all rows list the same kind of
      // entries.
      if( CurrentAssignmentBindingSource == BindingSourceAssignmentEntries )
        InitializeComboBoxBindingsAssignments( newExtendedGridComboBox );
      else
        InitializeComboBoxBindingsServiceTypes( newExtendedGridComboBox );

      // A null assignment leaves the box with no selection.
      newExtendedGridComboBox.SelectedValue = assignment?.Guid;
      _skinningManager.ApplySkin( newExtendedGridComboBox );

      // PictureBox
      PictureBox pictureBoxDelete = new PictureBox();
      pictureBoxDelete.Dock = DockStyle.Fill;
      pictureBoxDelete.Location = DpiDrawUtil.GetScaledPoint( new System.Drawing.Point( 482, 3 ) );
      pictureBoxDelete.Name = "pictureBoxDelete_" + currentrow.ToString();
      pictureBoxDelete.Size = DpiDrawUtil.GetScaledSize( new System.Drawing.Size( 16, 21 ) );
      pictureBoxDelete.Margin = extendedLinkLabelDelete.Margin;

      var imageIcon = _resourceDataManager.Get<Icon>( "FI_Loeschen_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common" );
      if( imageIcon != null )
      {
        var image = DpiDrawUtil.GetScaledImageFromIcon( imageIcon, new Size( 16, 16 ) );
        pictureBoxDelete.Image = image;
      }

      pictureBoxDelete.SizeMode = PictureBoxSizeMode.CenterImage;
      pictureBoxDelete.TabIndex = 22;
      pictureBoxDelete.TabStop = false;
      // Removing before adding keeps the handler attached once.
      pictureBoxDelete.Click -= PictureBoxDeleteNewClick;
      pictureBoxDelete.Click += PictureBoxDeleteNewClick;
      _toolTip.SetToolTip( pictureBoxDelete, _resourceDataManager.Get<string>( "SettingsAssignmentMappingView_DeleteMapping", "PeldeRel.Pea.Client.Base.Resources.Common" ) );

      // Weise den Container neuer Zeilen einen RowStyle zu und füge das Control hinzu.
      extendedTableLayoutPanelMapping.RowStyles.Add( new RowStyle() );

      extendedTableLayoutPanelMapping.Controls.Add( extendedLinkLabelAddItem, 2, currentrow + 1 );
      extendedTableLayoutPanelMapping.Controls.Add( newExtendedGridComboBox, 2, currentrow );
      extendedTableLayoutPanelMapping.Controls.Add( pictureBoxDelete, 3, currentrow );

      // The control's height is taken from the table's current height plus one row, so the parent
      // makes room for the new row.
      var size = extendedTableLayoutPanelMapping.Size;
      size.Height += RowHeight;

      Size = size;
    }

    /// <summary>
    /// Every kind except ServiceType, None included, binds the assignment entries; afterwards the
    /// extra rows are removed, so a kind change keeps only the primary box.
    /// </summary>
    private void SetAssignmentMappingType( AssignmentMappingType assignmentMappingType )
    {
      comboBoxAssignmentArt.SelectedValue = assignmentMappingType;
      if( assignmentMappingType == AssignmentMappingType.ServiceType )
      {
        CurrentAssignmentBindingSource = BindingSourceServiceTypeEntries;
        InitializeComboBoxBindingsServiceTypes( comboBoxAssignment );
      }
      else
      {
        CurrentAssignmentBindingSource = BindingSourceAssignmentEntries;
        InitializeComboBoxBindingsAssignments( comboBoxAssignment );
      }

      for( int i = extendedTableLayoutPanelMapping.RowCount - 2; i >= 1; i-- )
        RemoveAssignmentRow( i );
    }

    /// <summary>
    /// Row 0 holds the primary box and the last row holds the add link, so neither is removed.
    /// Removing a row whose box has an Assignment in Tag drops that Id from the mapping and raises
    /// AssignmentChanged.
    /// </summary>
    private void RemoveAssignmentRow( int row )
    {
      // you cannot remove the first row ( row count 0 ) or row ( count 1 )
      if( row <= 0 || row >= extendedTableLayoutPanelMapping.RowCount - 1 )
        return;

      var assignment = extendedTableLayoutPanelMapping.GetControlFromPosition( 2, row ) as ExtendedGridComboBox;

      if( assignment != null && assignment.Tag is Assignment currentAssignment )
      {
        AssignmentMapping.Value.Assignments.Remove( currentAssignment.Id );
        AssignmentChanged?.Invoke( this, new DataEventArgs<KeyValuePair<int, AssignmentMapping>>( AssignmentMapping ) );
      }

      // The control shrinks by the same RowHeight that AddAssignmentRow added.
      extendedTableLayoutPanelMapping.ExtendedRemoveRowAt( row );

      // Reduziere Höhe
      Height -= RowHeight;
    }

    /// <summary>
    /// Clearing the primary box's Tag lets InitializeMappings put the next mapping's first entry
    /// back into it.
    /// </summary>
    private void RemoveAllAssignmentRows()
    {
      comboBoxAssignment.SelectedItemChanged -= ExtendedGridComboBoxSelectedItemChanged;
      comboBoxAssignment.SelectedValue = string.Empty;
      comboBoxAssignment.SelectedItemChanged += ExtendedGridComboBoxSelectedItemChanged;
      comboBoxAssignment.Tag = null;

      for( int i = extendedTableLayoutPanelMapping.RowCount - 2; i >= 1; i-- )
      {
        if( extendedTableLayoutPanelMapping.GetControlFromPosition( 2, i ) is ExtendedGridComboBox rowBox )
          rowBox.Tag = null;
        RemoveAssignmentRow( i );
      }
    }

    /// <summary>
    /// Both icons are scaled to 16 by 16 and are set only when the resource is found; the link text
    /// and tooltip come from the same resource set.
    /// </summary>
    private void InitializeResourceStrings()
    {
      var imageIcon = _resourceDataManager.Get<Icon>( "FI_Hinzufuegen_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common" );
      if( imageIcon != null )
      {
        var image = DpiDrawUtil.GetScaledImageFromIcon( imageIcon, new Size( 16, 16 ) );
        extendedLinkLabelAddItem.ImageContent = image;
      }

      extendedLinkLabelAddItem.Text = _resourceDataManager.Get<string>( "SettingsAssignmentMappingView_AddItem", "PeldeRel.Pea.Client.Base.Resources.Common" );
      _toolTip.SetToolTip( extendedLinkLabelDelete, _resourceDataManager.Get<string>( "SettingsAssignmentMappingView_DeleteMapping", "PeldeRel.Pea.Client.Base.Resources.Common" ) );

      imageIcon = _resourceDataManager.Get<Icon>( "FI_Loeschen_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common" );
      if( imageIcon != null )
      {
        var image = DpiDrawUtil.GetScaledImageFromIcon( imageIcon, new Size( 16, 16 ) );
        extendedLinkLabelDelete.ImageContent = image;
      }
    }

    /// <summary>
    /// Service type entries use the default Key/Value members.
    /// </summary>
    private void InitializeComboBoxBindingsServiceTypes( ExtendedGridComboBox extendedGridComboBox )
    {
      if( extendedGridComboBox == null )
        return;

      InitializeComboBoxBindings( extendedGridComboBox, BindingSourceServiceTypeEntries );
      // These setup methods run again on every kind change, so the handler is removed first to
      // keep it attached once.
      extendedGridComboBox.SelectedItemChanged -= ExtendedGridComboBoxSelectedItemChanged;
      extendedGridComboBox.SelectedItemChanged += ExtendedGridComboBoxSelectedItemChanged;
    }

    /// <summary>
    /// Assignment entries are selected by Guid, shown by Name, and searched and sorted by Name and
    /// ShortName.
    /// </summary>
    private void InitializeComboBoxBindingsAssignments( ExtendedGridComboBox extendedGridComboBox )
    {
      if( extendedGridComboBox == null )
        return;

      InitializeComboBoxBindings( extendedGridComboBox, BindingSourceAssignmentEntries, nameof( Assignment.Guid ), new string[] 
      {
        nameof( Assignment.Name ),
      }, 
      new string[]
      {
        nameof( Assignment.Name ),
        nameof( Assignment.ShortName ),
      } );
      extendedGridComboBox.SelectedItemChanged -= ExtendedGridComboBoxSelectedItemChanged;
      extendedGridComboBox.SelectedItemChanged += ExtendedGridComboBoxSelectedItemChanged;
    }

    /// <summary>
    /// Without value, display and search names the items are read as Key/Value pairs. The value
    /// column is hidden, so the list shows only display data.
    /// </summary>
    private void InitializeComboBoxBindings( ExtendedGridComboBox extendedGridComboBox, object dataSource, string value = null, string[] display = null, string[] search = null )
    {
      var calcValue = value ?? "Key";
      var calcDisplay = display ?? new string[] { "Value" };
      var calcSearch = search ?? new string[] { "Value" };

      extendedGridComboBox.DataSource = dataSource;
      extendedGridComboBox.ValueMember = calcValue;
      extendedGridComboBox.SetDisplayMembers( calcDisplay, "|" );
      extendedGridComboBox.SetSearchColumns( calcSearch );
      extendedGridComboBox.DropDownControl.AutoColumnFormatting = true;
      extendedGridComboBox.DropDownControl.ShowNoDataPrompt = false;
      extendedGridComboBox.DropDownControl.AddSortedColumns( 0, calcSearch );

      var column = extendedGridComboBox.DropDownControl.GetColumn( 0, calcValue );
      if( column != null )
        column.Visible = false;
    }

    /// <summary>
    /// The add link stays disabled while any entry box has no selection. The add link's row has no
    /// box in column 2, so the cast gives null and that row is skipped.
    /// </summary>
    private void UpdateLinkLabelAdd()
    {
      for( int i = 0; i < extendedTableLayoutPanelMapping.RowCount; i++ )
      {
        var comboBoxAssignmentsPerRow = extendedTableLayoutPanelMapping.GetControlFromPosition( 2, i ) as ExtendedGridComboBox;
        if( comboBoxAssignmentsPerRow != null && comboBoxAssignmentsPerRow.SelectedValue == null )
        {
          extendedLinkLabelAddItem.Enabled = false;
          return;
        }
      }
      extendedLinkLabelAddItem.Enabled = true;
    }

    /// <summary>
    /// Ids come from ++MaxId: with MaxId 4 the new entry gets Id 5. The entry is not put into the
    /// mapping here; that happens once the user picks a value in its row.
    /// </summary>
    private Assignment CreateAssignment()
    {
      var currentAssignment = new Assignment();
      currentAssignment.Id = ++MaxId;
      currentAssignment.Type = ( AssignmentMappingType ) comboBoxAssignmentArt.SelectedValue;
      currentAssignment.DokTypeId = AssignmentMapping.Key;
      return currentAssignment;
    }

    /// <summary>
    /// Works only with a subscriber and a selected kind. The box's Tag entry, or a new one, takes
    /// the current kind, doc type and selected Guid, with an empty string when nothing is selected.
    /// </summary>
    private void ExtendedGridComboBoxSelectedItemChanged( object sender, EventArgs e )
    {
      if( !( sender is ExtendedGridComboBox extendedGridComboBox ) )
        return;

      if( AssignmentChanged != null && comboBoxAssignmentArt.SelectedValue != null )
      {
        var currentAssignment = ( extendedGridComboBox.Tag as Assignment ) ?? CreateAssignment();
        currentAssignment.Type = ( AssignmentMappingType ) comboBoxAssignmentArt.SelectedValue;
        currentAssignment.DokTypeId = AssignmentMapping.Key;
        currentAssignment.Guid = ( extendedGridComboBox.SelectedValue as string ) ?? string.Empty;

        // hohe Id kann sich anders als gewünscht positionieren, d. h. Dictionary hinzufügen genügt nicht - schade
        // entweder vorher löschen und neu anlegen oder etwas schwerfällig so.
        if( AssignmentMapping.Value.Assignments == null )
          AssignmentMapping.Value.Assignments = new Dictionary<int, Assignment>();
        AssignmentMapping.Value.Assignments[currentAssignment.Id] = currentAssignment;

        // Storing the entry back in Tag makes later changes in this box update the same Id instead
        // of creating another entry.
        extendedGridComboBox.Tag = currentAssignment;
        AssignmentChanged( this, new DataEventArgs<KeyValuePair<int, AssignmentMapping>>( AssignmentMapping ) );

        TraceAssignmentMappingInteraction( "ChangeMapping", null );
      }
      // Runs even when no event was raised, so the add link always matches the current selections.
      UpdateLinkLabelAdd();
    }

    /// <summary>
    /// The new row starts empty, so UpdateLinkLabelAdd disables the add link until a value is
    /// picked.
    /// </summary>
    private void ExtendedLinkLabelAddItemLinkClicked( object sender, EventArgs e )
    {
      AddAssignmentRow( CreateAssignment() );
      UpdateLinkLabelAdd();

      TraceAssignmentMappingInteraction( "AddMapping", null );
    }

    /// <summary>
    /// The row is read from the clicked picture, since table rows shift as others are removed.
    /// </summary>
    private void PictureBoxDeleteNewClick( object sender, EventArgs e )
    {
      int currentRow = extendedTableLayoutPanelMapping.GetRow( ( PictureBox ) sender );

      RemoveAssignmentRow( currentRow );
      extendedLinkLabelAddItem.Enabled = true;
      UpdateLinkLabelAdd();

      TraceAssignmentMappingInteraction( "DeleteMapping", null );
    }

    /// <summary>
    /// The primary row cannot be removed, so this only clears its selection; its row and the add
    /// link stay in place.
    /// </summary>
    private void LinkLabelDeleteClick( object sender, EventArgs e )
    {
      var assignment = extendedTableLayoutPanelMapping.GetControlFromPosition( 2, 0 ) as ExtendedGridComboBox;
      if( assignment != null )
        assignment.SelectedValue = string.Empty;

      extendedLinkLabelAddItem.Enabled = false;
      UpdateLinkLabelAdd();
    }

    /// <summary>
    /// A cleared kind unbinds the primary box and ends there, without tracing.
    /// </summary>
    private void ComboBoxAssignmentArtSelectedItemChanged( object sender, EventArgs e )
    {
      if( comboBoxAssignmentArt.SelectedValue == null )
      {
        comboBoxAssignment.SelectedValue = null;
        comboBoxAssignment.DataSource = null;
        return;
      }

      // Changing the kind rebinds the primary box and removes the extra rows before the add link
      // is updated.
      var assigmnentMappingType = ( AssignmentMappingType ) comboBoxAssignmentArt.SelectedValue;
      SetAssignmentMappingType( assigmnentMappingType );
      UpdateLinkLabelAdd();

      TraceAssignmentMappingInteraction( "ChangeType", assigmnentMappingType.ToString() );
    }

    /// <summary>
    /// Non-word characters are stripped from the description, so "In-Out 2" with key "ChangeType"
    /// and value "ServiceType" gives
    /// "Client.DocTray.Settings.AssignmentMapping.InOut2.ChangeType.ServiceType"; a blank value
    /// leaves off the last part.
    /// </summary>
    private void TraceAssignmentMappingInteraction( string key, string optionalValue )
    {
      if( !_traceInteractions )
        return;

      if( string.IsNullOrWhiteSpace( optionalValue ) )
        TraceEvent.Trace( PerfAnalyzerModule.Interaction, $"Client.DocTray.Settings.AssignmentMapping.{Regex.Replace(AssignmentMapping.Value.DocTypeDescription,"\\W","")}.{key}" );
      else
        TraceEvent.Trace( PerfAnalyzerModule.Interaction, $"Client.DocTray.Settings.AssignmentMapping.{Regex.Replace(AssignmentMapping.Value.DocTypeDescription, "\\W", "")}.{key}.{optionalValue}" );
    }

    /// <summary>
    /// Docking is set at load so the control fills whatever container hosts it.
    /// </summary>
    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      Dock = DockStyle.Fill;
    }

    protected override void Dispose( bool disposing )
    {
      // Rows added at run time are not in the components container, so the table's child controls
      // are disposed here directly.
      if( disposing )
      {
        foreach( var control in extendedTableLayoutPanelMapping.Controls.OfType<Control>() )
        {
          control.Dispose();
        }
      }

      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// The layout has four columns: doc type label at 40 percent, kind box sized to its content,
    /// entry boxes at 60 percent, and the delete column. It starts with two rows: the primary row
    /// and the add link row.
    /// </summary>
    [SuppressMessage( "ReSharper", "PossiblyImpureMethodCallOnReadonlyVariable" )]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.labelDoctype = new System.Windows.Forms.Label();
      this.bindingSourceAssignmentMapping = new System.Windows.Forms.BindingSource( this.components );
      this.extendedLinkLabelAddItem = new Torderel.Framework.Windows.Controls.ExtendedLinkLabel();
      this.extendedTableLayoutPanelMapping = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
      this.extendedLinkLabelDelete = new Torderel.Framework.Windows.Controls.ExtendedLinkLabel();
      this.comboBoxAssignmentArt = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
      this.comboBoxAssignment = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.bindingSourceAssignmentMapping ) ).BeginInit();
      this.extendedTableLayoutPanelMapping.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelDoctype
      // 
      this.labelDoctype.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelDoctype.Location = new System.Drawing.Point( 0, 0 );
      this.labelDoctype.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 0 );
      this.labelDoctype.Name = "labelDoctype";
      this.labelDoctype.Size = new System.Drawing.Size( 266, 50 );
      this.labelDoctype.TabIndex = 0;
      this.labelDoctype.Text = "labelDoctype";
      this.labelDoctype.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // bindingSourceAssignmentMapping
      // 
      // 
      // extendedLinkLabelAddItem
      // 
      this.extendedLinkLabelAddItem.AutoSize = true;
      this.extendedLinkLabelAddItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.extendedLinkLabelAddItem.Dock = System.Windows.Forms.DockStyle.Top;
      this.extendedLinkLabelAddItem.HintContent = null;
      this.extendedLinkLabelAddItem.Location = new System.Drawing.Point( 506, 71 );
      this.extendedLinkLabelAddItem.Margin = new System.Windows.Forms.Padding( 10, 3, 0, 3 );
      this.extendedLinkLabelAddItem.Name = "extendedLinkLabelAddItem";
      this.extendedLinkLabelAddItem.Size = new System.Drawing.Size( 385, 21 );
      this.extendedLinkLabelAddItem.TabIndex = 3;
      this.extendedLinkLabelAddItem.TextContent = "extendedLinkLabelAddItem";
      this.extendedLinkLabelAddItem.TextContentActivatedFont = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold );
      this.extendedLinkLabelAddItem.TextContentActivatedForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.TextContentActivatedHoverFont = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold );
      this.extendedLinkLabelAddItem.TextContentActivatedHoverForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.TextContentActiveLinkColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.TextContentFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
      this.extendedLinkLabelAddItem.TextContentForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.TextContentHoverForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.TextContentVisitedForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.TextContentVisitedHoverForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelAddItem.LinkClicked += new System.EventHandler( this.ExtendedLinkLabelAddItemLinkClicked );
      // 
      // extendedTableLayoutPanelMapping
      // 
      this.extendedTableLayoutPanelMapping.AutoSize = true;
      this.extendedTableLayoutPanelMapping.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.extendedTableLayoutPanelMapping.ColumnCount = 4;
      this.extendedTableLayoutPanelMapping.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 40F ) );
      this.extendedTableLayoutPanelMapping.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
      this.extendedTableLayoutPanelMapping.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 60F ) );
      this.extendedTableLayoutPanelMapping.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
      this.extendedTableLayoutPanelMapping.Controls.Add( this.labelDoctype, 0, 0 );
      this.extendedTableLayoutPanelMapping.Controls.Add( this.comboBoxAssignmentArt, 1, 0 );
      this.extendedTableLayoutPanelMapping.Controls.Add( this.comboBoxAssignment, 2, 0 );
      this.extendedTableLayoutPanelMapping.Controls.Add( this.extendedLinkLabelAddItem, 2, 1 );
      this.extendedTableLayoutPanelMapping.Controls.Add( this.extendedLinkLabelDelete, 3, 0 );
      this.extendedTableLayoutPanelMapping.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedTableLayoutPanelMapping.Location = new System.Drawing.Point( 0, 0 );
      this.extendedTableLayoutPanelMapping.Margin = new System.Windows.Forms.Padding( 0 );
      this.extendedTableLayoutPanelMapping.Name = "extendedTableLayoutPanelMapping";
      this.extendedTableLayoutPanelMapping.RowCount = 2;
      this.extendedTableLayoutPanelMapping.RowStyles.Add( new System.Windows.Forms.RowStyle() );
      this.extendedTableLayoutPanelMapping.RowStyles.Add( new System.Windows.Forms.RowStyle() );
      this.extendedTableLayoutPanelMapping.Size = new System.Drawing.Size( 897, 90 );
      this.extendedTableLayoutPanelMapping.TabIndex = 1;
      // 
      // extendedLinkLabelDelete
      // 
      this.extendedLinkLabelDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.extendedLinkLabelDelete.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extendedLinkLabelDelete.HintContent = null;
      this.extendedLinkLabelDelete.Location = new System.Drawing.Point( 897, 6 );
      this.extendedLinkLabelDelete.Margin = new System.Windows.Forms.Padding( 6, 3, 0, 3 );
      this.extendedLinkLabelDelete.Name = "extendedLinkLabelDelete";
      this.extendedLinkLabelDelete.Size = new System.Drawing.Size( 1, 32 );
      this.extendedLinkLabelDelete.TabIndex = 22;
      this.extendedLinkLabelDelete.TextContent = "";
      this.extendedLinkLabelDelete.TextContentActivatedFont = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold );
      this.extendedLinkLabelDelete.TextContentActivatedForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.TextContentActivatedHoverFont = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold );
      this.extendedLinkLabelDelete.TextContentActivatedHoverForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.TextContentActiveLinkColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.TextContentFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
      this.extendedLinkLabelDelete.TextContentForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.TextContentHoverForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.TextContentVisitedForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.TextContentVisitedHoverForeColor = System.Drawing.Color.Black;
      this.extendedLinkLabelDelete.LinkClicked += new System.EventHandler( this.LinkLabelDeleteClick );
      // 
      // comboBoxAssignmentArt
      // 
      this.comboBoxAssignmentArt.AutoSize = true;
      this.comboBoxAssignmentArt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.comboBoxAssignmentArt.DisplayMember = null;
      this.comboBoxAssignmentArt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxAssignmentArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAssignmentArt.Location = new System.Drawing.Point( 276, 11 );
      this.comboBoxAssignmentArt.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
      this.comboBoxAssignmentArt.Name = "comboBoxAssignmentArt";
      this.comboBoxAssignmentArt.OwnerWorkItem = null;
      this.comboBoxAssignmentArt.PerformColumnsAutoResizeOnDropDown = false;
      this.comboBoxAssignmentArt.SelectedItem = null;
      this.comboBoxAssignmentArt.SelectedRow = null;
      this.comboBoxAssignmentArt.SelectedValue = null;
      this.comboBoxAssignmentArt.Size = new System.Drawing.Size( 220, 20 );
      this.comboBoxAssignmentArt.TabIndex = 1;
      this.comboBoxAssignmentArt.ValueMember = null;
      this.comboBoxAssignmentArt.SelectedItemChanged += new System.EventHandler( this.ComboBoxAssignmentArtSelectedItemChanged );
      // 
      // comboBoxAssignment
      // 
      this.comboBoxAssignment.AutoSize = true;
      this.comboBoxAssignment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.comboBoxAssignment.DisplayMember = null;
      this.comboBoxAssignment.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxAssignment.Location = new System.Drawing.Point( 504, 11 );
      this.comboBoxAssignment.Margin = new System.Windows.Forms.Padding( 10, 3, 4, 3 );
      this.comboBoxAssignment.Name = "comboBoxAssignment";
      this.comboBoxAssignment.OwnerWorkItem = null;
      this.comboBoxAssignment.PerformColumnsAutoResizeOnDropDown = false;
      this.comboBoxAssignment.SelectedItem = null;
      this.comboBoxAssignment.SelectedRow = null;
      this.comboBoxAssignment.SelectedValue = null;
      this.comboBoxAssignment.Size = new System.Drawing.Size( 383, 20 );
      this.comboBoxAssignment.TabIndex = 2;
      this.comboBoxAssignment.ValueMember = null;
      // 
      // DoctypeAssignmentMappingControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 11F, 24F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add( this.extendedTableLayoutPanelMapping );
      this.DoubleBuffered = true;
      this.Margin = new System.Windows.Forms.Padding( 0 );
      this.Name = "DoctypeAssignmentMappingControl";
      this.Size = new System.Drawing.Size( 897, 90 );
      ( ( System.ComponentModel.ISupportInitialize ) ( this.bindingSourceAssignmentMapping ) ).EndInit();
      this.extendedTableLayoutPanelMapping.ResumeLayout( false );
      this.ResumeLayout( false );
      this.PerformLayout();

    }
  }
}
