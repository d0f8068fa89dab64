/*
 * Lets a GridSplitter resize the grid row directly above it, which holds a pane that can be shown
 * or hidden. The row is found once on attach. Showing applies the min, max and initial heights,
 * hiding forces the row to zero, and finishing a drag sets the row to a fixed pixel height.
 */
namespace Torderel.DocumentViewer.Controls
{
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using Torderel.DocumentViewer.Controls.Utils;
  using Microsoft.Xaml.Behaviors;

  public class OptionalViewGridSplitterBehavior : Behavior<GridSplitter>
  {
    public static readonly DependencyProperty ShowOptionalViewProperty =
        DependencyProperty.Register(
            name: nameof(OptionalViewGridSplitterBehavior.ShowOptionalView),
            propertyType: typeof(bool),
            ownerType: typeof(OptionalViewGridSplitterBehavior),
            typeMetadata: new PropertyMetadata(
                propertyChangedCallback: (o, args) =>
                    ((OptionalViewGridSplitterBehavior)o).OnShowOptionalViewChanged((bool)args.NewValue)));

    /// <summary>
    /// Row above the splitter; null when there is no Grid ancestor or the splitter sits in row 0,
    /// and then every method returns without effect.
    /// </summary>
    private RowDefinition? _rowDefinitionOfOptionalView;

    public bool ShowOptionalView
    {
      get => (bool)this.GetValue(OptionalViewGridSplitterBehavior.ShowOptionalViewProperty);
      set => this.SetValue(OptionalViewGridSplitterBehavior.ShowOptionalViewProperty, value);
    }

    /// <summary>
    /// Min and max heights are applied only when the view is shown, so later changes wait for the
    /// next show.
    /// </summary>
    public static readonly DependencyProperty OptionalViewMinHeightProperty =
        DependencyProperty.Register(
            name: nameof(OptionalViewGridSplitterBehavior.OptionalViewMinHeight),
            propertyType: typeof(double),
            ownerType: typeof(OptionalViewGridSplitterBehavior),
            typeMetadata: new PropertyMetadata(
                propertyChangedCallback: (o, args) =>
                {
                }));

    public double OptionalViewMinHeight
    {
      get => (double)this.GetValue(OptionalViewGridSplitterBehavior.OptionalViewMinHeightProperty);
      set => this.SetValue(OptionalViewGridSplitterBehavior.OptionalViewMinHeightProperty, value);
    }

    /// <summary>
    /// Its default of 0 would keep the shown row at zero height, so it has to be set.
    /// </summary>
    public static readonly DependencyProperty OptionalViewMaxHeightProperty =
        DependencyProperty.Register(
            name: nameof(OptionalViewGridSplitterBehavior.OptionalViewMaxHeight),
            propertyType: typeof(double),
            ownerType: typeof(OptionalViewGridSplitterBehavior),
            typeMetadata: new PropertyMetadata(
                propertyChangedCallback: (o, args) =>
                {
                }));

    public double OptionalViewMaxHeight
    {
      get => (double)this.GetValue(OptionalViewGridSplitterBehavior.OptionalViewMaxHeightProperty);
      set => this.SetValue(OptionalViewGridSplitterBehavior.OptionalViewMaxHeightProperty, value);
    }

    public static readonly DependencyProperty OptionalViewInitialHeightProperty =
        DependencyProperty.Register(
               name: nameof(OptionalViewGridSplitterBehavior.OptionalViewInitialHeight),
               propertyType: typeof(double),
               ownerType: typeof(OptionalViewGridSplitterBehavior),
               typeMetadata: new PropertyMetadata(
                   propertyChangedCallback: (o, args) =>
                   {
                     var optionalViewGridSplitterBehavior = (OptionalViewGridSplitterBehavior)o;

                     // While hidden the value is only stored for the next show; while shown it
                     // resizes at once, clamped to at least 0 and bounded by the row's MinHeight
                     // and MaxHeight.
                     if (optionalViewGridSplitterBehavior.ShowOptionalView)
                     {
                       optionalViewGridSplitterBehavior.SetHeight((double)args.NewValue);
                     }
                   }));

    public double OptionalViewInitialHeight
    {
      get => (double)this.GetValue(OptionalViewGridSplitterBehavior.OptionalViewInitialHeightProperty);
      set => this.SetValue(OptionalViewGridSplitterBehavior.OptionalViewInitialHeightProperty, value);
    }

    protected override void OnAttached()
    {
      // The row is found through the visual tree, so the splitter must already sit in its grid
      // when attached.
      this.AssociatedObject.DragCompleted += this.OnDragCompleted;

      this._rowDefinitionOfOptionalView = this.GetRowDefinitionOfOptionalView();
      this.OnShowOptionalViewChanged(this.ShowOptionalView);
    }

    protected override void OnDetaching()
    {
      this.AssociatedObject.DragCompleted -= this.OnDragCompleted;
    }

    private RowDefinition? GetRowDefinitionOfOptionalView()
    {
      var parentGrid = this.AssociatedObject.GetVisualAncestor<Grid>();
      if (parentGrid == null)
      {
        return null;
      }

      var row = Grid.GetRow(this.AssociatedObject);
      if (row < 1)
      {
        return null;
      }

      return parentGrid.RowDefinitions[row - 1];
    }

    private void OnDragCompleted(object sender, DragCompletedEventArgs e)
    {
      if (this._rowDefinitionOfOptionalView == null)
      {
        return;
      }

      // Adds the drag offset to the row's rendered height: 120 + 30 gives 150, and a drag of −200
      // from 120 is clamped to 0 before the row's MinHeight applies.
      this.SetHeight(this._rowDefinitionOfOptionalView.ActualHeight + e.VerticalChange);
    }

    private void SetHeight(double height)
    {
      if (this._rowDefinitionOfOptionalView == null)
      {
        return;
      }

      if (height < 0)
      {
        height = 0;
      }

      // A fixed pixel length, replacing any star or Auto sizing the row had.
      this._rowDefinitionOfOptionalView.Height = new GridLength(height);
    }

    private void OnShowOptionalViewChanged(bool newValue)
    {
      if (this._rowDefinitionOfOptionalView == null)
      {
        return;
      }

      if (newValue)
      {
        this._rowDefinitionOfOptionalView.MinHeight = this.OptionalViewMinHeight;
        this._rowDefinitionOfOptionalView.MaxHeight = this.OptionalViewMaxHeight;
        this._rowDefinitionOfOptionalView.Height = new GridLength(this.OptionalViewInitialHeight);
      }
      else
      {
        this._rowDefinitionOfOptionalView.MinHeight = 0;
        // MaxHeight 0 collapses the row whatever the Auto size of its content.
        this._rowDefinitionOfOptionalView.MaxHeight = 0;
        this._rowDefinitionOfOptionalView.Height = new GridLength(1, GridUnitType.Auto);
      }
    }
  }
}
