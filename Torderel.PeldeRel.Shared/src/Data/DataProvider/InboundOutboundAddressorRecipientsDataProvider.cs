/*
 * Fetches five reference lists (inbound and outbound communication types, inbound and outbound
 * document types, and addressee types) from one browse contract and returns them as DTO lists.
 * Each public Get method opens a record scope and may build an XML filter from the FilterFrame and
 * FilterEqual templates. It then passes an element name and that filter to BrowseData, which sends
 * one read request and returns the Browse payload or null. A matching CreateDto helper walks the
 * typed collection on that payload, logs and drops entries that fail its checks, and maps the rest
 * through DataMappingService. The class declares no instance fields, only constants, so this class
 * carries nothing over between calls and the methods can run in any order.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.Data.ClientInterfaces;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
  /// <summary>
  /// This class is used to call GetAllInboundTypes, GetAllOutboundTypes,
  /// GetAllInboundDocumentTypes, GetAllOutboundDocumentTypes and
  /// GetAllAddressorRecipients of the Service
  /// </summary>
  [Service(typeof(IInboundOutboundAddressorRecipientsDataProvider))]
  public sealed class InboundOutboundAddressorRecipientsDataProvider : SddDataProviderBase, IInboundOutboundAddressorRecipientsDataProvider
  {
    #region fields

    /// <summary>
    /// Contract Identifier of PFB Service
    /// </summary>
    private const string ContractIdentifierName = "Torderel.Pfb.Contract.Browse.1.0";

    /// <summary>
    /// Element of PFB Service BrowseData Request for document type type
    /// </summary>
    private const string ElementDocumenttype = "DocumentType";

    /// <summary>
    /// Element of PFB Service BrowseData Request for inbound type
    /// </summary>
    private const string ElementInboundcommunicationtype = "InboundCommunicationType";

    /// <summary>
    /// Element of PFB Service BrowseData Request for outbound type
    /// </summary>
    private const string ElementOutboundcommunicationtype = "OutboundCommunicationType";

    /// <summary>
    /// Element of PFB Service BrowseData Request for adressor or recipient type
    /// </summary>
    private const string ElementAddresseetype = "AddresseeType";

    /// <summary>
    /// Filter if not all types are wanted. 
    /// </summary> 
    private const string FilterEqual = @"<operatorNode>
                <leftNode>
                  <identifierNode name=""{0}"" />
                </leftNode>
                <usedOperator name=""Equal"" />
                <rightNode>
                  <constantNode value=""{1}"" />
                </rightNode>
                </operatorNode>";

    /// <summary>
    /// FilterFrame turns one expression node into a complete filter document, and its single {0}
    /// receives a formatted FilterEqual. FilterEqual's {0} is the identifier name and its {1} is
    /// the constant compared with it. Both templates go through string.Format, so any literal brace
    /// added to either must be doubled or Format throws FormatException. Example:
    /// Format(FilterEqual, "DocumentTypeSet", "OUTBOUND_USAGE_ENABLED") gives an Equal node with
    /// identifier DocumentTypeSet and constant OUTBOUND_USAGE_ENABLED, which FilterFrame then
    /// places inside the bracketed expression node.
    /// </summary>
    private const string FilterFrame = @"<filter xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" 
                      xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" 
                      xmlns=""http://xml.torderel.de/SearchFilter/v01"" 
                      name=""---"" 
                      comment=""generic filter"">
              <expression>
                <expressionNode>
                   <bracketedNode>
                    <expressionNode>
                      {0}
                    </expressionNode>
                  </bracketedNode>
                </expressionNode>
              </expression>
            </filter>";

    #endregion

    #region constructor

    /// <summary>
    /// Constructor for the class that will be called from the PLugIn model when the 
    /// service is first requested by a consumer. 
    /// </summary>
    /// <param name="workItem">the parent work item</param>
    public InboundOutboundAddressorRecipientsDataProvider([ServiceDependency] WorkItem workItem) :
      base(workItem)
    {
    }

    #endregion

    #region InboundOutboundAddressorRecipientsDataProvider Members

    /// <summary>
    /// Gets the contract identifier of the server to communicate with.
    /// </summary>
    protected override string ContractIdentifier
    {
      // BrowseData passes this value into every read request, so all five lists are requested
      // under this one contract.
      get { return ContractIdentifierName; }
    }

    /// <summary>
    /// Returns the inbound communication types the service delivers, minus those whose mapped name
    /// is blank. When the response has no data it returns an empty list rather than null.
    /// </summary>
    public IEnumerable<IInboundType> GetAllInboundTypes()
    {
      // The scope wraps the whole body, so it is disposed on every return path and also when an
      // exception leaves the method.
      using (DmsRecorder.RecordScope(Reasons.InOut, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllInboundTypes,
                                      null, Namespace.TraceCategory, this))
      {
        try
        {
          // Get all Inbound types
          const string filterString = "";
          // An empty filter is passed instead of a FilterFrame document, so no Equal condition is
          // built for this element.
          Browse browseData = BrowseData(ElementInboundcommunicationtype, filterString);
          // BrowseData yields null when the response carries no data. That case is only logged as
          // information and becomes an empty list, so callers can enumerate the result without a
          // null check.
          if (browseData == null)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllInboundTypes,
                                            Namespace.TraceCategory, "browseData == null");
            return new List<IInboundType>();
          }

          // The collection on the payload may itself be null; CreateDtoInboundTypeList turns that
          // case into an empty list as well.
          InboundCommunicationTypeCollection inboundCommunicationTypeCollection = browseData.InboundCommunicationTypes;
          return CreateDtoInboundTypeList(inboundCommunicationTypeCollection);
        }
        catch (DmsDataProviderException)
        {
          // An exception already of the provider type is rethrown unchanged and not logged again,
          // so it is never wrapped twice. This clause must stay above catch (Exception), because
          // C# rejects a specific catch placed after a more general one.
          throw;
        }
        catch (Exception exception)
        {
          // Every other exception is logged exactly once here, before it is rethrown or wrapped.
          DmsRecorder.RecordError(Reasons.Error, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllInboundTypes,
                                 Namespace.TraceCategory, exception);
          // Exceptions that DmsExceptionHelper classifies as system exceptions are rethrown with a
          // bare throw, which keeps their original stack trace. All others are wrapped below with
          // the original as the inner exception, so callers see either a system exception or the
          // provider exception type.
          if (DmsExceptionHelper.IsSystemException(exception))
          {
            throw;
          }
          throw new DmsDataProviderException("Error while get all inboundtypes.", exception);
        }
      }
    }

    /// <summary>
    /// Same flow as GetAllInboundTypes, but for outbound communication types; its helper drops no
    /// entries.
    /// </summary>
    public IEnumerable<IOutboundType> GetAllOutboundTypes()
    {
      using (DmsRecorder.RecordScope(Reasons.InOut, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllOutboundTypes,
                                      null, Namespace.TraceCategory, this))
      {
        try
        {
          // Get all Outbound types
          const string filterString = "";
          // As for inbound types, no filter document is built for this element.
          Browse browseData = BrowseData(ElementOutboundcommunicationtype, filterString);
          if (browseData == null)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllOutboundTypes,
                                            Namespace.TraceCategory, "browseData == null");
            return new List<IOutboundType>();
          }

          // A null collection here is also turned into an empty list by the helper.
          OutboundCommunicationTypeCollection outboundCommunicationTypeCollection = browseData.OutboundCommunicationTypes;
          return CreateDtoOutboundTypeList(outboundCommunicationTypeCollection);
        }
        catch (DmsDataProviderException)
        {
          throw;
        }
        catch (Exception exception)
        {
          DmsRecorder.RecordError(Reasons.Error, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllOutboundTypes,
                                 Namespace.TraceCategory, exception);
          if (DmsExceptionHelper.IsSystemException(exception))
          {
            throw;
          }
          throw new DmsDataProviderException("Error while get all outboundtypes.", exception);
        }
      }
    }

    /// <summary>
    /// Gets all inbound documenttypes
    /// </summary>
    /// <returns><see cref="IInboundDocumentType"/></returns>
    public IEnumerable<IInboundDocumentType> GetAllInboundDocumentTypes()
    {
      // Same scope, null handling and exception handling as the communication type methods; only
      // the element name, the filter and the helper differ.
      using (DmsRecorder.RecordScope(Reasons.InOut, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllInboundDocumentTypes,
                                      null, Namespace.TraceCategory, this))
      {
        try
        {
          // Get all inbound document types
          string filterString = string.Format(FilterFrame, string.Format(FilterEqual, "DocumentTypeSet", "INBOUND_USAGE_ENABLED"));
          // The filter asks only for document types whose DocumentTypeSet equals
          // INBOUND_USAGE_ENABLED. The outbound method uses the same element name, so only this
          // filter value and the helper called below tell the two lists apart.
          Browse browseData = BrowseData(ElementDocumenttype, filterString);
          if (browseData == null)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllInboundDocumentTypes,
                                            Namespace.TraceCategory, "browseData == null");
            return new List<IInboundDocumentType>();
          }

          DocumentTypeCollection documentTypeCollection = browseData.DocumentTypes;
          // The helper checks InboundUsageEnabled again for each entry, so an entry returned for
          // the filtered request is still dropped unless that field is exactly 1.
          return CreateDtoInboundDocumentTypeList(documentTypeCollection);
        }
        catch (DmsDataProviderException)
        {
          throw;
        }
        catch (Exception exception)
        {
          DmsRecorder.RecordError(Reasons.Error, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllInboundDocumentTypes,
                                 Namespace.TraceCategory, exception);
          if (DmsExceptionHelper.IsSystemException(exception))
          {
            throw;
          }
          throw new DmsDataProviderException("Error while get all inbounddocumenttypes.", exception);
        }
      }
    }

    /// <summary>
    /// Gets all outbound documenttypes
    /// </summary>
    /// <returns><see cref="IOutboundDocumentType"/></returns>
    public IEnumerable<IOutboundDocumentType> GetAllOutboundDocumentTypes()
    {
      using (DmsRecorder.RecordScope(Reasons.InOut, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllOutboundDocumentTypes,
                                      null, Namespace.TraceCategory, this))
      {
        try
        {
          // Get all outbound document types
          string filterString = string.Format(FilterFrame, string.Format(FilterEqual, "DocumentTypeSet", "OUTBOUND_USAGE_ENABLED"));
          // Identical request to the inbound document types except for the constant
          // OUTBOUND_USAGE_ENABLED in the filter.
          Browse browseData = BrowseData(ElementDocumenttype, filterString);
          if (browseData == null)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllOutboundDocumentTypes,
                                            Namespace.TraceCategory, "browseData == null");
            return new List<IOutboundDocumentType>();
          }

          DocumentTypeCollection documentTypeCollection = browseData.DocumentTypes;
          // The helper re-checks OutboundUsageEnabled for each entry in the same way as the
          // inbound helper checks its flag.
          return CreateDtoOutboundDocumentTypeList(documentTypeCollection);
        }
        catch (DmsDataProviderException)
        {
          throw;
        }
        catch (Exception exception)
        {
          DmsRecorder.RecordError(Reasons.Error, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllOutboundDocumentTypes,
                                 Namespace.TraceCategory, exception);
          if (DmsExceptionHelper.IsSystemException(exception))
          {
            throw;
          }
          throw new DmsDataProviderException("Error while get all outbounddocumenttypes.", exception);
        }
      }
    }

    /// <summary>
    /// Gets all adressors or recipients
    /// </summary>
    /// <returns><see cref="IAddressorRecipient"/></returns>
    public IEnumerable<IAddressorRecipient> GetAllAddressorRecipients()
    {
      using (DmsRecorder.RecordScope(Reasons.InOut, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipients,
                                      null, Namespace.TraceCategory, this))
      {
        try
        {
          // Get all adressors or recipients
          string filterString = string.Empty;
          // Addressee types are requested without a filter document; the only entry the helper
          // skips is one with a blank name.
          Browse browseData = BrowseData(ElementAddresseetype, filterString);
          if (browseData == null)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipients,
                                            Namespace.TraceCategory, "browseData == null");
            return new List<IAddressorRecipient>();
          }

          AddresseeTypeCollection addresseeTypeCollection = browseData.AddresseeTypes;
          // Entries with a blank Name are logged by Number and left out of the returned list.
          return CreateDtoAddressorRecipientList(addresseeTypeCollection);
        }
        catch (DmsDataProviderException)
        {
          throw;
        }
        catch (Exception exception)
        {
          DmsRecorder.RecordError(Reasons.Error, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.GetAllAddressorRecipients,
                                 Namespace.TraceCategory, exception);
          if (DmsExceptionHelper.IsSystemException(exception))
          {
            throw;
          }
          throw new DmsDataProviderException("Error while get all addressor or recipients.", exception);
        }
      }
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Call BrowseData of the PFB Service
    /// </summary>
    /// <param name="elementName">The element to be called</param>
    /// <param name="filter">Filter</param>
    /// <returns><see cref="Browse"/></returns>
    private Browse BrowseData(string elementName, string filter)
    {
      // The request combines the element name, this class's contract identifier,
      // DataEnvironmentIdentifier and the filter text. DataEnvironmentIdentifier, RequestHelper
      // and RequestHandler are not declared in this class.
      Request request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(elementName, ContractIdentifier, DataEnvironmentIdentifier,
                                                                              filter);
      // This stays null unless the response reports data, so a response without data returns null
      // instead of throwing. Exceptions from Execute or Get<Browse> propagate to the public
      // callers, which catch them.
      Browse browseData = null;
      // The response is disposed when the block ends, after the payload has been read out of it.
      using (Response response = RequestHandler.Execute(request))
      {
        if (response.HasData)
        {
          browseData = response.Get<Browse>();
        }
      }

      return browseData;
    }

    /// <summary>
    /// Creates a list of inbound types from the BrowseData-Response <see cref="IInboundType"/> from the PFB Service
    /// </summary>
    /// <param name="inboundCommunicationTypeCollection">Collection of the inbound types as <see cref="IInboundType"/> items </param>
    /// <returns>List of inbound communication types <see cref="IInboundType"/></returns>
    private IEnumerable<IInboundType> CreateDtoInboundTypeList(IEnumerable<InboundCommunicationType> inboundCommunicationTypeCollection)
    {
      using (DmsRecorder.RecordScope(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoInboundTypeList, null, Namespace.TraceCategory, this))
      {
        // A null collection gives an empty list with capacity 0, so the public methods never hand
        // out null.
        if (inboundCommunicationTypeCollection == null)
        {
          return new List<IInboundType>(0);
        }
        IList<IInboundType> inboundTypeListCollection = new List<IInboundType>();
        foreach (InboundCommunicationType inboundCommunicationType in inboundCommunicationTypeCollection)
        {
          // Mapping happens before the name check, so the check reads the DTO's Name, not the
          // source entry's. The log line therefore reports the source ID of the entry it drops.
          IInboundType inboundType = DataMappingService.MapToDto<IInboundType, InboundCommunicationType>(inboundCommunicationType);
          // IsNullOrWhiteSpace treats null, an empty string and a string of spaces alike. For
          // example, an entry whose mapped name is three spaces is logged and skipped.
          if (string.IsNullOrWhiteSpace(inboundType.Name))
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoInboundTypeList,
                                           Namespace.TraceCategory, "Eingangsart mit leerer Bezeichnung! ID: {0} --> Keine Übernahme nach PELDEREL", inboundCommunicationType.ID);
            continue;
          }
          inboundTypeListCollection.Add(inboundType);
        }
        // Only kept entries are returned. For example, five source entries of which one has a
        // blank name give a list of four.
        return inboundTypeListCollection;
      }
    }

    /// <summary>
    /// Creates a list of outbound types from the BrowseData-Response <see cref="IOutboundType"/> from the PFB Service
    /// </summary>
    /// <param name="outboundCommunicationTypeCollection">Collection of the outbound types as <see cref="IOutboundType"/> items </param>
    /// <returns>List of outbound communication types <see cref="IOutboundType"/></returns>
    private IEnumerable<IOutboundType> CreateDtoOutboundTypeList(IEnumerable<OutboundCommunicationType> outboundCommunicationTypeCollection)
    {
      using (DmsRecorder.RecordScope(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoOutboundTypeList, null, Namespace.TraceCategory, this))
      {
        if (outboundCommunicationTypeCollection == null)
        {
          return new List<IOutboundType>(0);
        }
        IList<IOutboundType> outboundTypeListCollection = new List<IOutboundType>();
        foreach (OutboundCommunicationType outboundCommunicationType in outboundCommunicationTypeCollection)
        {
          IOutboundType outboundType = DataMappingService.MapToDto<IOutboundType, OutboundCommunicationType>(outboundCommunicationType);
          // Every entry is mapped and added without any check, so the returned list always has as
          // many items as the source collection.
          outboundTypeListCollection.Add(outboundType);
        }
        return outboundTypeListCollection;
      }
    }

    /// <summary>
    /// Creates a list of inbound documenttypes from the BrowseData-Response <see cref="IInboundDocumentType"/> from the PFB Service
    /// </summary>
    /// <param name="documentTypeCollection">Collection of <see cref="DocumentTypeCollection"/></param>
    /// <returns>List of found documenttypes as <see cref="IInboundDocumentType"/> items </returns>
    private IEnumerable<IInboundDocumentType> CreateDtoInboundDocumentTypeList(IEnumerable<DocumentType> documentTypeCollection)
    {
      using (DmsRecorder.RecordScope(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoInboundDocumentTypeList, null, Namespace.TraceCategory, this))
      {
        if (documentTypeCollection == null)
        {
          return new List<IInboundDocumentType>(0);
        }
        IList<IInboundDocumentType> inboundDocumentTypeListCollection = new List<IInboundDocumentType>();
        foreach (DocumentType documentType in documentTypeCollection)
        {
          // The three checks run in a fixed order, and the first one that fails logs its own
          // message and skips the entry. An entry with IsUsed 0 and InboundUsageEnabled 0
          // therefore produces only the IsUsed message. Any value other than exactly 1 fails a
          // flag check.
          if (documentType.IsUsed != 1)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoInboundDocumentTypeList,
                                           Namespace.TraceCategory, "Folgende Dokumentart ist nicht aktiv (Keiner Poststelle zugeordnet):  {0} {1} --> Keine Übernahme nach PELDEREL",
                                           documentType.Number, documentType.Name);
            continue;
          }

          // This repeats per entry the condition the request filter expresses, so an entry is kept
          // only if the service returned it and this field is also 1.
          if (documentType.InboundUsageEnabled != 1)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoInboundDocumentTypeList,
                                          Namespace.TraceCategory,
                                          "Folgende Dokumentart wird nicht für PE verwendet:  {0} {1} --> Keine Übernahme nach PELDEREL",
                                          documentType.Number, documentType.Name);
            continue;
          }

          // The name is checked on the source entry before mapping, so mapping never runs for
          // unnamed entries. The log line reports Number and GUID because there is no name to
          // show.
          if (string.IsNullOrWhiteSpace(documentType.Name))
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoInboundDocumentTypeList,
                                          Namespace.TraceCategory, "Folgende Dokumentart wird nicht übernommen:  Nummer: {0} Guid: {1} --> Bezeichnung ist leer! Keine Übernahme nach PELDEREL",
                                          documentType.Number, documentType.GUID);
            continue;
          }

          // Mapping runs only for entries that passed all three checks, so each item in the list
          // is active, flagged for inbound use and named.
          IInboundDocumentType inboundDocumentType = DataMappingService.MapToDto<IInboundDocumentType, DocumentType>(documentType);
          inboundDocumentTypeListCollection.Add(inboundDocumentType);
        }
        // The list can be empty even when the service returned entries, if every entry failed one
        // of the checks.
        return inboundDocumentTypeListCollection;
      }
    }

    /// <summary>
    /// Creates a list of outbound documenttypes from the BrowseData-Response <see cref="IOutboundDocumentType"/> from the PFB Service
    /// </summary>
    /// <param name="documentTypeCollection">Collection of <see cref="DocumentTypeCollection"/></param>
    /// <returns>List of found documenttypes as <see cref="IOutboundDocumentType"/> items </returns>
    private IEnumerable<IOutboundDocumentType> CreateDtoOutboundDocumentTypeList(IEnumerable<DocumentType> documentTypeCollection)
    {
      using (DmsRecorder.RecordScope(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoOutboundDocumentTypeList, null, Namespace.TraceCategory, this))
      {
        if (documentTypeCollection == null)
        {
          return new List<IOutboundDocumentType>(0);
        }
        IList<IOutboundDocumentType> outboundDocumentTypeListCollection = new List<IOutboundDocumentType>();
        foreach (DocumentType documentType in documentTypeCollection)
        {
          // Same check order as the inbound helper; keep the two helpers in step when changing
          // either.
          if (documentType.IsUsed != 1)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoOutboundDocumentTypeList,
                                           Namespace.TraceCategory, "Folgende Dokumentart ist nicht aktiv (Keiner Poststelle zugeordnet):  {0} {1} --> Keine Übernahme nach PELDEREL",
                                           documentType.Number, documentType.Name);
            continue;
          }

          // This is the only check that differs from the inbound helper: OutboundUsageEnabled
          // replaces InboundUsageEnabled, and the log text changes to match.
          if (documentType.OutboundUsageEnabled != 1)
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoOutboundDocumentTypeList,
                                          Namespace.TraceCategory,
                                          "Folgende Dokumentart wird nicht für PA verwendet:  {0} {1} --> Keine Übernahme nach PELDEREL",
                                          documentType.Number, documentType.Name);
            continue;
          }

          // As for inbound, a blank source name is logged with Number and GUID and the entry is
          // skipped before mapping.
          if (string.IsNullOrWhiteSpace(documentType.Name))
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoOutboundDocumentTypeList,
                                          Namespace.TraceCategory, "Folgende Dokumentart wird nicht übernommen:  Nummer: {0} Guid: {1} --> Bezeichnung ist leer! Keine Übernahme nach PELDEREL",
                                          documentType.Number, documentType.GUID);
            continue;
          }

          // Reached only by entries that passed all three checks.
          IOutboundDocumentType outboundDocumentType = DataMappingService.MapToDto<IOutboundDocumentType, DocumentType>(documentType);
          outboundDocumentTypeListCollection.Add(outboundDocumentType);
        }
        return outboundDocumentTypeListCollection;
      }
    }

    /// <summary>
    /// Creates a list of adressors or recipients from the BrowseData-Response <see cref="IAddressorRecipient"/> from the PFB Service
    /// </summary>
    /// <param name="adresseTypeCollection">Collection of <see cref="AddresseeTypeCollection"/></param>
    /// <returns>List of found adressors or recipients as <see cref="IAddressorRecipient"/> items </returns>
    private IEnumerable<IAddressorRecipient> CreateDtoAddressorRecipientList(IEnumerable<AddresseeType> adresseTypeCollection)
    {
      using (DmsRecorder.RecordScope(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoAddressorRecipientList, null, Namespace.TraceCategory, this))
      {
        if (adresseTypeCollection == null)
        {
          // A null collection yields an empty list, matching the other helpers.
          return new List<IAddressorRecipient>(0);
        }
        IList<IAddressorRecipient> addressorRecipientCollection = new List<IAddressorRecipient>();
        foreach (AddresseeType addresseeType in adresseTypeCollection)
        {
          // The name is checked on the source entry, so unnamed entries are never mapped. The log
          // line shows only Number, the one identifier this message uses.
          if (string.IsNullOrWhiteSpace(addresseeType.Name))
          {
            DmsRecorder.RecordInformation(Reasons.Support, OpCodes.InboundOutboundAddressorRecipientsDataProviderModule.CreateDtoAddressorRecipientList,
                                          Namespace.TraceCategory, "Folgender Absender/Empfänger wird nicht übernommen:  Nummer: {0} --> Bezeichnung ist leer! Keine Übernahme nach PELDEREL",
                                          addresseeType.Number);
            continue;
          }

          // Each named addressee type becomes one DTO, in the order the service delivered them.
          IAddressorRecipient addressorRecipient = DataMappingService.MapToDto<IAddressorRecipient, AddresseeType>(addresseeType);
          addressorRecipientCollection.Add(addressorRecipient);
        }
        return addressorRecipientCollection;
      }
    }

    #endregion
  }
}
