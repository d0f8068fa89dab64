// The document tray plug-in's contract (project's own): the order-records part of the company mask (prefix "OrderRecordsView"). Written from its one caller, 002's
// PanelToIndexDataMapper, which names these members as the index-data keys "<prefix>.<member>" of the company mask's panels.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    using System;

    public interface IOrderRecordsView
    {
        string RecordNumber { get; set; }

        DateTime? RecordDate { get; set; }
    }
}
