/*
 * Reads the KategorieArt entries of the individual key table through the SDD request handler. It
 * turns the four accepted category IDs into IAddressorRecipient objects numbered 5 to 8. One read
 * request is sent, with a filter that shows only ID and Bezeichnung. The returned XML is then
 * walked one KategorieArt sibling at a time. Entries with an unknown ID or an empty Bezeichnung
 * are logged and left out, so the returned list can be empty but is never null.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;
    using System.Xml;
    using Torderel.Sdd.Data.ClientInterfaces;
    using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;
    /// <summary>
    /// The individual Addressor/Recipient data provider.
    /// </summary>
    [Service(typeof(IAddressorRecipientsIndividualDataProvider))]
    public sealed class AddressorRecipientsIndividualDataProvider : SddDataProviderBase, IAddressorRecipientsIndividualDataProvider
    {
        /// <summary>
        /// Returned by ContractIdentifier, so it is sent with the read request this provider
        /// builds.
        /// </summary>
        private const string ContractIdentifierName = "Torderel.IndTab.Contract.Browse.1.0";
        // XML element names
        private const string ElementKategorieArtType = "KategorieArt";
        // All available Kategorien.
        private const string FilterAllKategorieArt = @"<FilterExpression> 
                                               <ShowColumns list=""@ID,Bezeichnung""/> 
                                                    </FilterExpression>";
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressorRecipientsIndividualDataProvider"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public AddressorRecipientsIndividualDataProvider([ServiceDependency]WorkItem workItem) : base(workItem)
        {
        }
        /// <summary>
        /// Contract Identifier for Ind Schlüsseltabelle
        /// </summary>
        protected override string ContractIdentifier
        {
            get
            {
                return ContractIdentifierName;
            }
        }
        /// <summary>
        /// Returns all individuell Addressor or Recipients.
        /// </summary>
        /// <returns>all Addressor or Receiver</returns>
        public IEnumerable<IAddressorRecipient> GetAllAddressorRecipientsIndividual()
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The capacity of 4 matches the four IDs that can be accepted. The list still
                    // grows if the data repeats one of them.
                    var addressorRecipients = new List<IAddressorRecipient>(4);
                    // Requests all KategorieArt objects with only the ID and Bezeichnung columns,
                    // as set in FilterAllKategorieArt.
                    Request readRequest = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementKategorieArtType, ContractIdentifier, DataEnvironmentIdentifier, FilterAllKategorieArt);
                    using (Response response = RequestHandler.Execute(readRequest))
                    {
                        if (response.HasData)
                        {
                            // process returned XML
                            using (XmlReader xmlReader = response.CreateReader())
                            {
                                // Search for first element with given name
                                if (xmlReader.ReadToFollowing(ElementKategorieArtType))
                                {
                                    // Each pass handles one KategorieArt element. A continue jumps
                                    // to the while condition, so a rejected entry still moves on
                                    // to the next sibling instead of ending the loop.
                                    do
                                    {
                                        // An element without an ID attribute keeps the empty
                                        // string and then falls into the unknown ID branch.
                                        string categorieId = string.Empty;
                                        // read Id attribute
                                        if (xmlReader.MoveToAttribute("ID"))
                                        {
                                            categorieId = xmlReader.ReadContentAsString();
                                        }
                                        int number;
                                        // Case is ignored, so "s00001" also maps to 5. The only
                                        // accepted mappings are S00001 to 5, S00002 to 6, S00003
                                        // to 7 and S00004 to 8.
                                        if (string.Compare(categorieId, "S00001", StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            number = 5;
                                        }
                                        else
                                        {
                                            if (string.Compare(categorieId, "S00002", StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                number = 6;
                                            }
                                            else
                                            {
                                                if (string.Compare(categorieId, "S00003", StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    number = 7;
                                                }
                                                else
                                                {
                                                    if (string.Compare(categorieId, "S00004", StringComparison.OrdinalIgnoreCase) == 0)
                                                    {
                                                        number = 8;
                                                    }
                                                    else
                                                    {
                                                        // Any other ID is logged and skipped before its
                                                        // child elements are read.
                                                        DmsRecorder.RecordInformation(Reasons.DmsData, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, "Kategorie: Id '{0}' is not valid! --> Keine Übernahme nach PELDEREL", new object[] { categorieId });
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        string name = string.Empty;
                                        // read element content for elements
                                        xmlReader.MoveToElement();
                                        bool isEmptyKategorie = xmlReader.IsEmptyElement;
                                        if (!isEmptyKategorie)
                                        {
                                            xmlReader.ReadStartElement();
                                            xmlReader.MoveToContent();
                                        }
                                        // Reads children until the KategorieArt end tag or the end
                                        // of input. If several Bezeichnung elements appear, the
                                        // last one read wins.
                                        while (!isEmptyKategorie && xmlReader.NodeType != System.Xml.XmlNodeType.EndElement && xmlReader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (xmlReader.NodeType == XmlNodeType.Element)
                                            {
                                                switch (xmlReader.LocalName)
                                                {
                                                    case "Bezeichnung":
                                                        // ReadElementContentAsString leaves the reader after
                                                        // the child's end tag, so the following
                                                        // MoveToContent reaches the next child or the
                                                        // parent's end tag.
                                                        name = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    default:
                                                        DmsRecorder.RecordWarning(Reasons.DmsService, OpCodes.CompanyDataProviderModule.ReadCompanies, Namespace.TraceCategory, "ElementName not read: {0}", new object[] { xmlReader.LocalName });
                                                        // Skip passes over the whole unknown element,
                                                        // including its children, so the loop stays at child
                                                        // level.
                                                        xmlReader.Skip();
                                                        break;
                                                }
                                            }
                                            // Skips whitespace and comments so the loop test sees
                                            // the next child element or end tag.
                                            xmlReader.MoveToContent();
                                        }
                                        // An accepted ID whose Bezeichnung is missing or empty is
                                        // still dropped.
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            DmsRecorder.RecordInformation(Reasons.DmsData, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, "Kategorie: Id: {0}, Name: {1} id is not valid or name is empty! --> Keine Übernahme nach PELDEREL", new object[] { categorieId, name });
                                            continue;
                                        }
                                        DmsRecorder.RecordInformation(Reasons.DmsData, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, "Kategorie: {0} AddressorRecipient pro created.", new object[] {number});
                                        // create AddressorRecipient domain model with both retrieved values
                                        IAddressorRecipient addressorRecipient = DmsServiceProvider.GetDto<IAddressorRecipient>();
                                        // The number comes from the ID mapping above, not from the
                                        // data.
                                        addressorRecipient.Number = number;
                                        addressorRecipient.Name = name;
                                        // add the "dto" to collection for returl value
                                        addressorRecipients.Add(addressorRecipient);
                                    }
                                    while (xmlReader.ReadToNextSibling(ElementKategorieArtType));
                                }
                                else
                                {
                                    DmsRecorder.RecordInformation(Reasons.DmsService, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, "No element 'KategorieArt' in data found! --> Keine Übernahme nach PELDEREL!");
                                }
                            }                            
                        }
                        else
                        {
                            // A response without data produces the empty list rather than an
                            // exception.
                            DmsRecorder.RecordInformation(Reasons.DmsData, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, "No data found! --> Keine Übernahme nach PELDEREL!");
                        }
                    }
                    DmsRecorder.RecordInformation(Reasons.DmsService, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, "Individuelle Tabellen pro Count: {0}", new object[] {addressorRecipients.Count});
                    return addressorRecipients;
                }
                catch (DmsDataProviderException)
                {
                    // Exceptions already of this type pass through unwrapped, so callers see the
                    // original message.
                    throw;
                }
                catch (Exception exception)
                {
                    // Every other failure is logged first. Those that DmsExceptionHelper classes
                    // as system exceptions are rethrown unchanged, and the rest are wrapped with
                    // this method's message.
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipientsIndividual, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while get all addressor or recipients individual pro.", exception);
                    }
                }
            }
        }
    }
}
