// The document tray plug-in's contract (project's own): the company mask's own index data (prefix "IndexMask"). Written from its one caller, 002's
// PanelToIndexDataMapper, which names these members as the index-data keys "<prefix>.<member>" of the company mask's panels.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    using System;

    public interface IIndexMask
    {
        DateTime? DocumentInboundDate { get; set; }

        DateTime? DocumentOutboundDate { get; set; }

        string Company { get; set; }

        string BusinessPartnerType { get; set; }

        string BusinessPartner { get; set; }

        string Area { get; set; }

        string Folder { get; set; }

        string Register { get; set; }

        string Topic { get; set; }

        short? YearOfAssessment { get; set; }

        string MonthOfAssessment { get; set; }

        string Responsible { get; set; }

        string NoticeEmployees { get; set; }

        string NoticeUsers { get; set; }

        string DocumentState { get; set; }

        DateTime? ReminderDate { get; set; }

        string Note { get; set; }
    }
}
