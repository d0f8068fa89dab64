/*
 * Wraps the drop-down grid of an ExtendedGridComboBox as that grid's simple-search provider and
 * forwards each search or filter reset either to the provider the grid held before or to the grid
 * itself. Every call detaches this wrapper from the grid, freezes the grid with BeginUpdate and
 * does the work. Then, in a finally block, it reattaches the wrapper and unfreezes the grid. The
 * text-and-column overload first asks SimpleSearchReadData subscribers for the data string, then
 * hands that string to the grid's own search.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Controls;

namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
	/// <summary>
	/// Hilfsklasse die bei der Suche im Grid hilft alle added Rows auszublenden
	/// </summary>
	internal sealed class DmsGridComboBoxSimpleSearchProvider : ISimpleSearchProvider, IDisposable
	{
		private ExtendedGrid _grid;
		private ISimpleSearchProvider _gridSimpleSearchProvider;
		private ExtendedGridComboBox _comboBox;

		/// <summary>
		/// A null combo box leaves all three fields null. The captured provider is the one the grid
		/// held at construction, before anything assigns this wrapper to it.
		/// </summary>
		public DmsGridComboBoxSimpleSearchProvider(ExtendedGridComboBox gridComboBox)
		{
			_comboBox = gridComboBox;
			_grid = gridComboBox?.DropDownControl;
			_gridSimpleSearchProvider = _grid?.SimpleSearchProvider;
		}


		public event SimpleSearchReadDataEventHandler SimpleSearchReadData;


		public void ResetFilter()
		{
			using (Tracer.TraceMethod(Level.Information, Namespace.TraceCategory, this))
			{
				try
				{
					// The grid holds no provider while the inner call runs. The finally block
					// always reattaches this wrapper, even when the call throws.
					_grid.SimpleSearchProvider = null;
					BeginUpdate();
					_gridSimpleSearchProvider.ResetFilter();
				}
				finally
				{
					_grid.SimpleSearchProvider = this;
					EndUpdate();
				}
			}
		}


		public void SimpleSearch(string filterText, ColumnInfo[] searchColumns, bool hideChildRows)
		{
			using (Tracer.TraceMethod(Level.Information, Namespace.TraceCategory, this))
			{
				try
				{
					_grid.SimpleSearchProvider = null;
					BeginUpdate();
					_gridSimpleSearchProvider.SimpleSearch(filterText, searchColumns, hideChildRows);
				}
				finally
				{
					_grid.SimpleSearchProvider = this;
					EndUpdate();
				}
			}
		}


		public void SimpleSearch(string filterText, string[] columnKeys)
		{
			using (Tracer.TraceMethod(Level.Information, Namespace.TraceCategory, this, filterText))
			{
				// Captured before the search so the finally block can restore it afterwards.
				var isAddNewRow = _comboBox.AddNewRow;
				try
				{
					if (SimpleSearchReadData != null)
					{
						var filteredXml = string.Empty;
						BeginUpdate();
						var handler = SimpleSearchReadData;
						if (handler != null)
						{
							// The subscriber's return value replaces the empty default and is what
							// the grid then searches.
							filteredXml = handler(this, filterText);
						}
						_grid.SimpleSearchProvider = null;
						_grid.SimpleSearch(filteredXml, columnKeys);
					}
				}
				finally
				{
					_grid.SimpleSearchProvider = this;
					EndUpdate();
					// Switching to the opposite value and straight back leaves AddNewRow as it
					// was, but passes through a real change in both directions after the grid
					// content was replaced.
					_comboBox.AddNewRow = !isAddNewRow;
					_comboBox.AddNewRow = isAddNewRow;
				}
			}
		}

		private void BeginUpdate()
		{
			using (Tracer.TraceMethod(Level.Information, Namespace.TraceCategory, this))
			{
				// EndUpdate undoes these three steps in reverse order. Calculations and row
				// synchronization stay off until then.
				_grid.UseCalcManager = false;
				_grid.BeginUpdate();
				_grid.SuspendRowSynchronization();
			}
		}

		private void EndUpdate()
		{
			using (Tracer.TraceMethod(Level.Information, Namespace.TraceCategory, this))
			{
				_grid.ResumeRowSynchronization();
				_grid.EndUpdate();
				_grid.UseCalcManager = true;
			}
		}

		public void Dispose()
		{
			// Only drops references. The grid keeps whatever provider it was last given.
			_gridSimpleSearchProvider = null;
			_grid = null;
			_comboBox = null;
		}
	}
}
