/*
 * Converts a report list model into a DataTable. Headers become typed columns first. Each row of
 * values is then placed into its columns by position, and a value is converted when its type
 * differs from the column's type. The grid reads the result through DataView. Dispose releases the
 * table and drops the cached converter.
 */
using System;
using System.Data;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.ReportDialog
{
  public sealed class ReportListViewModel : IDisposable
  {
    internal static ReportListViewModel FromReportListModel(IDmsReportListModel businessModel)
    {
      ReportListViewModel viewModel = new ReportListViewModel();

      AddColumnHeaderToViewModel(viewModel, businessModel);

      AddColumnValuesToViewModel(viewModel, businessModel);

      return viewModel;
    }

    private static void AddColumnHeaderToViewModel(ReportListViewModel viewModel, IDmsReportListModel businessModel)
    {
      if (viewModel == null)
      {
        throw new ArgumentNullException("viewModel", "viewModel is <null>!");
      }

      if (businessModel == null)
      {
        throw new ArgumentNullException("businessModel", "model is <null>");
      }

      // The title serves as both column name and caption, so two headers with the same title make
      // Columns.Add throw a DuplicateNameException.
      foreach (ReportListColumnHeader columnHeader in businessModel.ColumnHeaders)
      {
        DataColumn column = new DataColumn
        {
          ColumnName = columnHeader.Title,
          DataType = columnHeader.DataType,
          Caption = columnHeader.Title
        };
        viewModel.Data.Columns.Add(column);
      }
    }

    private static void AddColumnValuesToViewModel(ReportListViewModel viewModel, IDmsReportListModel businessModel)
    {
      if (viewModel == null)
      {
        throw new ArgumentNullException("viewModel", "viewModel is <null>!");
      }

      if (businessModel == null)
      {
        throw new ArgumentNullException("businessModel", "model is <null>");
      }

      foreach (ReportListColumnValue[] columns in businessModel.ColumnValues)
      {
        // Cells that get no value keep the new row's default, which is DBNull unless the column
        // sets otherwise.
        DataRow row = viewModel.Data.NewRow();
        foreach (ReportListColumnValue value in columns)
        {
          object rowValue;
          //convert value into data-type
          if (viewModel.Data.Columns[value.Position].DataType != value.ValueType)
          {
            rowValue = viewModel.TypeConverter.ConvertTo(value.Value,
              viewModel.Data.Columns[value.Position].DataType);
          }
          else
          {
            rowValue = value.Value;
          }

          row[value.Position] = rowValue;
        }
        
        viewModel.Data.Rows.Add(row);
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    public DataView DataView
    {
      get
      {
        DataView view = null;
        // Data builds its table on demand, so this check always passes and a view is always
        // returned.
        if (Data != null)
        {
          view = new DataView(Data);
        }

        return view;
      }
    }

    private DataTable Data
    {
      get
      {
        if (_data == null)
        {
          _data = new DataTable("ReportListDataSet");
        }

        return _data;
      }
    }

    private IDmsTypeConverter TypeConverter
    {
      get
      {
        // Resolved once from the service provider on the first conversion; if no value needs
        // converting, the service is never fetched.
        if (_typeConverter == null)
        {
          _typeConverter = DmsServiceProvider.GetService<IDmsTypeConverter>(null);
        }

        return _typeConverter;
      }
    }

    private void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          if (_data != null)
          {
            _data.Dispose();
            _data = null;
          }

          _typeConverter = null;
        }
      }
      catch (Exception exception)
      {
        if (DmsExceptionHelper.IsSystemException(exception))
        {
          throw;
        }
      }
    }

    private DataTable _data;
    private IDmsTypeConverter _typeConverter;
  }
}
