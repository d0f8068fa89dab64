/*
 * Reads client master records and client-to-group assignments from a central data service using
 * XML browse requests, and turns each returned element into a client or client-group object. Each
 * public method only builds a filter string and hands it to ReadClients or ReadClientGroups. The
 * filter is either a fixed one, one with a single inserted value, or an In-list of at most 2000
 * identifiers per request. Those two readers send the request, stream the response through an
 * XmlReader and map child elements onto properties. Every public method runs inside a trace scope
 * and turns unexpected non-system exceptions into DmsDataProviderException. The only instance
 * state is the lookup provider, which is resolved lazily.
 */
#pragma warning disable 1591


namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Xml;

    using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Sdd.Data.ClientInterfaces;

    using Request = Torderel.Sdd.Data.ClientInterfaces.Request;
    using Response = Torderel.Sdd.Data.ClientInterfaces.Response;
    using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

    /// <summary>
    /// ClientDataProvider
    /// </summary>
    [Service(typeof(IClientDataProvider))]
    public sealed class ClientDataProvider : SddDataProviderBase, IClientDataProvider
    {
        // clients
        /// <summary>
        /// Contane the contract identifier name for ClientDataProvider.
        /// </summary>
        private const string ContractIdentifierName = "Torderel.Sdd.Contract.Browse.8.0";

        /// <summary>
        /// Contains the element name for clienttoGroup within the actual hard coded Browse contract for Mandant.
        /// </summary>
        private const string ElementNameClientToGroup = "MandantZuGruppe";

        /// <summary>
        /// Contains the element name for <see cref="IClient"/> within the actual hard coded Browse contract for Mandant.
        /// </summary>
        private const string ElementNameClientDms = "MandantDMS";

        /// <summary>
        /// Contains the <see cref="Request"/> filter xml for filtering all <see cref="IClient"/> guids within the actual hard coded
        /// Browse contract for Mandant.
        /// </summary>
        private const string FilterAllClientDms =
          @"<FilterExpression> 
            <ShowColumns list=""@ID,@Status,Nummer,Name,Straße,PLZ,Ort,SteuerNrBetriebWohnfinanzamt,HauptFax,HauptEmail,KnzUntId,KnzNlId,KnzSgId,UStEGLand,UStId,UStEGLandPerson,UStIdPerson,KL_NR,KL,MV,BP,Fibu,Lohn,AB,SE,JA,SB,BB,RB,NA,WP"" />
        </FilterExpression>";

        /// <summary>
        /// Defines the max count of <see cref="IClient"/> guids being send per <see cref="Request"/> to SDD and filtering by this guids.
        /// </summary>
        private const int MaxClientGuidCount = 2000;

        /// <summary>
        /// Defines the max count of <see cref="IClientGroupForClient"/> guids being send per <see cref="Request"/> to SDD and filtering by this guids.
        /// </summary>
        private const int MaxClientGroupGuidCount = 2000;

        // filter generation for getting client with given client guids
        /// <summary>
        /// Contains the <see cref="Request"/> filter xml for filtering <see cref="IClient"/> objects by a list of
        /// guids within the actual hard coded Browse contract for Mandant.
        /// </summary>
        private const string FilterInClientDms =
            @"<FilterExpression> 
            <ShowColumns list=""@ID,@Status,Nummer,Name,Straße,PLZ,Ort,SteuerNrBetriebWohnfinanzamt,HauptFax,HauptEmail,KnzUntId,KnzNlId,KnzSgId,UStEGLand,UStId,UStEGLandPerson,UStIdPerson,KL_NR,KL,MV,BP,Fibu,Lohn,AB,SE,JA,SB,BB,RB,NA,WP"" />
            <InExpression>
                  <Value>
                    <Field name=""@ID""/>
                  </Value>
                  <In>
                    {0}
                  </In>
            </InExpression>
        </FilterExpression>";

        /// <summary>
        /// Contains the string format for one of guid within the <see cref="Request"/> filter xml.
        /// </summary>
        private const string FilterInGuid = @"<Literal type=""Guid"" value=""{0}""/>";

        /// <summary>
        /// Contains the <see cref="Request"/> filter xml for filtering <see cref="IClient"/>  objects by a Number
        /// within the actual hard coded Browse contract1 for Mandant.
        /// </summary>
        private const string FilterClientDmsByNummer =
          @"<FilterExpression>
            <BooleanExpression operator=""AND""> 
            <ComparisonExpression operator=""Equals""> 
              <LeftOperand>
                <Field name=""Nummer""/>
              </LeftOperand>
              <RightOperand>
                <Literal type=""String"" value=""{0}""/>
              </RightOperand>
            </ComparisonExpression>
            </BooleanExpression>
            <ShowColumns list=""@ID,@Status,Nummer,Name,Straße,PLZ,Ort,SteuerNrBetriebWohnfinanzamt,HauptFax,HauptEmail,KnzUntId,KnzNlId,KnzSgId,UStEGLand,UStId,UStEGLandPerson,UStIdPerson,KL_NR,KL,MV,BP,Fibu,Lohn,AB,SE,JA,SB,BB,RB,NA,WP"" />
        </FilterExpression>";

        /// <summary>
        /// Contains the <see cref="Request"/> filter xml for filtering <see cref="IClient"/> objects by guid
        /// within the actual hard coded Browse contract for Mandant.
        /// </summary>
        private const string FilterClientDmsByGuid =
         @"<FilterExpression>
            <BooleanExpression operator=""AND""> 
            <ComparisonExpression operator=""Equals""> 
              <LeftOperand>
                <Field name=""@ID""/>
              </LeftOperand>
              <RightOperand>
                <Literal type=""Guid"" value=""{0}""/>
              </RightOperand>
            </ComparisonExpression>
            </BooleanExpression>
            <ShowColumns list=""@ID,@Status,Nummer,Name,Straße,PLZ,Ort,SteuerNrBetriebWohnfinanzamt,HauptFax,HauptEmail,KnzUntId,KnzNlId,KnzSgId,UStEGLand,UStId,UStEGLandPerson,UStIdPerson,KL_NR,KL,MV,BP,Fibu,Lohn,AB,SE,JA,SB,BB,RB,NA,WP"" />
        </FilterExpression>";

        // clientGroup
        // filter generation for getting Clientgroup by guids

        /// <summary>
        /// Contains the <see cref="Request"/> filter xml for filtering all <see cref="IClient"/> guids having a <see cref="IClientGroupForClient"/> within the actual hard coded
        /// Browse contract for Mandant.
        /// </summary>
        private const string FilterAllClientHavingGroup =
          @"<FilterExpression>
            <UnaryComparisonExpression operator=""IS NOT NULL"">
                    <Operand>
                     <Field name=""GruppenBezeichnung""/>
                    </Operand>
             </UnaryComparisonExpression>
            <ShowColumns list=""@ID,GruppenBezeichnung"" />
        </FilterExpression>";

        /// <summary>
        /// Contains the <see cref="Request"/> filter xml for filtering <see cref="IClientGroupForClient"/> having a <see cref="IClient"/> guids within the actual hard coded
        /// Browse contract for Mandant.
        /// </summary>
        private const string FilterInClientGroupDms =
            @"<FilterExpression> 
            <BooleanExpression operator=""AND"">
             <UnaryComparisonExpression operator=""IS NOT NULL"">
                    <Operand>
                     <Field name=""GruppenBezeichnung""/>
                    </Operand>
             </UnaryComparisonExpression>
             <InExpression>
                  <Value>
                    <Field name=""@ID""/>
                  </Value>
                  <In>
                    {0}
                  </In>
            </InExpression>
            </BooleanExpression>
            <ShowColumns list=""@ID,GruppenBezeichnung"" />
        </FilterExpression>";

        /// <summary>
        /// Contains the string format for one of guid within the <see cref="Request"/> filter xml.
        /// </summary>
        private const string FilterInGuidInGroup = @"<Literal type=""Guid"" value=""{0}""/>";

        /// <summary>
        /// Contains the <see cref="Request"/> xml filter for filtering <see cref="IClient"/> objects by guid
        /// within the actual hard coded Browse contract for Mandant.
        /// </summary>
        private const string FilterClientGroupByClientGuid =
            @"<FilterExpression>
            <BooleanExpression operator=""AND""> 
            <ComparisonExpression operator=""Equals""> 
              <LeftOperand>
                <Field name=""@ID""/>
              </LeftOperand>
              <RightOperand>
                <Literal type=""Guid"" value=""{0}""/>
              </RightOperand>
            </ComparisonExpression>
            </BooleanExpression>
            <ShowColumns list=""@ID,GruppenBezeichnung"" />
        </FilterExpression>";

        /// <summary>
        /// Contains the <see cref="ILueDataProvider"/> used to get the <see cref="IClientGroup"/> object for a <see cref="IClient"/> object.
        /// </summary>
        private ILueDataProvider lueDateProvider;

        /// <summary>
        ///  Initializes a new instance of the <see cref="ClientDataProvider"/> class.
        /// </summary>
        /// <param name="workItem">
        /// The <see cref="WorkItem"/> used to find and resolve the required services.
        /// </param>
        public ClientDataProvider([ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
        }

        /// <summary>
        /// Gets the <see cref="Request"/> contract identifier to use in the <see cref="Request"/> xml.
        /// </summary>
        protected override string ContractIdentifier
        {
            get
            {
                // Both ReadClients and ReadClientGroups pass this value to RequestHelper, so every
                // request from this provider, for clients or for groups, goes against the same
                // browse contract.
                return ContractIdentifierName;
            }
        }

        /// <summary>
        /// Gets the <see cref="ILueDataProvider"/>
        /// </summary>
        private ILueDataProvider LueDataProvider
        {
            get
            {
                // The provider is fetched from the work item's services on first access and cached
                // in the field. It is therefore looked up only when
                // GetAllClientsHavingPerformanceLawyer runs, not at construction.
                return this.lueDateProvider ?? (this.lueDateProvider = this.WorkItem.Services.Get<ILueDataProvider>(true));
            }
        }
        #region Clients

        /// <summary>
        /// Gets all <see cref="IClient"/> from database using the <see cref="FormatTypeResponsibleEmployeeOrPartner"/>
        /// for correct formatting the values of the client competence fields.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">
        /// The formatTypeResponsibleEmployeeOrPartner used to filter the result.
        /// </param>
        /// <param name="cancellationToken">
        /// The request cancellationToken used during reading Clients.
        /// </param>
        /// <returns>
        /// All IClient as an IEnumerable of <see cref="IClient"/>.
        /// </returns>
        public IEnumerable<IClient> GetAllClients(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, CancellationToken cancellationToken)
        {
            // The trace scope is disposed when the method leaves, whether it returns or throws, so
            // the recorded scope covers the whole read including the error handling below.
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetAllClients, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The filter has no condition and only lists columns, so every client element
                    // is requested. ReadClients still drops entries whose ID is missing or not a
                    // valid Guid, and keeps only the first of duplicate IDs.
                    return this.ReadClients(FilterAllClientDms, formatTypeResponsibleEmployeeOrPartner, null, cancellationToken);
                }
                catch (DmsDataProviderException)
                {
                    // Exceptions that are already provider exceptions pass through unchanged, so
                    // they are not wrapped a second time.
                    throw;
                }
                catch (Exception ex)
                {
                    // Every other exception is recorded before it is rethrown or wrapped, so the
                    // log keeps the original error in both branches.
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetAllClients, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        // Exceptions the helper classes as system exceptions keep their original
                        // type and stack trace for the caller.
                        throw;
                    }

                    // Remaining failures reach the caller as DmsDataProviderException with the
                    // original as inner exception. These include XML parse errors and failed
                    // number conversion inside ReadClients.
                    throw new DmsDataProviderException("Error while reading all clients.", ex);
                }
            }
        }

        /// <summary>
        /// Gets all <see cref="IClient"/> from database having a guid within the given guids at <paramref name="clientGuidList"/>
        ///  using the <see cref="FormatTypeResponsibleEmployeeOrPartner"/> for correct formatting the values of the client competence fields.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">
        /// The formatTypeResponsibleEmployeeOrPartner used to filter the result.
        /// </param>
        /// <param name="clientGuidList">
        /// The <see cref="IEnumerable{T}"/> of clientGuids used for generate the <see cref="Request"/> filter xml string
        /// with a limit of 2000 guids.
        /// Note: the method uses 2000 grouping to split the request call in to packages of maximal size 2000 guids per request.
        /// </param>
        /// <param name="cancellationToken">
        /// The request cancellationToken used during reading Clients.
        /// </param>
        /// <returns>
        /// All IClient as an IEnumerable of <see cref="IClient"/>.
        /// </returns>
        public IEnumerable<IClient> GetClientsHavingGuids(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, IEnumerable<Guid> clientGuidList, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetClientsHavingGuids, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // A null list and an empty list both give an empty result, and no request is
                    // sent.
                    if (clientGuidList == null)
                    {
                        return new List<IClient>(0);
                    }

                    // The sequence is materialised once, and an array is reused as it is. A lazy
                    // source is therefore enumerated only a single time, and the batching code can
                    // address entries by position.
                    IList<Guid> clientGuidsToSearch = clientGuidList as Guid[] ?? clientGuidList.ToArray();
                    if (clientGuidsToSearch.Count == 0)
                    {
                        return new List<IClient>(0);
                    }

                    IList<IClient> result = new List<IClient>();
                    // Position in clientGuidsToSearch of the next identifier not yet placed in a
                    // batch. GetInGuidPackageFilter advances it by reference, so this loop never
                    // increments it itself.
                    int iterator = 0;

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.GetClientsHavingGuids, Namespace.TraceCategory, "Tototal guids to filter: {0}", clientGuidsToSearch.Count);
                    // Each pass builds one batch and sends one request. For example, 4500
                    // non-empty identifiers give three requests, covering positions 0 to 1999,
                    // 2000 to 3999 and 4000 to 4499. The loop ends when the iterator reaches the
                    // count.
                    while (iterator < clientGuidsToSearch.Count)
                    {
                        StringBuilder filterInGuids;
                        // After the token is cancelled, each ReadClients call returns an empty
                        // collection. Later batches still send their requests, but add nothing, so
                        // the result only holds clients from batches that completed before
                        // cancellation.
                        this.GetInGuidPackageFilter(clientGuidsToSearch, ref iterator, out filterInGuids);
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.GetClientsHavingGuids, Namespace.TraceCategory, "GuidFilter generated till {0}. guid.", iterator);
                        // If a batch held only Guid.Empty entries, the builder stays empty and no
                        // request is sent for that stretch of the list.
                        if (filterInGuids.Length != 0)
                        {
                            // The builder's Guid literals are placed inside the In element of the
                            // template. The Guids need no escaping because their text is only hex
                            // digits and hyphens.
                            string filter = string.Format(FilterInClientDms, filterInGuids);

                            // ReadClients gets a null identifier list because the In-list in the
                            // filter already restricts the response. The clients of each batch are
                            // appended in the order ReadClients yields them.
                            foreach (IClient client in this.ReadClients(filter, formatTypeResponsibleEmployeeOrPartner, null, cancellationToken))
                            {
                                // Duplicates are only removed within a single response. An
                                // identifier that occurs in two different batches of the input
                                // therefore gives the same client twice here.
                                result.Add(client);
                            }
                        }
                    }

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.GetClientsHavingGuids, Namespace.TraceCategory, "Total clients Count: {0}", result.Count);
                    // The list is filled completely before it is returned, so every request has
                    // finished by then and the caller gets no deferred query.
                    return result;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetClientsHavingGuids, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The message carries no identifiers; the inner exception and the recorded
                    // error hold the details.
                    throw new DmsDataProviderException("Error while reading clients having guids.", ex);
                }
            }
        }

        /// <summary>
        /// Generate a small package filter xml snippet which shall 
        /// be applied to the <see cref="Request"/> filter string.
        /// </summary>
        /// <param name="guidList">
        /// The <see cref="IList{T}"/> of <see cref="Guid"/>
        /// </param>
        /// <param name="i">
        /// The guidList i-counter used for iterate through in pachages of <see cref="MaxClientGuidCount"/>
        /// </param>
        /// <param name="filterInGuids">
        /// The <see cref="StringBuilder"/> containing the package filter as xml snippet.
        /// </param>
        private void GetInGuidPackageFilter(IList<Guid> guidList, ref int i, out StringBuilder filterInGuids)
        {
            // Writes the next batch of at most MaxClientGuidCount Guid literals into
            // filterInGuids. It moves the caller's position past every entry it looked at,
            // including skipped empty ones.
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetInGuidPackageFilter, null, Namespace.TraceCategory, this))
            {
                // A new builder is assigned on every call, so the out value never holds text from
                // an earlier batch. It stays empty when i is already at or past the end of the
                // list.
                filterInGuids = new StringBuilder();
                // Counts only identifiers that were actually appended, so skipped empty Guids do
                // not use up the limit of a batch.
                int additionalGuidsCount = 0;
                while (i < guidList.Count)
                {
                    // For an IList, ElementAt reads through the indexer, so this is a direct
                    // positional read and not a walk from the start.
                    Guid filterGuid = guidList.ElementAt(i);
                    // Guid.Empty entries are left out of the filter. ReadClients would drop a
                    // client with an empty ID anyway.
                    if (filterGuid != Guid.Empty)
                    {
                        // With the default format a Guid renders in the hyphenated 8-4-4-4-12 form
                        // inside the value attribute of the literal.
                        string filterInGuid = string.Format(FilterInGuid, filterGuid);
                        filterInGuids.Append(filterInGuid);
                        additionalGuidsCount++;
                    }

                    // check here to add as much guids as wanted by MaxClientGuidCount
                    if (additionalGuidsCount == MaxClientGuidCount)
                    {
                        // The current entry has been consumed, so the position is advanced before
                        // returning and the next call starts just after this batch. For example,
                        // with no empty entries the 2000th identifier sits at position 1999, i
                        // becomes 2000, and the next batch starts there.
                        i++;
                        return;
                    }

                    // This line is also reached for skipped empty entries. The position therefore
                    // moves forward by one on every pass, and the caller's while loop cannot
                    // stall.
                    i++;
                }
            }
        }

        /// <summary>
        /// Gets all <see cref="IClient"/> from database having a <see cref="ILawyer"/>
        /// using the <see cref="FormatTypeResponsibleEmployeeOrPartner"/> for correct formatting the values of the client competence fields.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">
        /// The formatTypeResponsibleEmployeeOrPartner used to filter the result.
        /// </param>
        /// <param name="cancellationToken">
        /// The request cancellationToken used during reading Clients.
        /// </param>
        /// <returns>
        /// All IClient as an IEnumerable of <see cref="IClient"/>.
        /// </returns>
        public IEnumerable<IClient> GetAllClientsHavingPerformanceLawyer(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetAllClientsHavingPerformanceLawyer, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The identifier list comes from the lookup provider. If no earlier call has
                    // done so, this access resolves and caches that provider first.
                    IEnumerable<Guid> clientGuidsHavingPerformanceLawyer = this.LueDataProvider.GetClientGuidsHavingPerformanceLawyer();

                    // The identifiers take the same batched path as any caller's list. A null or
                    // empty list gives an empty result and no request against the client contract.
                    return this.GetClientsHavingGuids(formatTypeResponsibleEmployeeOrPartner, clientGuidsHavingPerformanceLawyer, cancellationToken);
                }
                catch (DmsDataProviderException)
                {
                    // Provider exceptions from GetClientsHavingGuids or from the lookup provider
                    // are passed on as they are.
                    throw;
                }
                catch (Exception ex)
                {
                    // Errors from resolving or calling the lookup provider are recorded here under
                    // this method's operation code.
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetAllClientsHavingPerformanceLawyer, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // Wrapping here gives the caller one exception type for both the lookup step
                    // and the client read.
                    throw new DmsDataProviderException("Error while reading clients with performance lawyer.", ex);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="IClient"/> from database by client guid using the <see cref="FormatTypeResponsibleEmployeeOrPartner"/>
        /// for correct formatting the values of the client competence fields.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">
        /// The formatTypeResponsibleEmployeeOrPartner used to filter the result.
        /// </param>
        /// <param name="guid">
        /// The guid used to filter the result by given guid.
        /// </param>
        /// <returns>
        /// The <see cref="IClient"/> by guid.
        /// </returns>
        public IClient GetClientByGuid(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, Guid guid)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetClient, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The Guid is inserted in its default hyphenated form. It needs no escaping
                    // because the text holds only hex digits and hyphens.
                    string filter = string.Format(FilterClientDmsByGuid, guid);
                    // CancellationToken.None is passed, so this request cannot be cancelled.
                    // FirstOrDefault gives null when no client comes back. Passing Guid.Empty
                    // always gives null, because ReadClients drops clients whose ID is empty.
                    return this.ReadClients(filter, formatTypeResponsibleEmployeeOrPartner, null, CancellationToken.None).FirstOrDefault();
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetClient, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The Guid is added to the message so the failed lookup can be identified from
                    // the exception alone.
                    throw new DmsDataProviderException("Error while getting a client for guid: " + guid, ex);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="IClient"/> from database by number using the <see cref="FormatTypeResponsibleEmployeeOrPartner"/>
        /// for correct formatting the values of the client competence fields.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">
        /// The formatTypeResponsibleEmployeeOrPartner used to filter the result.
        /// </param>
        /// <param name="number">
        /// The number (DMS-Number) used to filter the result and get the <see cref="IClient"/>.
        /// </param>
        /// <returns>
        /// The <see cref="IClient"/> by number.
        /// </returns>
        public IClient GetClientByNumber(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string number)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetClient, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // SecurityElement.Escape replaces the XML special characters in the number
                    // with entities. Quotes, ampersands or angle brackets in it therefore stay
                    // inside the value attribute and cannot change the filter's structure. A null
                    // number escapes to null, which string.Format inserts as an empty string.
                    string filter = string.Format(FilterClientDmsByNummer, SecurityElement.Escape(number));
                    // If several clients share the number, the first in the dictionary's
                    // enumeration is returned. If none matches, the result is null.
                    return this.ReadClients(filter, formatTypeResponsibleEmployeeOrPartner, null, CancellationToken.None).FirstOrDefault();
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetClient, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The message carries the number as the caller passed it, not the escaped form
                    // that was sent.
                    throw new DmsDataProviderException("Error while getting a client for number: " + number, ex);
                }
            }
        }

        /// <summary>
        /// Reads all clients for a given <see cref="Request"/> filter, ClientGuid,Guid must be not empty.
        /// </summary>
        /// <param name="filter">
        /// The filter given.
        /// </param>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">
        /// The formatTypeResponsibleEmployeeOrPartner used to filter the result.
        /// </param>
        /// <param name="filterClientGuidList">
        /// The filterClientGuidList used to filter the result.
        /// </param>
        /// <param name="cancellationToken">
        /// The request cancellationToken used during reading Clients.
        /// </param>
        /// <returns>
        /// A .DMS <see cref="IClient"/> object contains all its data for a client as an IEnumerable of <see cref="IClient"/> 
        /// but without competence data e.g FIBU.
        /// </returns>
        /// <exception cref="DmsDataProviderException">
        /// Is throwned if an exception occured.
        /// </exception>
        private IEnumerable<IClient> ReadClients(string filter, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, IEnumerable<Guid> filterClientGuidList, CancellationToken cancellationToken)
        {
            // Sends one read request for the client element with the given filter and reads the
            // response as a forward-only stream. Clients are collected in a dictionary keyed by
            // the parsed ID, so each ID appears once. The dictionary is replaced by an empty one
            // if cancellation was requested.
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClients, null, Namespace.TraceCategory, this))
            {
                // The DB key of the client is its field "Mandant-Id" which is stored in the Client.ID property in the .DMS.
                IDictionary<Guid, IClient> clients = new Dictionary<Guid, IClient>();

                // ClientProfile.Create a Request (XML) and execute it to the SDD
                Request request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementNameClientDms, this.ContractIdentifier, this.DataEnvironmentIdentifier, filter);

                // The reader is closed before the response is disposed. The whole XML stream is
                // therefore consumed inside this block, and nothing lazy outlives it.
                using (Response response = RequestHandler.Execute(request, true))
                {
                    // read the result . if there is a response with data.
                    if (response.HasData)
                    {
                        // Use a XML-Reader more effective
                        using (XmlReader xmlReader = response.CreateReader())
                        {
                            // deserialize CLient XML as Attribute and Content from child element
                            if (xmlReader.ReadToFollowing(ElementNameClientDms))
                            {
                                // The loop runs once per client element. The first one is found
                                // with ReadToFollowing; later ones are searched for only among its
                                // siblings. The loop condition also stops at the next client once
                                // the token is cancelled.
                                do
                                {
                                    // Both values are reset for each element. A client without an
                                    // ID, or with an ID that does not parse, keeps Guid.Empty
                                    // instead of inheriting the previous client's value, and is
                                    // dropped by CheckGuidNotFilteredOut below.
                                    string clientGuidString = string.Empty;
                                    Guid clientGuid = Guid.Empty;

                                    if (xmlReader.MoveToAttribute("ID"))
                                    {
                                        // The raw attribute text is stored in client.Guid, while
                                        // the parsed value is used as the dictionary key and for
                                        // filtering.
                                        clientGuidString = xmlReader.ReadContentAsString();

                                        // When TryParse fails it leaves clientGuid at Guid.Empty,
                                        // so the element is recorded here and then skipped.
                                        if (!Guid.TryParse(clientGuidString, out clientGuid))
                                        {
                                            DmsRecorder.RecordWarning(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClients, Namespace.TraceCategory, "Invalid ClientGuid found! Check the data for client at SDD! Guid: {0}", clientGuidString);
                                        }
                                    }

                                    // filter all clients by its "Mandant-GUID"
                                    if (CheckGuidNotFilteredOut(clientGuid, filterClientGuidList))
                                    {
                                        // The four VAT parts are collected separately because the
                                        // ID is built from them only after all child elements have
                                        // been read, in whatever order the switch meets them.
                                        string ustEgLand = string.Empty;
                                        string ustId = string.Empty;
                                        string ustEgLandPerson = string.Empty;
                                        string ustIdPerson = string.Empty;

                                        // The client object is obtained from the service provider.
                                        // Company, Branch and SubjectGroup are written below
                                        // without null checks, so this code relies on them being
                                        // set on the object it gets.
                                        IClient client = DmsServiceProvider.GetDto<IClient>(null);
                                        client.Guid = clientGuidString;
                                        // A status text of 1 becomes "aktiv" and any other value
                                        // becomes "inaktiv". When the attribute is missing, Status
                                        // is not assigned here.
                                        if (xmlReader.MoveToAttribute("Status"))
                                        {
                                            if (string.Compare(xmlReader.ReadContentAsString(), "1", StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                client.Status = "aktiv";
                                            }
                                            else
                                            {
                                                client.Status = "inaktiv";
                                            }
                                        }

                                        // get all childs within the Client Node
                                        xmlReader.ReadStartElement();
                                        // ReadStartElement has moved the reader back from the
                                        // attribute to the element and consumed its start tag.
                                        // MoveToContent now skips whitespace, so the loop starts
                                        // on the first child element or on the client's end tag.
                                        xmlReader.MoveToContent();
                                        // The loop ends at the client's closing tag. The None
                                        // check also stops it when the stream has no further
                                        // nodes.
                                        while (xmlReader.NodeType != XmlNodeType.EndElement && xmlReader.NodeType != XmlNodeType.None)
                                        {
                                            // Each ReadElementContentAs call below reads an
                                            // element's text and moves past its end tag, so the
                                            // next MoveToContent lands on the following sibling.
                                            if (xmlReader.NodeType == XmlNodeType.Element)
                                            {
                                                switch (xmlReader.LocalName)
                                                {
                                                    case "Nummer":
                                                        // The number is kept as text, so leading zeros
                                                        // survive, and it is the same field that
                                                        // GetClientByNumber compares against.
                                                        client.Number = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "Name":
                                                        client.Name = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "Straße":
                                                        client.Street = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "PLZ":
                                                        client.Zip = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "Ort":
                                                        client.Location = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "SteuerNrBetriebWohnfinanzamt":
                                                        client.TaxNo = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "HauptFax":
                                                        client.Fax = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "HauptEmail":
                                                        client.Email = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "KnzUntId":
                                                        // The three identifier columns are stored as raw
                                                        // strings on the nested objects and are not parsed
                                                        // as Guids.
                                                        client.Company.Guid = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "KnzNlId":
                                                        client.Branch.Guid = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "KnzSgId":
                                                        client.SubjectGroup.Guid = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "UStEGLand":
                                                        ustEgLand = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "UStId":
                                                        ustId = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "UStEGLandPerson":
                                                        ustEgLandPerson = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "UStIdPerson":
                                                        ustIdPerson = xmlReader.ReadElementContentAsString();
                                                        break;
                                                    case "KL_NR":
                                                        // This is the only column read as a number. Empty or
                                                        // non-numeric text throws here and ends the whole
                                                        // read, and the public callers turn that failure
                                                        // into a provider exception.
                                                        client.PartnerNo = xmlReader.ReadElementContentAsInt();
                                                        break;
                                                    case "KL":
                                                        // The partner name and all the responsibility
                                                        // columns below go through the same formatter with
                                                        // the caller's format type. One argument therefore
                                                        // decides how every responsible person's name of
                                                        // every client is shown.
                                                        string noFormattedPartnerName = xmlReader.ReadElementContentAsString();
                                                        client.PartnerName = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedPartnerName);
                                                        break;
                                                    case "MV":
                                                        string noFormattedMV = xmlReader.ReadElementContentAsString();
                                                        // The remaining cases follow one pattern: read the
                                                        // raw name text, format it, and store it in the
                                                        // matching responsibility property.
                                                        client.CompetenceMandateResponsibility = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedMV);
                                                        break;
                                                    case "BP":
                                                        string noFormattedBP = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceNoticeAudit = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedBP);
                                                        break;
                                                    case "Fibu":
                                                        string noFormattedFibu = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceAccounting = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedFibu);
                                                        break;
                                                    case "Lohn":
                                                        string noFormattedLohn = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceWageAccounting = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedLohn);
                                                        break;
                                                    case "AB":
                                                        string noFormattedAB = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceAssetAccounting = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedAB);
                                                        break;
                                                    case "SE":
                                                        string noFormattedSE = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceTaxDeclaration = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedSE);
                                                        break;
                                                    case "JA":
                                                        string noFormattedJA = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceAnnualAccounts = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedJA);
                                                        break;
                                                    case "SB":
                                                        string noFormattedSB = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceTaxConsulting = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedSB);
                                                        break;
                                                    case "BB":
                                                        string noFormattedBB = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceBusinessCounselling = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedBB);
                                                        break;
                                                    case "RB":
                                                        string noFormattedRB = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceLegalCounselling = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedRB);
                                                        break;
                                                    case "NA":
                                                        string noFormattedNA = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceNotarialTasks = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedNA);
                                                        break;
                                                    case "WP":
                                                        string noFormattedWP = xmlReader.ReadElementContentAsString();
                                                        client.CompetenceFinancialAudit = DmsDataFormater.FormatPartnerOrResponsibleEmployeeName(formatTypeResponsibleEmployeeOrPartner, noFormattedWP);
                                                        break;
                                                    // Unknown elements are logged and skipped together
                                                    // with their whole subtree, so an extra column in
                                                    // the response does not stop the read.
                                                    default:
                                                        DmsRecorder.RecordWarning(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClients, Namespace.TraceCategory, "ElementName not read: {0}", xmlReader.LocalName);
                                                        xmlReader.Skip();
                                                        break;
                                                }
                                            }

                                            // Moves the reader onto the next child element or the
                                            // client's end tag before the loop condition is
                                            // checked again.
                                            xmlReader.MoveToContent();
                                        }

                                        // formatting ustId for performance
                                        this.FillUstId(client, ustEgLand, ustId, ustEgLandPerson, ustIdPerson);

                                        // Normally SDD filters double clients at its database, in special cases maybe not.
                                        if (clients.ContainsKey(clientGuid))
                                        {
                                            // The first element with a given ID wins. Later
                                            // elements with that ID are only logged, so the result
                                            // never holds two clients with the same ID.
                                            DmsRecorder.RecordWarning(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClients, Namespace.TraceCategory, "Duplicate Client! Check the data for client at SDD! Guid: {0}, Nr: {1}", clientGuid, client.Number);
                                        }
                                        else
                                        {
                                            // Only clients that passed the ID check reach the
                                            // dictionary, so no key here is Guid.Empty.
                                            clients.Add(clientGuid, client);
                                        }
                                    }
                                }
                                while (xmlReader.ReadToNextSibling(ElementNameClientDms) && (cancellationToken.IsCancellationRequested == false));
                            }
                        }
                    }
                }

                // The token is checked between client elements and once more after the response
                // has been read. If it is set, everything read so far is thrown away and an empty
                // collection is returned, even when cancellation came only after the last element.
                // A caller therefore never gets a partial list from one request.
                if (cancellationToken.IsCancellationRequested)
                {
                    // make empty dictionary to return
                    clients = new Dictionary<Guid, IClient>(0);
                    // The count logged here is zero, because the dictionary has just been
                    // replaced.
                    DmsRecorder.RecordInformation(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClients, Namespace.TraceCategory, "ReadClients canceled. Clients Count: {0}", clients.Count);
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClients, Namespace.TraceCategory, "Clients Count: {0}", clients.Count);
                }

                // The dictionary's value collection is returned directly. Dictionary does not
                // promise any order, so callers cannot count on the order of the response.
                return clients.Values;
            }
        }

        /// <summary>
        /// Fills the UstId given for a <see cref="IClient"/> and performance.
        /// </summary>
        /// <param name="client">IClient for read</param>
        /// <param name="uStEgLand">uStEgLand</param>
        /// <param name="uStId">uStId</param>
        /// <param name="uStEgLandPerson">uStEgLandPerson</param>
        /// <param name="uStIdPerson">uStIdPerson</param>
        private void FillUstId(IClient client, string uStEgLand, string uStId, string uStEgLandPerson, string uStIdPerson)
        {
            // formatting ustId for performance
            String sTempUstId = string.Empty;

            // A null client is ignored. ReadClients never passes one, since it has already written
            // to the client before this call.
            if (client == null)
            {
                return;
            }

            // The company pair wins when both of its parts are non-empty. For example, country
            // "DE" with number "123456789" gives "DE123456789", with no separator.
            if (!string.IsNullOrEmpty(uStEgLand) && !string.IsNullOrEmpty(uStId))
            {
                sTempUstId = uStEgLand + uStId;
                client.UstId = sTempUstId;
            }
            else
            {
                // The person pair is used only when the company pair is incomplete. If neither
                // pair is complete, UstId is not assigned at all and keeps whatever value the
                // object had.
                if (!string.IsNullOrEmpty(uStEgLandPerson) && !string.IsNullOrEmpty(uStIdPerson))
                {
                    sTempUstId = uStEgLandPerson + uStIdPerson;
                    client.UstId = sTempUstId;
                }
            }
        }

        /// <summary>
        /// Handels all cases of client guid filter until now.
        /// </summary>
        /// <param name="clientGuid">
        /// The clientGuid given.
        /// </param>
        /// <param name="clientGuidFilterList">
        /// The client guid filter list.
        /// </param>
        /// <returns>
        /// Returns true if clientGuid is within Filterlist.
        /// </returns>
        private static bool CheckGuidNotFilteredOut(Guid clientGuid, IEnumerable<Guid> clientGuidFilterList)
        {
            // In ReadClients an empty value marks a missing or unparsable ID, so such elements are
            // never returned, whatever the list holds.
            if (clientGuid == Guid.Empty)
            {
                return false;
            }

            // A null list means no restriction, so every non-empty Guid passes. ReadClients
            // receives null from every caller in this class.
            if (clientGuidFilterList == null)
            {
                return true;
            }

            // The list is materialised once, so Any and Contains below do not enumerate a lazy
            // source twice.
            IEnumerable<Guid> filterlist = clientGuidFilterList as Guid[] ?? clientGuidFilterList.ToArray();
            // An empty list counts as no restriction, the same as null, and does not mean that
            // nothing matches.
            if (!filterlist.Any())
            {
                return true;
            }

            // A linear search over the list, repeated for every client element, so the cost grows
            // with list length times response size.
            return filterlist.Contains(clientGuid);
        }

        #endregion

        #region ClientGroup

        /// <summary>
        /// Gets all <see cref="IClientGroupForClient"/> from database having a <see cref="IClient"/> guid in it.
        /// </summary>
        /// <param name="cancellationToken">
        /// The request cancellationToken used during reading Clients.
        /// </param>
        /// <returns>
        /// All IClientGroupForClient as an IEnumerable of <see cref="IClientGroupForClient"/>.
        /// </returns>
        public IEnumerable<IClientGroupForClient> GetAllClientGroups(CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetAllClientGroupes, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The filter returns only elements whose group name is not null, so clients
                    // without a group do not appear in the result.
                    return this.ReadClientGroups(FilterAllClientHavingGroup);
                }
                catch (DmsDataProviderException)
                {
                    // Provider exceptions from ReadClientGroups are passed on as they are.
                    throw;
                }
                catch (Exception ex)
                {
                    // Parse and request errors are recorded under the group operation code before
                    // they are rethrown or wrapped.
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetAllClientGroupes, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The caller gets one exception type for any non-system failure of the group
                    // read.
                    throw new DmsDataProviderException("Error while getting all clientgroupes for clients having a group: ", ex);
                }
            }
        }

        /// <summary>
        /// Gets all <see cref="IClientGroupForClient"/> from database having a <see cref="IClient"/> guid within the given guids at <paramref name="clientGuidList"/>.
        /// </summary>
        /// <param name="clientGuidList">
        /// The <see cref="IEnumerable{T}"/> of clientGuids used for generate the <see cref="Request"/> filter xml string
        /// with a limit of 2000 guids.
        /// Note: the method uses 2000 grouping to split the request call in to packages of maximal size 2000 guids per request.
        /// </param>
        /// <param name="cancellationToken">
        /// The request cancellationToken used during reading Clients.
        /// </param>
        /// <returns>
        /// All <see cref="IClientGroupForClient"/> as an IEnumerable of <see cref="IClientGroupForClient"/>.
        /// </returns>
        public IEnumerable<IClientGroupForClient> GetClientGroupsHavingGuids(IEnumerable<Guid> clientGuidList, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetClientGroupsHavingGuids, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // As with clients, a null or empty list gives an empty result without any
                    // request.
                    if (clientGuidList == null)
                    {
                        return new List<IClientGroupForClient>(0);
                    }

                    // The list is materialised once, so the batching below can address entries by
                    // position and does not enumerate a lazy source again.
                    IList<Guid> clientGuidsToSearch = clientGuidList as Guid[] ?? clientGuidList.ToArray();

                    if (clientGuidsToSearch.Count == 0)
                    {
                        return new List<IClientGroupForClient>(0);
                    }

                    IList<IClientGroupForClient> result = new List<IClientGroupForClient>();
                    // Position of the next identifier still to be batched. It is advanced by
                    // reference in GetInClientGroupGuidPackageFilter.
                    int iterator = 0;

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.GetClientGroupsHavingGuids, Namespace.TraceCategory, "Tototal guids to filter: {0}", clientGuidsToSearch.Count);
                    // The loop ends when every position has been consumed. Each pass sends at most
                    // one request, and it sends none when a batch held only Guid.Empty entries.
                    while (iterator < clientGuidsToSearch.Count)
                    {
                        StringBuilder filterInGuids;
                        this.GetInClientGroupGuidPackageFilter(clientGuidsToSearch, ref iterator, out filterInGuids);
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.GetClientGroupsHavingGuids, Namespace.TraceCategory, "GuidFilter generated till {0}. guid.", iterator);
                        if (filterInGuids.Length != 0)
                        {
                            // The In-list is combined by AND with the test that the group name is
                            // not null. Identifiers without a group simply drop out instead of
                            // producing an entry without a name.
                            string filter = string.Format(FilterInClientGroupDms, filterInGuids);

                            // ReadClientGroups does not remove duplicates, so every element of
                            // every batch is added exactly as returned.
                            foreach (IClientGroupForClient client in this.ReadClientGroups(filter))
                            {
                                result.Add(client);
                            }
                        }
                    }

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.GetClientGroupsHavingGuids, Namespace.TraceCategory, "Total clientGroups Count: {0}", result.Count);
                    // The list is complete when it is returned, so all batch requests have
                    // finished.
                    return result;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetClientGroupsHavingGuids, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while reading clientgroups having guids.", ex);
                }
            }
        }

        /// <summary>
        /// Generate a small package filter xml snippet which shall 
        /// be applied to the <see cref="Request"/> filter string.
        /// </summary>
        /// <param name="guidList">
        /// The <see cref="IList{T}"/> of <see cref="Guid"/>
        /// </param>
        /// <param name="i">
        /// The guidList i-counter used for iterate through in pachages of <see cref="MaxClientGroupGuidCount"/>
        /// </param>
        /// <param name="filterInGuids">
        /// The <see cref="StringBuilder"/> containing the package filter as xml snippet.
        /// </param>
        private void GetInClientGroupGuidPackageFilter(IList<Guid> guidList, ref int i, out StringBuilder filterInGuids)
        {
            // Follows the same batching rule as GetInGuidPackageFilter, but uses the group limit
            // and the group literal format.
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetInClientGroupGuidPackageFilter, null, Namespace.TraceCategory, this))
            {
                // A new builder is created on each call, so no literals from the previous batch
                // carry over.
                filterInGuids = new StringBuilder();
                // Only appended identifiers count towards MaxClientGroupGuidCount; skipped empty
                // Guids do not.
                int additionalGuidsCount = 0;
                while (i < guidList.Count)
                {
                    Guid filterGuid = guidList.ElementAt(i);
                    // Guid.Empty entries are left out of the group filter.
                    if (filterGuid != Guid.Empty)
                    {
                        string filterInGuid = string.Format(FilterInGuidInGroup, filterGuid);
                        filterInGuids.Append(filterInGuid);
                        additionalGuidsCount++;
                    }

                    // check here to add as much guids as wanted by MaxClientGroupGuidCount
                    if (additionalGuidsCount == MaxClientGroupGuidCount)
                    {
                        // The consumed position is counted before returning, so the next batch
                        // begins at the next unread identifier.
                        i++;
                        return;
                    }

                    // The position also advances for skipped entries, so the caller's loop always
                    // moves forward.
                    i++;
                }
            }
        }

        /// <summary>
        ///Gets the <see cref="IClientGroupForClient"/> from database by client guid,
        ///Client.
        /// </summary>
        /// <param name="guid">
        /// The guid of the <see cref="IClient"/>
        /// </param>
        /// <returns>
        /// IClientGroup used by <see cref="IClientGroupForClient"/>
        /// </returns>
        public IClientGroupForClient GetClientGroup(Guid guid)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.GetClientGroup, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // This filter tests only the ID and, unlike the list filters, has no
                    // group-name test. It can therefore return an element for a client without a
                    // group.
                    string filter = string.Format(FilterClientGroupByClientGuid, guid);
                    // FirstOrDefault gives null only when no element comes back. An element
                    // without a name element gives a group object whose Name was never assigned.
                    return this.ReadClientGroups(filter).FirstOrDefault();
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.ClientDataProviderModule.GetClientGroup, Namespace.TraceCategory, ex);

                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The client's Guid is added to the message to identify the failed lookup.
                    throw new DmsDataProviderException("Error while getting a clientgroup for clientGuid: " + guid, ex);
                }
            }
        }

        /// <summary>
        /// Reads all clientGroups for a given <see cref="Request"/> filter.
        /// </summary>
        /// <param name="filter">
        /// The <see cref="Request"/> xml fitler e.g GetAll, filterByGuid,filterbyClientGuid...
        /// </param>
        /// <returns>
        /// <see cref="IEnumerable{T}"/> of <see cref="IClientGroupForClient"/>.
        /// </returns>
        private IEnumerable<IClientGroupForClient> ReadClientGroups(string filter)
        {
            // Sends one read request for the client-to-group element and maps each returned
            // element to a group object. Unlike ReadClients it has no cancellation token and no ID
            // validation.
            using (DmsRecorder.RecordScope(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClientGroupes, null, Namespace.TraceCategory, this))
            {
                // A list is used instead of a dictionary, so the response order is kept and
                // duplicates are not removed.
                IList<IClientGroupForClient> clientGroups = new List<IClientGroupForClient>();

                // The request uses the same contract and data environment as the client reads; the
                // group element name selects the assignment rows.
                Request request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementNameClientToGroup, this.ContractIdentifier, this.DataEnvironmentIdentifier, filter);

                using (Response response = RequestHandler.Execute(request, true))
                {
                    if (response.HasData)
                    {
                        using (XmlReader xmlReader = response.CreateReader())
                        {
                            // deserialize client group XML as Attribute and Content from child element
                            if (xmlReader.ReadToFollowing(ElementNameClientToGroup))
                            {
                                // There is no cancellation check, so every group element of the
                                // response is read.
                                do
                                {                                  
                                    // The group object is created directly instead of through the
                                    // service provider.
                                    IClientGroupForClient clientGroup = new ClientGroupForClient();
                                    // The ID is stored as raw text without parsing. A missing or
                                    // malformed ID still produces an entry, with Guid left
                                    // unassigned.
                                    if (xmlReader.MoveToAttribute("ID"))
                                    {
                                        clientGroup.Guid = xmlReader.ReadContentAsString();
                                    }
                                    // get all childs within the client group Node
                                    xmlReader.ReadStartElement();
                                    // ReadStartElement has moved back from the attribute and
                                    // consumed the start tag. MoveToContent now positions the
                                    // reader on the first child or on the end tag.
                                    xmlReader.MoveToContent();
                                    while (xmlReader.NodeType != XmlNodeType.EndElement && xmlReader.NodeType != XmlNodeType.None)
                                    {
                                        if (xmlReader.NodeType == XmlNodeType.Element)
                                        {
                                            // The group name is the only child element the filters
                                            // request besides the ID attribute, so it is the only
                                            // one mapped.
                                            if (xmlReader.LocalName == "GruppenBezeichnung")
                                            {
                                                clientGroup.Name = xmlReader.ReadElementContentAsString();
                                            }
                                            else
                                            {
                                                DmsRecorder.RecordWarning(Reasons.Trace, OpCodes.ClientDataProviderModule.ReadClientGroupes, Namespace.TraceCategory, "ElementName not read: {0}", xmlReader.LocalName);
                                                // Any other element is logged and skipped with its
                                                // subtree, so the read continues.
                                                xmlReader.Skip();
                                            }
                                        }

                                        // Moves to the next child element or to the closing tag of
                                        // this group element.
                                        xmlReader.MoveToContent();
                                    }
                                    // The entry is added even when no name element was present, so
                                    // entries without a name can occur.
                                    clientGroups.Add(clientGroup);
                                }
                                while (xmlReader.ReadToNextSibling(ElementNameClientToGroup));
                            }
                        }
                    }
                }

                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.ClientDataProviderModule.ReadClientGroupes, Namespace.TraceCategory, "ClientGroupes Count: {0}", clientGroups.Count);
                // Returns an empty list when the response had no data or contained no group
                // element.
                return clientGroups;
            }
        }
        #endregion
    }
}
