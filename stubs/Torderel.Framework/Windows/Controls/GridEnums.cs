// Stand-in for the vendor framework's grid settings the wizards set (kept; the stand-in grid sorts and sizes as WinForms
// does).
namespace Torderel.Framework.Windows.Controls
{
    public enum AlphaNumericComparisonMode
    {
        None,
        Default,
        NumbersPreferred,
        Off,
    }

    public enum CalcFrequency
    {
        RecalcAlways,
        RecalcManual,
        Asynchronous,
        RecalcOnEachValueChanged,
        Automatic,
        Synchronous,
        OnCellChange,
        OnEdit,
        OnSum,
    }

    public enum AutoFitStyle
    {
        None,
        OnDropDown,
        ResizeAllColumns,
        ExtendLastColumn,
    }

    public enum PerformAutoSizeType
    {
        AllRows,
        NamedColumn,
        VisibleRows,
        AllRowsInBand,
        Right,
    }

    public enum AddNewRowArea
    {
        None,
        Top,
        Bottom,
    }

    public enum DataSourceChangedOptions
    {
        KeepSettings,
        ResetSettings,
        RebindAndRest,
        GridSettingsResetByGridStatusInfo,
        None,
        UpdateRecentView,
    }

    public enum GridSelectionMode
    {
        Cell,
        Row,
    }

    public enum SortedColumnsEffect
    {
        None,
        Highlight,
    }
}
