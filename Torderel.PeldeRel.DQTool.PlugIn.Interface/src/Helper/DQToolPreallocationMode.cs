/*
 * How the host fills a field of the cleansing grid.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public enum DQToolPreallocationMode
    {
        Unset,
        None,
        NONE = None,
        NoPreAllocation = None,
        Full,
        Manual,
        ManualCleansingValue,
        OnClick,
        FromType,
        ByName,
        Autocomplete,
        ReadWithAutoComplete,
        RequiresAnyValue,
        RequiresSpecifiedSetOfValues
    }
}
