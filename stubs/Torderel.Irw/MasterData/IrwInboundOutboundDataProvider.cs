// Stand-in for the accounting system's (IRW) inbound/outbound master data as the DMS's data provider reads it: the
// outbound types, outbound document types and inbound document types of a data file
//   <irw><outboundType name=".." active="J" guid=".."/><outboundDocumentType number="1" name=".." guid=".."/>
//        <inboundDocumentType number="1" name=".." guid=".." friCheck="J"/></irw>
// (appSettings or environment variable Torderel.Irw.DataFile, default Irw.MasterData.xml beside the program), each as
// the DMS's DTO. Inbound types and addressors/recipients are not in the file.
namespace Torderel.Irw.MasterData
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    public class IrwInboundOutboundDataProvider : IInboundOutboundAddressorRecipientsDataProvider
    {
        public const string DataFileSetting = "Torderel.Irw.DataFile";

        public static string DataFile
        {
            get
            {
                var file = Environment.GetEnvironmentVariable(DataFileSetting) ?? ConfigurationManager.AppSettings[DataFileSetting];
                return string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Irw.MasterData.xml") : file;
            }
        }

        public IEnumerable<IInboundType> GetAllInboundTypes() => throw new NotSupportedException("The IRW data file holds no inbound types.");

        public IEnumerable<IAddressorRecipient> GetAllAddressorRecipients() => throw new NotSupportedException("The IRW data file holds no addressors and recipients.");

        public IEnumerable<IOutboundType> GetAllOutboundTypes()
            => Elements("outboundType").Select(e =>
            {
                var dto = DmsServiceProvider.GetDto<IOutboundType>();
                dto.Name = (string)e.Attribute("name");
                dto.Active = (string)e.Attribute("active");
                dto.Guid = (string)e.Attribute("guid");
                return dto;
            }).ToList();

        public IEnumerable<IOutboundDocumentType> GetAllOutboundDocumentTypes()
            => Elements("outboundDocumentType").Select(e =>
            {
                var dto = DmsServiceProvider.GetDto<IOutboundDocumentType>();
                dto.Number = int.Parse((string)e.Attribute("number"), CultureInfo.InvariantCulture);
                dto.Name = (string)e.Attribute("name");
                dto.Guid = (string)e.Attribute("guid");
                return dto;
            }).ToList();

        public IEnumerable<IInboundDocumentType> GetAllInboundDocumentTypes()
            => Elements("inboundDocumentType").Select(e =>
            {
                var dto = DmsServiceProvider.GetDto<IInboundDocumentType>();
                dto.Number = int.Parse((string)e.Attribute("number"), CultureInfo.InvariantCulture);
                dto.Name = (string)e.Attribute("name");
                dto.Guid = (string)e.Attribute("guid");
                dto.FriCheck = (string)e.Attribute("friCheck");
                return dto;
            }).ToList();

        private static IEnumerable<XElement> Elements(string name) => XDocument.Load(DataFile).Root.Elements(name);
    }
}
