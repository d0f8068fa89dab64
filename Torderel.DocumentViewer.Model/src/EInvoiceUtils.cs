/*
 * What the e-invoice tab shows for a status: its number as the code, and its name as info and
 * description (this version of the viewer holds no further texts for the states).
 */
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Model
{
    public static class EInvoiceUtils
    {
        public static string StatusCode(ERechnungStatus status) => ((int)status).ToString();

        public static string StatusInfo(ERechnungStatus status) => status.ToString();

        public static string StatusInfoDescription(ERechnungStatus status) => status.ToString();
    }
}
