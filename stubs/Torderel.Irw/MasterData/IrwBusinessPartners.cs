// Stand-in for the accounting system's (IRW) business-partner master data: the partners of the data file
//   <irw><businessPartner company="<company guid>" accountNumber="70001" accountNumberFachlich="70001"
//        kind="Kunde|Lieferant" name=".."/></irw>
// (IrwInboundOutboundDataProvider.DataFile: appSettings or environment variable Torderel.Irw.DataFile, default
// Irw.MasterData.xml beside the program).
namespace Torderel.Irw.MasterData
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface;

    public static class IrwBusinessPartners
    {
        /// <summary>Every partner of the data file, in its order.</summary>
        public static IEnumerable<Geschaeftspartner> ReadAll()
            => XDocument.Load(IrwInboundOutboundDataProvider.DataFile).Root.Elements("businessPartner").Select(e => new Geschaeftspartner
            {
                CompanyGuid = Guid.Parse((string)e.Attribute("company")),
                Kontonummer = int.Parse((string)e.Attribute("accountNumber"), CultureInfo.InvariantCulture),
                KontonummerFachlich = long.Parse((string)e.Attribute("accountNumberFachlich") ?? (string)e.Attribute("accountNumber"), CultureInfo.InvariantCulture),
                Name = (string)e.Attribute("name"),
                Art = (string)e.Attribute("kind"),
            }).ToList();
    }
}
