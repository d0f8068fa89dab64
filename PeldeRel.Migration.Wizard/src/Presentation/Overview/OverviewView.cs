/*
 * Shows four step tiles in two rows with arrows between them, binds each tile to its step model
 * from the controller, and passes tile clicks on to the controller. The designer code builds the
 * layout. OnLoad then binds the display properties of each tile that has a model, together with
 * the Enabled state of the arrow leading into that tile, and subscribes the click handlers.
 * Controller must be assigned before the control loads, and Dispose removes the tile item handlers
 * again.
 */
namespace PeldeRel.Migration.Wizard.Presentation.Overview
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using PeldeRel.Migration.Wizard.Base.Presentation.Common;
   using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
   using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
   using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;

   using PeldeRel.Migration.Wizard.Interface.Presentation.Overview;

   using PeldeRel.ExtensionTypes;
   using Torderel.Framework.Diagnostics;
   using PeldeRel.OpCodes;

   using Torderel.Framework.ObjectBuilder;
   using Torderel.Framework.PresentationModel.SmartParts;


   [SmartPart( "PeldeRel.Migration.Wizard.Presentation.OverviewView" )]
   public class OverviewView : UserControl
   {
      #region Constructor

      public OverviewView()
      {
         InitializeComponent();
         this.SetDoubleBufferedIncludingChildControls();
      }

      #endregion

      #region Properties

      /// <summary>
      /// Read in OnLoad, SetWorkItemOnTiles, AddBindingsForTile and Dispose with no null check, so
      /// it has to be set before the control loads.
      /// </summary>
      [CreateNew]
      public OverviewController Controller { get; set; }

      #endregion

      #region Event overrides

      protected override void OnLoad( EventArgs e )
      {
         using( DmsRecorder.RecordScope( Reasons.OuterScopeCalled, OverviewViewModule.OnLoad ) )
         {
            base.OnLoad( e );
            // Layout is held until the matching ResumeLayout at the end, so the many bindings
            // below don't each trigger a relayout.
            this.SuspendLayout();
            this.SetWorkItemOnTiles();
            // A missing model leaves the tile with its designer values, such as the caption "-",
            // and the arrow into it stays disabled as set in the designer.
            if( Controller.TileViewModels.ContainsKey( TileViewModelIndex.Tile1 ) )
            {
               this.AddBindingsForTile( _tile1, Controller.TileViewModels[TileViewModelIndex.Tile1] );
            }

            if( Controller.TileViewModels.ContainsKey( TileViewModelIndex.Tile2 ) )
            {
               this.AddBindingsForTile( _tile2, Controller.TileViewModels[TileViewModelIndex.Tile2] );
               // The arrow into a tile follows that tile's Enabled, so once step 2 becomes enabled
               // the arrow from 1 to 2 is enabled too; tile 1 has no incoming arrow.
               _arrowTile1ToTile2.DataBindings.Add( "Enabled", Controller.TileViewModels[TileViewModelIndex.Tile2], @"Enabled" );
            }

            if( Controller.TileViewModels.ContainsKey( TileViewModelIndex.Tile3 ) )
            {
               this.AddBindingsForTile( _tile3, Controller.TileViewModels[TileViewModelIndex.Tile3] );
               _arrowTile2ToTile3.DataBindings.Add( "Enabled", Controller.TileViewModels[TileViewModelIndex.Tile3], @"Enabled" );
            }

            if( Controller.TileViewModels.ContainsKey( TileViewModelIndex.Tile4 ) )
            {
               this.AddBindingsForTile( _tile4, Controller.TileViewModels[TileViewModelIndex.Tile4] );
               _arrowTile3ToTile4.DataBindings.Add( "Enabled", Controller.TileViewModels[TileViewModelIndex.Tile4], @"Enabled" );
            }

            // These handlers are added for all four tiles, even ones that got no model above.
            _tile1.TileItemControlClicked += Controller.OnTile1TileItemControlClicked;
            _tile2.TileItemControlClicked += Controller.OnTile2TileItemControlClicked;
            _tile3.TileItemControlClicked += Controller.OnTile3TileItemControlClicked;
            _tile4.TileItemControlClicked += Controller.OnTile4TileItemControlClicked;

            // Repeated after binding so child controls present at this point also get double
            // buffering, not only those that existed in the constructor.
            this.SetDoubleBufferedIncludingChildControls();
            this.ResumeLayout();
         }
      }

      #region NoTestUnitCoverage
      /// <summary>
      /// Exceptions for which IsSystemException is false are recorded and swallowed; all others
      /// propagate.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         using( DmsRecorder.RecordScope( Reasons.OuterScopeCalled, OverviewViewModule.Dispose ) )
         {
            try
            {
               // unsubscribe events in Dispose(), cause UI elements can be destroyed via events after form process destroyed unsubscribtion in form closed, so we only do that here.
               if( disposing )
               {
                  _tile1.TileItemControlClicked -= Controller.OnTile1TileItemControlClicked;
                  _tile2.TileItemControlClicked -= Controller.OnTile2TileItemControlClicked;
                  _tile3.TileItemControlClicked -= Controller.OnTile3TileItemControlClicked;
                  _tile4.TileItemControlClicked -= Controller.OnTile4TileItemControlClicked;

                  components?.Dispose();
               }

               base.Dispose( disposing );
            }
            catch( Exception ex ) when( !ex.IsSystemException() )
            {
               DmsRecorder.RecordError( OverviewViewModule.Dispose, ex );
            }
         }
      }
      #endregion

      #endregion

      #region Private methods

      private void SetWorkItemOnTiles()
      {
         using( DmsRecorder.RecordScope( Reasons.OuterScopeCalled, OverviewViewModule.SetWorkItemOnTiles ) )
         {
            _tile1.UiWorkItem = Controller.WorkItem;
            _tile2.UiWorkItem = Controller.WorkItem;
            _tile3.UiWorkItem = Controller.WorkItem;
            _tile4.UiWorkItem = Controller.WorkItem;
         }
      }

      /// <summary>
      /// Binds tile properties to same-named model properties, except Font, which reads TextFont,
      /// so later model changes show on the tile. TextImage and ActiveSmartPart bind with
      /// formatting enabled and are never written back: the tile does not edit them.
      /// </summary>
      private void AddBindingsForTile( Tile tile, TileViewModelBase tileViewModel )
      {
         using( DmsRecorder.RecordScope( Reasons.OuterScopeCalled, OverviewViewModule.AddBindingsForTile ) )
         {
            tile.DataBindings.Add( @"Enabled", tileViewModel, @"Enabled" );
            tile.DataBindings.Add( @"Caption", tileViewModel, @"Caption" );
            tile.DataBindings.Add( @"Text", tileViewModel, @"Text" );
            tile.DataBindings.Add( @"TextImage", tileViewModel, @"TextImage", true, DataSourceUpdateMode.Never );
            tile.DataBindings.Add( @"Font", tileViewModel, @"TextFont" );
            tile.DataBindings.Add( @"TileItems", tileViewModel, @"TileItems" );
            tile.DataBindings.Add( @"ActiveSmartPart", tileViewModel, @"ActiveSmartPart", true, DataSourceUpdateMode.Never );
            // Link clicks reach the controller only for tiles that had a model.
            tile.LinkClicked += this.Controller.OnLinkClicked;
         }
      }

      #endregion

      #region Windows Form Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         _tableLayoutPanelInnerTop = new TableLayoutPanel();
         _tile1 = new Tile();
         _tile2 = new Tile();
         _arrowTile1ToTile2 = new Arrow();
         _tableLayoutPanelOuter = new TableLayoutPanel();
         _panelBottom = new Panel();
         _tableLayoutPanelInnerBottom = new TableLayoutPanel();
         _tile3 = new Tile();
         _tile4 = new Tile();
         _arrowTile3ToTile4 = new Arrow();
         _tableLayoutPanelMiddleArrow = new TableLayoutPanel();
         _arrowTile2ToTile3 = new Arrow();
         _tableLayoutPanelInnerTop.SuspendLayout();
         _tableLayoutPanelOuter.SuspendLayout();
         _panelBottom.SuspendLayout();
         _tableLayoutPanelInnerBottom.SuspendLayout();
         _tableLayoutPanelMiddleArrow.SuspendLayout();
         this.SuspendLayout();
         // 
         // _tableLayoutPanelInnerTop
         // 
         _tableLayoutPanelInnerTop.ColumnCount = 3;
         _tableLayoutPanelInnerTop.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
         _tableLayoutPanelInnerTop.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 80F ) );
         _tableLayoutPanelInnerTop.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
         _tableLayoutPanelInnerTop.Controls.Add( _tile1, 0, 0 );
         _tableLayoutPanelInnerTop.Controls.Add( _tile2, 2, 0 );
         _tableLayoutPanelInnerTop.Controls.Add( _arrowTile1ToTile2, 1, 0 );
         _tableLayoutPanelInnerTop.Dock = DockStyle.Fill;
         _tableLayoutPanelInnerTop.Location = new Point( 0, 0 );
         _tableLayoutPanelInnerTop.Margin = new Padding( 0 );
         _tableLayoutPanelInnerTop.MinimumSize = new Size( 0, 390 );
         _tableLayoutPanelInnerTop.Name = "_tableLayoutPanelInnerTop";
         _tableLayoutPanelInnerTop.RowCount = 1;
         _tableLayoutPanelInnerTop.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
         _tableLayoutPanelInnerTop.Size = new Size( 1000, 411 );
         _tableLayoutPanelInnerTop.TabIndex = 0;
         // 
         // _tile1
         // 
         _tile1.ActiveSmartPart = null;
         _tile1.BackColor = System.Drawing.Color.Transparent;
         _tile1.ButtonEnabled = false;
         _tile1.ButtonText = null;
         _tile1.ButtonVisible = false;
         _tile1.Caption = "-";
         _tile1.Dock = DockStyle.Fill;
         _tile1.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile1.Location = new Point( 50, 30 );
         _tile1.Margin = new Padding( 50, 30, 0, 0 );
         _tile1.Name = "_tile1";
         _tile1.Size = new Size( 410, 381 );
         _tile1.TabIndex = 0;
         _tile1.TextAlignment = ContentAlignment.MiddleLeft;
         _tile1.TextFont = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile1.TextImage = null;
         // 
         // _tile2
         // 
         _tile2.ActiveSmartPart = null;
         _tile2.BackColor = System.Drawing.Color.Transparent;
         _tile2.ButtonEnabled = false;
         _tile2.ButtonText = null;
         _tile2.ButtonVisible = false;
         _tile2.Caption = "-";
         _tile2.Dock = DockStyle.Fill;
         _tile2.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile2.Location = new Point( 540, 30 );
         _tile2.Margin = new Padding( 0, 30, 50, 0 );
         _tile2.Name = "_tile2";
         _tile2.Size = new Size( 410, 381 );
         _tile2.TabIndex = 1;
         _tile2.TextAlignment = ContentAlignment.MiddleLeft;
         _tile2.TextFont = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile2.TextImage = null;
         // 
         // _arrowTile1ToTile2
         // 
         _arrowTile1ToTile2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         _arrowTile1ToTile2.AutoSize = true;
         _arrowTile1ToTile2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         _arrowTile1ToTile2.Enabled = false;
         _arrowTile1ToTile2.Location = new Point( 460, 211 );
         _arrowTile1ToTile2.Margin = new Padding( 0, 30, 0, 0 );
         _arrowTile1ToTile2.MinimumSize = new Size( 30, 18 );
         _arrowTile1ToTile2.Name = "_arrowTile1ToTile2";
         _arrowTile1ToTile2.Size = new Size( 80, 18 );
         _arrowTile1ToTile2.TabIndex = 2;
         // 
         // _tableLayoutPanelOuter
         // 
         _tableLayoutPanelOuter.ColumnCount = 1;
         _tableLayoutPanelOuter.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
         _tableLayoutPanelOuter.Controls.Add( _tableLayoutPanelInnerTop, 0, 0 );
         _tableLayoutPanelOuter.Controls.Add( _panelBottom, 0, 2 );
         _tableLayoutPanelOuter.Controls.Add( _tableLayoutPanelMiddleArrow, 0, 1 );
         _tableLayoutPanelOuter.Dock = DockStyle.Fill;
         _tableLayoutPanelOuter.Location = new Point( 0, 0 );
         _tableLayoutPanelOuter.Margin = new Padding( 0 );
         _tableLayoutPanelOuter.MaximumSize = new Size( 1000, 780 );
         _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
         _tableLayoutPanelOuter.RowCount = 3;
         _tableLayoutPanelOuter.RowStyles.Add( new RowStyle( SizeType.Percent, 58F ) );
         _tableLayoutPanelOuter.RowStyles.Add( new RowStyle( SizeType.Absolute, 70F ) );
         _tableLayoutPanelOuter.RowStyles.Add( new RowStyle( SizeType.Percent, 42F ) );
         _tableLayoutPanelOuter.Size = new Size( 1000, 780 );
         _tableLayoutPanelOuter.TabIndex = 1;
         // 
         // _panelBottom
         // 
         _panelBottom.Controls.Add( _tableLayoutPanelInnerBottom );
         _panelBottom.Dock = DockStyle.Fill;
         _panelBottom.Location = new Point( 0, 481 );
         _panelBottom.Margin = new Padding( 0 );
         _panelBottom.Name = "_panelBottom";
         _panelBottom.Size = new Size( 1000, 299 );
         _panelBottom.TabIndex = 1;
         // 
         // _tableLayoutPanelInnerBottom
         // 
         _tableLayoutPanelInnerBottom.ColumnCount = 3;
         _tableLayoutPanelInnerBottom.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
         _tableLayoutPanelInnerBottom.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 80F ) );
         _tableLayoutPanelInnerBottom.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
         _tableLayoutPanelInnerBottom.Controls.Add( _tile3, 0, 0 );
         _tableLayoutPanelInnerBottom.Controls.Add( _tile4, 2, 0 );
         _tableLayoutPanelInnerBottom.Controls.Add( _arrowTile3ToTile4, 1, 0 );
         _tableLayoutPanelInnerBottom.Dock = DockStyle.Fill;
         _tableLayoutPanelInnerBottom.Location = new Point( 0, 0 );
         _tableLayoutPanelInnerBottom.Margin = new Padding( 50, 30, 0, 20 );
         _tableLayoutPanelInnerBottom.MinimumSize = new Size( 0, 280 );
         _tableLayoutPanelInnerBottom.Name = "_tableLayoutPanelInnerBottom";
         _tableLayoutPanelInnerBottom.RowCount = 1;
         _tableLayoutPanelInnerBottom.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
         _tableLayoutPanelInnerBottom.Size = new Size( 1000, 299 );
         _tableLayoutPanelInnerBottom.TabIndex = 0;
         // 
         // _tile3
         // 
         _tile3.ActiveSmartPart = null;
         _tile3.BackColor = System.Drawing.Color.Transparent;
         _tile3.ButtonEnabled = false;
         _tile3.ButtonText = null;
         _tile3.ButtonVisible = false;
         _tile3.Caption = "-";
         _tile3.Dock = DockStyle.Fill;
         _tile3.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile3.Location = new Point( 50, 0 );
         _tile3.Margin = new Padding( 50, 0, 0, 30 );
         _tile3.Name = "_tile3";
         _tile3.Size = new Size( 410, 269 );
         _tile3.TabIndex = 2;
         _tile3.TextAlignment = ContentAlignment.MiddleLeft;
         _tile3.TextFont = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile3.TextImage = null;
         // 
         // _tile4
         // 
         _tile4.ActiveSmartPart = null;
         _tile4.BackColor = System.Drawing.Color.Transparent;
         _tile4.ButtonEnabled = false;
         _tile4.ButtonText = null;
         _tile4.ButtonVisible = false;
         _tile4.Caption = "-";
         _tile4.Dock = DockStyle.Fill;
         _tile4.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile4.Location = new Point( 540, 0 );
         _tile4.Margin = new Padding( 0, 0, 50, 30 );
         _tile4.Name = "_tile4";
         _tile4.Size = new Size( 410, 269 );
         _tile4.TabIndex = 3;
         _tile4.TextAlignment = ContentAlignment.MiddleLeft;
         _tile4.TextFont = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )) );
         _tile4.TextImage = null;
         // 
         // _arrowTile3ToTile4
         // 
         _arrowTile3ToTile4.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         _arrowTile3ToTile4.AutoSize = true;
         _arrowTile3ToTile4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         _arrowTile3ToTile4.Enabled = false;
         _arrowTile3ToTile4.Location = new Point( 460, 125 );
         _arrowTile3ToTile4.Margin = new Padding( 0, 0, 0, 30 );
         _arrowTile3ToTile4.MinimumSize = new Size( 30, 18 );
         _arrowTile3ToTile4.Name = "_arrowTile3ToTile4";
         _arrowTile3ToTile4.Size = new Size( 80, 18 );
         _arrowTile3ToTile4.TabIndex = 4;
         // 
         // _tableLayoutPanelMiddleArrow
         // 
         _tableLayoutPanelMiddleArrow.ColumnCount = 3;
         _tableLayoutPanelMiddleArrow.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 23F ) );
         _tableLayoutPanelMiddleArrow.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 54F ) );
         _tableLayoutPanelMiddleArrow.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 23F ) );
         _tableLayoutPanelMiddleArrow.Controls.Add( _arrowTile2ToTile3, 1, 0 );
         _tableLayoutPanelMiddleArrow.Dock = DockStyle.Fill;
         _tableLayoutPanelMiddleArrow.Location = new Point( 0, 411 );
         _tableLayoutPanelMiddleArrow.Margin = new Padding( 0 );
         _tableLayoutPanelMiddleArrow.Name = "_tableLayoutPanelMiddleArrow";
         _tableLayoutPanelMiddleArrow.RowCount = 1;
         _tableLayoutPanelMiddleArrow.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
         _tableLayoutPanelMiddleArrow.Size = new Size( 1000, 70 );
         _tableLayoutPanelMiddleArrow.TabIndex = 2;
         // 
         // _arrowTile2ToTile3
         // 
         _arrowTile2ToTile3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         _arrowTile2ToTile3.Angle = 90;
         _arrowTile2ToTile3.Enabled = false;
         _arrowTile2ToTile3.Location = new Point( 230, 0 );
         _arrowTile2ToTile3.Margin = new Padding( 0 );
         _arrowTile2ToTile3.MinimumSize = new Size( 18, 30 );
         _arrowTile2ToTile3.Name = "_arrowTile2ToTile3";
         _arrowTile2ToTile3.Size = new Size( 540, 70 );
         _arrowTile2ToTile3.TabIndex = 0;
         // 
         // OverviewView
         // 
         this.AutoScaleDimensions = new SizeF( 6F, 13F );
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add( _tableLayoutPanelOuter );
         this.Name = "OverviewView";
         this.Size = new Size( 1000, 780 );
         _tableLayoutPanelInnerTop.ResumeLayout( false );
         _tableLayoutPanelInnerTop.PerformLayout();
         _tableLayoutPanelOuter.ResumeLayout( false );
         _panelBottom.ResumeLayout( false );
         _tableLayoutPanelInnerBottom.ResumeLayout( false );
         _tableLayoutPanelInnerBottom.PerformLayout();
         _tableLayoutPanelMiddleArrow.ResumeLayout( false );
         this.ResumeLayout( false );
      }

      #endregion

      private IContainer components = null;
      private TableLayoutPanel _tableLayoutPanelInnerTop;
      /// <summary>
      /// Each tile column is half of what remains after the 80-pixel arrow column: (1000 - 80) / 2
      /// = 460, and subtracting the 50-pixel outer margin gives the 410 width.
      /// </summary>
      private Tile _tile1;
      private Tile _tile2;
      /// <summary>
      /// Rows take 58% and 42% of the height left after the fixed 70-pixel arrow row: at 780 high,
      /// the remaining 710 splits into about 411 and 299.
      /// </summary>
      private TableLayoutPanel _tableLayoutPanelOuter;
      private Panel _panelBottom;
      private TableLayoutPanel _tableLayoutPanelInnerBottom;
      private Tile _tile3;
      private Tile _tile4;
      private Arrow _arrowTile1ToTile2;
      private Arrow _arrowTile3ToTile4;
      private TableLayoutPanel _tableLayoutPanelMiddleArrow;
      /// <summary>
      /// Placed in the 54% middle column of three, so at 1000 wide it starts at 230 and spans 540,
      /// with Angle set to 90.
      /// </summary>
      private Arrow _arrowTile2ToTile3;
   }
}
