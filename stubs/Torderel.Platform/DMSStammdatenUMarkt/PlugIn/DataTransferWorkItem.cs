// Stand-in for the UMarkt master-data transfer plug-in (key "DMSStammdatenUMarkt.PlugIn", suite/PlugIns): takes a
// business partner of the accounting system (the IRW stand-in's data file, setting Torderel.Irw.DataFile, default
// Irw.MasterData.xml beside the program: <businessPartner company=".." accountNumber=".." accountNumberFachlich=".."
// kind="Kunde|Lieferant" name=".."/>) into the DMS master data that the DMS data service answers from (the Sdd service
// stand-in's data file, setting Sdd.DataFile, default Sdd.Data.xml beside the program) as a record
// <Record Browsing="BusinessPartner" ID=".." Number=".." VariantNumber=".." Description=".." MandantNr=".." Satzart="D|K"/>
// (customers as debtors "D", suppliers as creditors "K"); a partner already there (same company and number) is kept.
namespace DMSStammdatenUMarkt.PlugIn
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using DMSStammdatenUMarkt.Interface;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.WorkItemModel;

    [WorkItem(typeof(IDataTransferWorkItem))]
    public class DataTransferWorkItem : WorkItem, IDataTransferWorkItem
    {
        public DataTransferResult RunDataTransfer(DataTransferOptions options)
        {
            if (options == null || !options.GeschaeftspartnerEnabled)
            {
                return new DataTransferResult { ResultCode = ResultCode.Success };
            }

            var partner = XDocument.Load(Setting("Torderel.Irw.DataFile", "Irw.MasterData.xml")).Root.Elements("businessPartner")
                .FirstOrDefault(p => Guid.Parse((string)p.Attribute("company")) == options.MandantGuid
                    && (string)p.Attribute("accountNumber") == options.GeschaeftspartnerKontoNr.ToString(CultureInfo.InvariantCulture));
            if (partner == null)
            {
                Tracer.Information("DMSStammdatenUMarkt", "Business partner {0} of company {1} not in the accounting data", options.GeschaeftspartnerKontoNr, options.MandantGuid);
                return new DataTransferResult { ResultCode = ResultCode.NotFound };
            }

            var dmsFile = Setting("Sdd.DataFile", "Sdd.Data.xml");
            var dms = XDocument.Load(dmsFile);
            var company = options.MandantNr.ToString(CultureInfo.InvariantCulture);
            var number = (string)partner.Attribute("accountNumberFachlich") ?? (string)partner.Attribute("accountNumber");
            if (dms.Root.Elements("Record").Any(r => (string)r.Attribute("Browsing") == "BusinessPartner" && (string)r.Attribute("MandantNr") == company && (string)r.Attribute("Number") == number))
            {
                return new DataTransferResult { ResultCode = ResultCode.Success };
            }

            dms.Root.Add(new XElement("Record",
                new XAttribute("Browsing", "BusinessPartner"),
                new XAttribute("ID", Guid.NewGuid().ToString()),
                new XAttribute("Number", number),
                new XAttribute("VariantNumber", number),
                new XAttribute("Description", (string)partner.Attribute("name") ?? string.Empty),
                new XAttribute("MandantNr", company),
                new XAttribute("Satzart", string.Equals((string)partner.Attribute("kind"), "Kunde", StringComparison.OrdinalIgnoreCase) ? "D" : "K")));
            dms.Save(dmsFile);
            Tracer.Information("DMSStammdatenUMarkt", "Business partner {0} taken into company {1}", number, company);
            return new DataTransferResult { ResultCode = ResultCode.Success, Transferred = 1 };
        }

        private static string Setting(string name, string defaultFile)
        {
            var file = ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name) ?? defaultFile;
            return Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }
    }
}
