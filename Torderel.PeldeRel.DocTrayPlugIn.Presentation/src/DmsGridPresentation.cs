/*
 * Configures Windows Forms list grids and their drop-down grid lists from attributes on the bound
 * item type. The public entry points resolve the target to an ExtendedGrid, which is either the
 * grid itself or a combo box's DropDownControl. They then work out the item type behind its
 * DataSource, hide every column, and let each property's DmsListDropDownInfoAttribute and
 * DmsLocalizationAttribute set visibility, widths, format, style, match strategy, sort comparer
 * and caption. Sort requests gathered while walking the columns are applied in one call at the
 * end, after which the combo box's stored row index is brought back in line with its selected row.
 * Captions are read through the work item's IResourceDataManager, which is fetched on first use.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Reflection;
   using System.Windows.Forms;
   using Torderel.Framework;
   using Torderel.Framework.Diagnostics;
   using Torderel.Framework.ResourceDataModel;
   using Torderel.Framework.ServiceModel;
   using Torderel.Framework.WorkItemModel;
   using Torderel.Framework.Windows.Controls;
   using Torderel.Framework.PlugInModel;

   /// <summary>
   ///   This classe implement the interface <see cref="IDmsGridPresentation"/>
   ///   to format a extended grid.
   /// </summary>
   [Service(typeof(IDmsGridPresentation))]
   public sealed class DmsGridPresentation : IDmsGridPresentation
   {
      /// <summary>
      ///   the workitem object for getting services
      /// </summary>
      private readonly WorkItem _workItem;

      /// <summary>
      ///   The resource data manager (service) which represents the resource store instance
      /// </summary>
      private IResourceDataManager _resourceDataManager;

      /// <summary>
      /// Resolved from the work item's services on the first caption lookup and cached in the field
      /// afterwards; only SetDmsLocalizationAttribute uses it, so a grid without
      /// DmsLocalizationAttribute never requests the service.
      /// </summary>
      internal IResourceDataManager ResourceDataManager
      {
         get { return _resourceDataManager ?? (_resourceDataManager = _workItem.Services.Get<IResourceDataManager>()); }
      }

      /// <summary>
      ///   Initializes a new instance of the <see cref="DmsGridPresentation" /> class.
      /// </summary>
      /// <param name="workItem">The workitem.</param>
      public DmsGridPresentation([ServiceDependency] WorkItem workItem)
      {
         _workItem = workItem;
      }

      #region IDmsGridPresentation Members

      /// <summary>
      ///   Method to format extended grid by attribute
      /// </summary>
      /// <param name="extendedGrid">ExtendGrid to format</param>
      public void FormatGrid(ExtendedGrid extendedGrid)
      {
         if (extendedGrid == null)
         {
            return;
         }

         // Passing false makes column widths come from GridColumnWidth; the percent, minimum and
         // absolute width settings are used only for combo boxes.
         FormatGrid(extendedGrid, false);
      }

      /// <summary>
      ///   Method to format extended grid combobox by attribute
      /// </summary>
      /// <param name="extendedGridCombo">Extendedgrid combobox to format (<see cref="ExtendedGridComboBox"/>, <see cref="XGridComboBox"/> or <see cref="ExtendedGrid"/>)</param>
      public void FormatGridCombo(object extendedGridCombo)
      {
         // Passing true selects the combo box width rules (WidthPercent, MinWidth, WidthAbsolut).
         // A null or unrecognized object fails every cast in FormatGrid, so nothing is changed and
         // no exception is raised here.
         FormatGrid(extendedGridCombo, true);
      }

      /// <summary>
      ///   Method to set a search strategy on a grid column
      /// </summary>
      /// <param name="extendedGridCombo">Extendedgrid combobox (<see cref="ExtendedGridComboBox"/> or <see cref="XGridComboBox"/>)</param>
      /// <param name="columnName">The column key</param>
      /// <param name="searchStrategy">The search strategy</param>
      public void SetSearchStrategy(object extendedGridCombo, string columnName, DmsDropDownSearchStrategy searchStrategy)
      {
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, extendedGridCombo, columnName, searchStrategy))
         {
            // Only these two combo box types are handled; any other object, including a plain
            // ExtendedGrid, leaves both casts null and ends in the trace-and-return branch below.
            ExtendedGridComboBox internalExtendedGridCombo = extendedGridCombo as ExtendedGridComboBox;
            XGridComboBox internalXGridCombo = extendedGridCombo as XGridComboBox;

            IList<GridColumn> columns = null;
            if (internalExtendedGridCombo != null)
            {
               columns = internalExtendedGridCombo.DropDownControl.GetColumns();
            }
            else if (internalXGridCombo != null)
            {
               columns = internalXGridCombo.DropDownControl.GetColumns();
            }
            if (columns == null)
            {
               if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Info))
               {
                  string message = string.Format("SetSearchStrategy::No columns found to set searchstrategy! columnName:{0}; searchStrategy: {1};", columnName, searchStrategy);
                  Tracer.Information(Namespace.TraceCategory, message);
               }
               return;
            }

            foreach (GridColumn column in columns)
            {
               // The first column that matches both key and visibility gets the strategy and the
               // method returns at once; when no column matches, nothing changes and nothing is
               // traced.
               if (column.Key == columnName && column.Visible) // if deleted column is set to visible = false, only visible = true columns are in column.
               {
                  SetSearchStrategy(column, searchStrategy);
                  return;
               }
            }
         }
      }

      #endregion IDmsGridPresentation Members

      /// <summary>
      ///   Method to format extended grid by attribute
      /// </summary>
      /// <param name="extendedGridCombo">Extendedgrid combobox to format (<see cref="ExtendedGridComboBox"/>, <see cref="XGridComboBox"/> or <see cref="ExtendedGrid"/>)</param>
      /// <param name="isGridComboBox">A value indicating whether [is grid combo box].</param>
      private void FormatGrid(object extendedGridCombo, bool isGridComboBox)
      {
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, extendedGridCombo, isGridComboBox))
         {
            ExtendedGridComboBox internalExtendedGridCombo = extendedGridCombo as ExtendedGridComboBox;
            XGridComboBox internalXGridCombo = extendedGridCombo as XGridComboBox;

            ExtendedGrid extendedGrid = extendedGridCombo as ExtendedGrid;
            if (isGridComboBox)
            {
               extendedGrid = extendedGridCombo as ExtendedGrid;
            }
            else
            {
               internalExtendedGridCombo = extendedGridCombo as ExtendedGridComboBox;
               internalXGridCombo = extendedGridCombo as XGridComboBox;
            }

            // Nothing is done unless the object is an ExtendedGrid or one of the two combo box
            // types.
            if (extendedGrid != null || internalExtendedGridCombo != null || internalXGridCombo != null)
            {
               // A given ExtendedGrid is formatted directly; otherwise the combo box's
               // DropDownControl, the grid that shows the list, is formatted.
               var grid = extendedGrid ?? (internalExtendedGridCombo != null ? internalExtendedGridCombo.DropDownControl : internalXGridCombo.DropDownControl);

               object datasource = grid.DataSource;
               // Combo boxes size their columns against the combo's own width less 5, a plain grid
               // against its own width; for example a combo 405 wide gives 400, so a column with
               // WidthPercent 25 later gets 400 / 100 * 25 = 100.
               decimal gridWidth = (internalExtendedGridCombo != null ? internalExtendedGridCombo.Width - 5 : (internalXGridCombo != null ? internalXGridCombo.Width - 5 : grid.Width));

               // Without a data source there is no item type, so the columns keep their current
               // visibility and settings.
               if (grid.DataSource != null)
               {
                  Type typeOfDataSource = this.GetTypFromDataSource(datasource, grid);

                  // A null type means no item could be found, for instance a BindingSource whose
                  // DataSource is null, and the grid is then left as it is.
                  if (typeOfDataSource != null)
                  {
                     IList<GridColumn> columns = grid.GetColumns();

                     // Sort requests are keyed by sort position so the SortedDictionary hands them
                     // to SetSortedColumns in ascending order; columnPosition is keyed by the
                     // attribute's Position in the same way.
                     var sortColumns = new SortedDictionary<int, ColumnSort>();
                     var columnPosition = new SortedDictionary<int, GridColumn>();

                     foreach (GridColumn column in columns)
                     {
                        // A column therefore stays hidden unless its property carries a
                        // DmsListDropDownInfoAttribute with Visible set, and a column with no
                        // matching property stays hidden too.
                        column.Visible = false; // in ExtendedGridCombobox all columns are visible by default

                        // The column key must equal a public property name of the item type
                        // exactly, since GetProperty(string) is case-sensitive;
                        // GetCustomAttributes(true) below also returns inherited attributes.
                        PropertyInfo propertyInfo = typeOfDataSource.GetProperty(column.Key);

                        if (propertyInfo != null)
                        {
                           object[] customAttributes = propertyInfo.GetCustomAttributes(true);

                           if (customAttributes.Length > 0)
                           {
                              foreach (Attribute attribute in customAttributes)
                              {
                                 // Every attribute goes to both handlers, and each handler ignores
                                 // attributes that are not of its own type.
                                 this.SetDmsListDropDownInfoAttribute(isGridComboBox, attribute, column, columnPosition, sortColumns, gridWidth);
                                 this.SetDmsLocalizationAttribute(attribute, column, typeOfDataSource);
                              }
                           }
                        }
                     }

                     // Sorting is applied once, after every column has been visited, with the
                     // requests collected above.
                     SetSortedColumns(sortColumns, grid, internalExtendedGridCombo, internalXGridCombo);
                  }
               }
            }
         }
      }

      /// <summary>
      ///   method to sort the grid
      /// </summary>
      /// <param name="sortColumns">sorted sortColumns</param>
      /// <param name="extendedGrid">grid</param>
      /// <param name="internalExtendedGridCombo">Extendedgrid combobox to format (<see cref="ExtendedGridComboBox"/>, <see cref="XGridComboBox"/> or <see cref="ExtendedGrid"/>)</param>
      /// <param name="internalXGridCombo">The internal X grid combo.</param>
      private void SetSortedColumns(SortedDictionary<int, ColumnSort> sortColumns, ExtendedGrid extendedGrid, ExtendedGridComboBox internalExtendedGridCombo, XGridComboBox internalXGridCombo)
      {
         // Does nothing when no property asked for sorting, leaving the grid's sort state
         // untouched.
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sortColumns, sortColumns, internalExtendedGridCombo, internalXGridCombo))
         {
            if (sortColumns.Count > 0)
            {
               // The SortedDictionary values come out in ascending sort-position order, so the
               // entry with the lowest position becomes the primary sort key.
               extendedGrid.AddSortedColumns(0, new List<ColumnSort>(sortColumns.Values).ToArray());

               // hack: Correct an inplausible index
               if (internalExtendedGridCombo != null && internalExtendedGridCombo.SelectedRow != null)
               {
                  // Reads the combo box's non-public instance field currentGridRowIndex by
                  // reflection and, when it differs from the index of the selected row, writes
                  // that index back so both agree once the sort has been applied. If no such field
                  // exists, GetField returns null and the step is skipped; the unboxing cast
                  // requires the field to hold an int.
                  FieldInfo currentGridRowIndexField = internalExtendedGridCombo.GetType().GetField("currentGridRowIndex", BindingFlags.NonPublic | BindingFlags.Instance);
                  if (currentGridRowIndexField != null && ((int)currentGridRowIndexField.GetValue(internalExtendedGridCombo)) != internalExtendedGridCombo.SelectedRow.Index)
                  {
                     currentGridRowIndexField.SetValue(internalExtendedGridCombo, internalExtendedGridCombo.SelectedRow.Index);
                  }
               }

               // hack: Correct an inplausible index
               if (internalXGridCombo != null && internalXGridCombo.SelectedRow != null)
               {
                  // Same correction for XGridComboBox, with the field looked up on that combo's
                  // runtime type.
                  FieldInfo currentGridRowIndexField = internalXGridCombo.GetType().GetField("currentGridRowIndex", BindingFlags.NonPublic | BindingFlags.Instance);
                  if (currentGridRowIndexField != null && ((int)currentGridRowIndexField.GetValue(internalXGridCombo)) != internalXGridCombo.SelectedRow.Index)
                  {
                     currentGridRowIndexField.SetValue(internalXGridCombo, internalXGridCombo.SelectedRow.Index);
                  }
               }
            }
         }
      }

      /// <summary>
      ///   Determines the datasource type
      /// </summary>
      /// <param name="datasource">The datasource.</param>
      /// <param name="extendedGrid">The extended grid.</param>
      /// <returns>The datasource type</returns>
      private System.Type GetTypFromDataSource(object datasource, ExtendedGrid extendedGrid)
      {
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, datasource, extendedGrid))
         {
            // Follows nested BindingSources down to the object they wrap, but stops right after
            // taking the DataSource of a BindingSource that has a DataMember, because that member
            // has to be read from the object it points into.
            while (datasource is BindingSource)
            {
               BindingSource bindingSource = datasource as BindingSource;
               datasource = bindingSource.DataSource;

               if (!string.IsNullOrEmpty(bindingSource.DataMember))
               {
                  break;
               }
            }

            // If the chain still ends at a BindingSource, its current item is used so the member
            // lookup below works on a concrete object.
            if (datasource is BindingSource)
            {
               datasource = (datasource as BindingSource).Current;
            }

            System.Type typeOfDataSource;
            // Worked example: grid.DataSource is a BindingSource over an object with DataMember
            // Items of type List<Item>; the loop stops at that object, the type of its Items
            // property is List<Item>, and the generic step below turns it into Item. The grid's
            // own DataMember is consulted only when the BindingSource has none.
            if (extendedGrid.DataSource is BindingSource)
            {
               if (!string.IsNullOrEmpty(((BindingSource)extendedGrid.DataSource).DataMember))
               {
                  PropertyInfo memberProperty = datasource != null ? datasource.GetType().GetProperty(((BindingSource)extendedGrid.DataSource).DataMember) : null;
                  typeOfDataSource = memberProperty != null ? memberProperty.PropertyType : null;
               }
               else if (!string.IsNullOrEmpty(extendedGrid.DataMember))
               {
                  PropertyInfo memberProperty = datasource != null ? datasource.GetType().GetProperty(extendedGrid.DataMember) : null;
                  typeOfDataSource = memberProperty != null ? memberProperty.PropertyType : null;
               }
               else
               {
                  typeOfDataSource = datasource != null ? datasource.GetType() : null;
               }
            }
            else
            {
               // Without a BindingSource, the data source object's own type is used directly.
               typeOfDataSource = extendedGrid.DataSource.GetType();
            }

            // For a generic type the first type argument is taken, so List<Item> or
            // BindingList<Item> yields Item; a non-generic type is returned as is.
            if (typeOfDataSource != null && typeOfDataSource.IsGenericType)
            {
               typeOfDataSource = typeOfDataSource.GetGenericArguments()[0];
            }

            Tracer.SetMethodReturnValue(tracer, typeOfDataSource);
            return typeOfDataSource;
         }
      }

      /// <summary>
      ///   Sets the format and sort settings classes to a column
      /// </summary>
      /// <param name="isGridComboBox">A value indicating whether the column belongs to a grid combo box.</param>
      /// <param name="attribute">The attribute.</param>
      /// <param name="column">The column.</param>
      /// <param name="columnPosition">The column position.</param>
      /// <param name="sortColumns">The sort columns.</param>
      /// <param name="gridWidth">The width of the grid.</param>
      private void SetDmsListDropDownInfoAttribute(bool isGridComboBox, Attribute attribute, GridColumn column, SortedDictionary<int, GridColumn> columnPosition, SortedDictionary<int, ColumnSort> sortColumns, decimal gridWidth)
      {
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, isGridComboBox, attribute, column, columnPosition, sortColumns, gridWidth))
         {
            // Attributes of any other type are ignored here.
            DmsListDropDownInfoAttribute localAttribute = attribute as DmsListDropDownInfoAttribute;
            if (localAttribute != null)
            {
               // Visibility is set first because the sort entries below copy it into ShowColumn.
               column.Visible = localAttribute.Visible;

               if (localAttribute.Position > 0)
               {
                  // Positions must be unique across the item type's properties, because
                  // SortedDictionary.Add throws ArgumentException on a duplicate key; a Position
                  // of 0 or below records nothing.
                  columnPosition.Add(localAttribute.Position, column);
               }

               if (localAttribute.Sort)
               {
                  // A positioned sort request takes its slot from any holder. A sort request without
                  // a position takes slot 1 only while slot 1 is free, so of several unpositioned
                  // sort columns only the first one visited is kept; for example A and B, both
                  // with Sort and SortPosition 0, give only A as key 1.
                  if (localAttribute.SortPosition > 0)
                  {
                     sortColumns[localAttribute.SortPosition] = new ColumnSort(column.Key, localAttribute.Descending) { ShowColumn = column.Visible };
                  }
                  else if (!sortColumns.ContainsKey(1))
                  {
                     sortColumns.Add(1, new ColumnSort(column.Key, localAttribute.Descending) { ShowColumn = column.Visible });
                  }
               }

               // An empty Format keeps whatever format the column already had.
               if (!string.IsNullOrEmpty(localAttribute.Format))
               {
                  column.Format = localAttribute.Format;
               }

               if (!string.IsNullOrEmpty(localAttribute.Style))
               {
                  // Only the exact values Date and Currency are recognized, and Currency maps to
                  // GridColumnStyle.NumericExtendedP; any other value leaves the column style
                  // unchanged.
                  switch (localAttribute.Style)
                  {
                     case "Date":
                        column.ColumnStyle = GridColumnStyle.Date;
                        break;

                     case "Currency":
                        column.ColumnStyle = GridColumnStyle.NumericExtendedP;
                        break;
                  }
               }

               // Runs for hidden columns too; an enum value outside the four handled strategies
               // leaves the current comparer unchanged.
               SetSearchStrategy(column, localAttribute.SearchStrategy);

               if (localAttribute.SortComparer != DmsSortComparer.Undefined)
               {
                  // Only LawfileNumber and NumericCell install a comparer; Undefined and any other
                  // value keep the column's existing one.
                  switch (localAttribute.SortComparer)
                  {
                     case DmsSortComparer.LawfileNumber:
                        column.SortComparer = new LawfileNumberSortComparer();
                        break;

                     case DmsSortComparer.NumericCell:
                        column.SortComparer = new NumericCellSortComparer();
                        break;
                  }
               }

               // this attributes only for gridcombobox
               if (isGridComboBox)
               {
                  // Width rules run in this order: WidthPercent of gridWidth, then MinWidth as a
                  // lower bound, then WidthAbsolut replacing both. With gridWidth 400,
                  // WidthPercent 25 gives 100, MinWidth 120 raises it to 120, and a WidthAbsolut
                  // of 80 would end at 80. The int cast drops any fraction, so 25 percent of 333,
                  // which is 83.25, is stored as 83.
                  if (localAttribute.WidthPercent > 0)
                  {
                     column.Width = (int)(gridWidth / 100 * (decimal)localAttribute.WidthPercent);
                  }

                  if (localAttribute.MinWidth > 0)
                  {
                     if (column.Width < localAttribute.MinWidth)
                     {
                        column.Width = localAttribute.MinWidth;
                     }
                  }

                  // An absolute width wins over the percent and minimum results computed above.
                  if (localAttribute.WidthAbsolut > 0)
                  {
                     column.Width = localAttribute.WidthAbsolut;
                     return;
                  }
               }
               else
               {
                  // Plain grids use only GridColumnWidth; a value of 0 keeps the column's current
                  // width.
                  if (localAttribute.GridColumnWidth > 0)
                  {
                     column.Width = localAttribute.GridColumnWidth;
                  }
               }
            }
         }
      }

      /// <summary>
      ///   Set the search strategy for a column.
      /// </summary>
      /// <param name="column">The column.</param>
      /// <param name="searchStrategy">The search strategy.</param>
      private static void SetSearchStrategy(GridColumn column, DmsDropDownSearchStrategy searchStrategy)
      {
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, null, column != null ? column.Key : "column is null", searchStrategy))
         {
            if (column == null)
            {
               return;
            }

            // The comparer is replaced only when the column's current one is of a different type,
            // so repeated calls with the same strategy keep the existing instance; unhandled enum
            // values change nothing.
            switch (searchStrategy)
            {
               case DmsDropDownSearchStrategy.StartsWith:
                  if (!(column.GridCellTextComparer is StartsWithGridCellTextComparer))
                  {
                     column.GridCellTextComparer = new StartsWithGridCellTextComparer();
                  }

                  break;

               case DmsDropDownSearchStrategy.Contains:
                  if (!(column.GridCellTextComparer is ContainsGridCellTextComparer))
                  {
                     column.GridCellTextComparer = new ContainsGridCellTextComparer();
                  }

                  break;

               case DmsDropDownSearchStrategy.ContainsAlphanumeric:
                  if (!(column.GridCellTextComparer is ContainsAlphanumericGridCellTextComparer))
                  {
                     column.GridCellTextComparer = new ContainsAlphanumericGridCellTextComparer();
                  }

                  break;

               case DmsDropDownSearchStrategy.Identical:
                  if (!(column.GridCellTextComparer is IdenticalGridCellTextComparer))
                  {
                     column.GridCellTextComparer = new IdenticalGridCellTextComparer();
                  }

                  break;
            }
         }
      }

      /// <summary>
      ///   Sets the DmsLocalizationAttribute to a column
      /// </summary>
      /// <param name="attribute">The attribute.</param>
      /// <param name="column">The column.</param>
      /// <param name="type">The type.</param>
      private void SetDmsLocalizationAttribute(Attribute attribute, GridColumn column, System.Type type)
      {
         using (var tracer = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, attribute, column, type))
         {
            DmsLocalizationAttribute localAttribute = attribute as DmsLocalizationAttribute;
            if (localAttribute != null)
            {
               // With an explicit ResourceEntry, the entry is looked up first and then the same
               // entry with the suffix _Text, both in the resource handler named by
               // ResourceHandlerKey.
               if (!string.IsNullOrEmpty(localAttribute.ResourceEntry))
               {
                  string resource = this.ResourceDataManager.Get<string>(localAttribute.ResourceEntry, localAttribute.ResourceHandlerKey);

                  if (string.IsNullOrEmpty(resource))
                  {
                     resource = this.ResourceDataManager.Get<string>(localAttribute.ResourceEntry + "_Text", localAttribute.ResourceHandlerKey);
                  }

                  // The caption is assigned even when both lookups came back empty, replacing the
                  // caption the column had before.
                  column.Caption = resource;
               }
               else
               {
                  // Without an entry, the keys tried in order are the column key, then
                  // TypeName.Key, then TypeName.Key_Text; for item type Item and column Title that
                  // is Title, Item.Title and Item.Title_Text. The type name is that of the item
                  // type resolved by GetTypFromDataSource, and the last result is assigned even
                  // when empty.
                  string resource = this.ResourceDataManager.Get<string>(column.Key, localAttribute.ResourceHandlerKey);

                  if (string.IsNullOrEmpty(resource))
                  {
                     resource = this.ResourceDataManager.Get<string>(string.Format("{0}.{1}", type.Name, column.Key), localAttribute.ResourceHandlerKey);
                  }

                  if (string.IsNullOrEmpty(resource))
                  {
                     resource = this.ResourceDataManager.Get<string>(string.Format("{0}.{1}", type.Name, column.Key) + "_Text", localAttribute.ResourceHandlerKey);
                  }

                  column.Caption = resource;
               }
            }
         }
      }

      /// <summary>
      /// Checks whether the text of the given combo box equals its input prompt
      /// </summary>
      /// <param name="comboBox">The combo box.</param>
      /// <returns><c>true</c> if the text equals the input prompt, <c>false</c> otherwise</returns>
      public static bool HasInputPrompt(ExtendedGridComboBox comboBox)
      {
         // A null combo box reports no prompt. The comparison is ordinal and ignores case, so text
         // HELLO equals prompt hello; because string.Compare treats two nulls as equal, a null
         // Text with a null InputPrompt also counts as showing the prompt.
         if (comboBox == null) return false;
         if (string.Compare(comboBox.Text, comboBox.InputPrompt, StringComparison.OrdinalIgnoreCase) == 0)
            return true;
         else
            return false;
      }
   }
}
