/*
 * Office hosts with fixed numeric values 0 to 4, each tagged with a display name through
 * ApplicationName; None, value 0, stands for an unknown host.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public enum
        OiApplication
    {
        [ApplicationName("Unbekannt")]
        None = 0,
        [ApplicationName("Microsoft Word")]
        Word = 1,
        [ApplicationName("Microsoft Excel")]
        Excel = 2,
        [ApplicationName("Microsoft Powerpoint")]
        PowerPoint = 3,
        [ApplicationName("Microsoft Outlook")]
        Outlook = 4,
        // The names 108 uses.
        Undefined = None,
        MSWord = Word,
        MSExcel = Excel,
        MSPowerPoint = PowerPoint,
        MSOutlook = Outlook
    }
}
