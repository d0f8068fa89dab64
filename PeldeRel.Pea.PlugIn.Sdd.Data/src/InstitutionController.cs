/*
 * Loads institution lists and single recipients from the sdd server. FillSddObject builds a filter
 * from nation, id and last synchronisation time, sends a collection read request for the domain's
 * element, and turns each returned INST into an ISddObject. FillRecipientsByGuid sends a
 * single-object read request with an id filter. It then dispatches on the domain to a method that
 * copies the matching institution's addresses and communication entries into an IRecipient. Both
 * paths share a request handler and a request helper, which are fetched from the work item's
 * services on first use and then cached. Domain ids map to three-letter element names, and a
 * domain without a mapping or dispatch case yields no data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using PeldeRel.Pea.PlugIn.Sdd.Business;
using PeldeRel.Pea.PlugIn.Sdd.Data.Inst;
using PeldeRel.Pea.PlugIn.Sdd.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Settings;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.BCI.EnumerationsData;
using Torderel.Sdd.Data.ClientInterfaces;

namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
	/// <summary>
	/// Reads institutions and their recipients from the sdd server.
	/// </summary>
	public class InstitutionController
	{
		/// <summary>
		/// Work item whose service collection supplies both the request handler and the request
		/// helper. The constructor sets it, so it is available before either lazy property is first
		/// read.
		/// </summary>
		private WorkItem workItem;
		/// <summary>
		/// Cached request handler, null until RequestHandler is first read. Every Execute call in
		/// this class goes through this one instance.
		/// </summary>
		private IRequestHandler requestHandler;
		/// <summary>
		/// Cached request helper, null until RequestHelper is first read. It only builds read
		/// requests; sending them is left to the request handler.
		/// </summary>
		private IRequestHelper requestHelper;

		public bool RunGuidUpdate
        {
			get; set;
        }
		private bool RunAsynch
		{
			get; set;
		}

		/// <summary>
		/// Resolves the handler from the work item's services on first access and keeps it, so
		/// later calls reuse the same instance. If the lookup yields null, the field stays null and
		/// the lookup is repeated on the next access.
		/// </summary>
		private IRequestHandler RequestHandler
		{
			get
			{
				if (requestHandler == null)
				{
					requestHandler = workItem.Services.Get<IRequestHandler>();
				}

				return requestHandler;
			}
		}

		/// <summary>
		/// the requesthelper object contains the functionality to build requests to
		/// the sdd server, via the request handler service
		/// </summary>
		private IRequestHelper RequestHelper
		{
			// Same lazy pattern as RequestHandler: the helper is looked up once in the work item's
			// services and then served from the requestHelper field.
			get
			{
				if (requestHelper == null)
				{
					requestHelper = workItem.Services.Get<IRequestHelper>();
				}

				return requestHelper;
			}
		}

		/// <summary>
		/// Stores the work item only. No service is resolved here, so creating a controller
		/// triggers no lookups until the first request is built or executed.
		/// </summary>
		public InstitutionController(WorkItem workItem, bool asynch)
		{
			this.RunAsynch = asynch;
			this.workItem = workItem;
		}
		/// <summary>
		/// Creates the recipients whose id matches the given guid.
		/// </summary>
		/// <param name="recipients">Destination collection for newly created recipients.</param>
		/// <param name="guid">String guid to search.</param>
		/// <param name="domainId">The domain ID.</param>
		public void FillRecipientsByGuid(IRecipientCollection recipients, String guid, int domainId)
		{
			// Maps the domain id to the element name the request is addressed to. A domain without
			// a mapping leaves the element name unset.
			ContractData contractData = GetContractDataRecipient(domainId);

			// A null or empty id returns at once, so no request is sent and the recipients
			// collection is left exactly as the caller passed it.
			if (String.IsNullOrEmpty(guid))
			{
				return;
			}

			// The filter is the bare id wrapped in a filter element, without the nation or
			// change-date terms that GetFilter adds. The id must be in the 'Nummer,Land' form the
			// per-domain methods rebuild, for example '123,DE'; otherwise no returned institution
			// matches and nothing is added.
			String filter = "<filter>" + guid + "</filter>";

			// Builds a single-object read request. If building fails, the error is traced and null
			// comes back, and that value is still passed on below.
			Request dataHandlerRequest = ReadDataObject(filter, contractData);
			// Executes the request and adds one recipient per returned institution whose rebuilt
			// id equals the given id. Execution errors are traced and swallowed inside the domain
			// method, so no exception reaches the caller from here.
			DeserializeRecipient(dataHandlerRequest, domainId, recipients, guid);
		}

		/// <summary>
		/// Fills an instance of SddObject collection but only when the searched data's value is different from the last value.
		/// </summary>
		/// <remarks>
		/// Using 01-01-1800 as fake last synchronization time means the data is being synchronized for the first time.
		/// </remarks>
		/// <param name="domainId">Domain ID.</param>
		/// <param name="guid">Guid to search for.</param>
		/// <param name="nation">Nation of the guid.</param>
		/// <param name="lastSynchTime">Last time synchronization was done.</param>
		/// <param name="sddObjectCollection">SddObject collection to be filled.</param>
		/// <returns>True if the desired SDD data is accessible.</returns>
		public bool FillSddObject(int domainId, String guid, String nation, DateTime lastSynchTime,
			ISddObjectCollection sddObjectCollection)
		{
			// Trace scope for the whole method, spanning both the normal returns and the rethrow
			// from the catch below.
			using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this,
				domainId, guid, nation, lastSynchTime, sddObjectCollection))
			{
				try
				{
					// Without a nation the country code 'DE' is used, because GetFilterExpressions
					// always adds a nation term and would otherwise format an empty one.
					if (String.IsNullOrEmpty(nation))
					{
						nation = "DE";
					}

					// Passing null as the id collection selects GetFilter's single-record path.
					// There, nation, optional id and optional change-date terms are combined with
					// AND.
					StringBuilder filter = new StringBuilder(GetFilter(domainId, guid, nation, lastSynchTime, null));
					// An unmapped domain leaves ElementName empty. That skips the request entirely
					// and falls through to the false return after the try block.
					ContractData contractData = GetContractData(domainId);

					if (!String.IsNullOrEmpty(contractData.ElementName))
					{
						// The stopwatch spans only ReadDataObjectCollection, which builds the
						// request. Execution happens later inside DeserializeInstitution, so the
						// traced milliseconds do not include the server round trip.
						DateTime start = DateTime.Now;
						Request dataHandlerRequest =
							ReadDataObjectCollection(filter.ToString(), contractData);
						Tracer.Information("PeldeRel.Performance",
							String.Format(CultureInfo.InvariantCulture, "InstitutionController.FillSddObject: {0} ms",
							(DateTime.Now - start).TotalMilliseconds.ToString(CultureInfo.InvariantCulture)));
						// Executes the request and appends one entry per returned institution.
						// Entries the caller already put in the collection are kept, so the count
						// checked next includes them.
						DeserializeInstitution(dataHandlerRequest, domainId, sddObjectCollection);

						bool hasData;

						// The result is true whenever the collection ends up non-empty. A
						// collection that already held entries therefore reports true even if the
						// server returned nothing new.
						if ((sddObjectCollection != null) && (sddObjectCollection.Count > 0))
						{
							Tracer.Information(Namespace.TraceCategory,
								"FillSddObject with SDD, SddObjectCollection Count: {0}", sddObjectCollection.Count);
							hasData = true;
						}
						else
						{
							Tracer.Information(Namespace.TraceCategory, "FillSddObject with SDD, SddObjectCollection Count is 0");
							hasData = false;
						}

						return hasData;
					}
				}
				catch (Exception ex)
				{
					// Only exceptions raised by this method's own steps land here; they are traced
					// and rethrown unchanged. Request building and deserialising catch and trace
					// their own errors and never pass them up.
					Tracer.Error(Namespace.TraceCategory, ex);
					throw;
				}

				// Reached only when the domain has no element name. In that case no request was
				// built or sent.
				Tracer.Information(Namespace.TraceCategory,
					"FillSddObject with SDD, Domain can not read!");
				return false;
			}
		}

		/// <summary>
		/// This method creates a request
		/// </summary>
		/// <param name="filter">the applicable filter</param>
		/// <param name="contractData">the applicabel context</param>
		/// <returns>a request to request the data</returns>
		private Request ReadDataObjectCollection(String filter, ContractData contractData)
		{
			// Asks the helper for a collection read request addressed to the domain's element and
			// contract in the default data environment, carrying the filter text unchanged. Any
			// exception while building is traced and turned into a null return instead of
			// propagating.
			using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
			{
				Request dataHandlerRequest;
				try
				{
					dataHandlerRequest = RequestHelper.CreateDataObjectCollectionAccessReadRequest(
						contractData.ElementName, contractData.ContractIdentifier,
						"Torderel.DataEnvironment.Default", filter);
				}
				catch (Exception ex)
				{
					Tracer.Error(Namespace.TraceCategory, ex);
					return null;
				}

				return dataHandlerRequest;
			}
		}

		/// <summary>
		/// This method creates a request
		/// </summary>
		/// <param name="filter">the applicable filter</param>
		/// <param name="contractData">the applicabel context</param>
		/// <returns>a request to request the data</returns>
		private Request ReadDataObject(String filter, ContractData contractData)
		{
			// Counterpart of ReadDataObjectCollection that builds a single-object read request.
			// FillRecipientsByGuid uses it with its plain id filter; a build failure is likewise
			// traced and turned into a null return.
			using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
			{
				Request dataHandlerRequest;
				try
				{
					dataHandlerRequest = RequestHelper.CreateDataObjectAccessReadRequest(
						contractData.ElementName, contractData.ContractIdentifier,
						"Torderel.DataEnvironment.Default", filter);
				}
				catch (Exception ex)
				{
					Tracer.Error(Namespace.TraceCategory, ex);
					return null;
				}

				return dataHandlerRequest;
			}
		}

		/// <summary>
		/// Gets the ContractData for a domain id
		/// </summary>
		/// <param name="domainId">the domain Id</param>
		/// <returns>The ContractData</returns>
		private ContractData GetContractData(int domainId)
		{
			// All domains share one contract identifier; only the element name differs. A
			// Finanzamt domain id, for example, yields element 'FIN'. Ids not listed, including
			// Undefined, leave ElementName unset, which FillSddObject reports as a domain that
			// cannot be read.
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, domainId))
			{
				ContractData contractData = new ContractData();
				contractData.ContractIdentifier = "Torderel.Inst.Contract.1.0";

				// Each case sets exactly one element name. The switch has no default branch, so an
				// unknown id returns a ContractData carrying only the contract identifier.
				switch (domainId)
				{
					case (int)EnumDomains.Gemeinden:
						contractData.ElementName = "GEM";
						break;
					case (int)EnumDomains.Finanzamt:
						contractData.ElementName = "FIN";
						break;
					case (int)EnumDomains.FachgerichtSterbetafeln:
						contractData.ElementName = "FAG";
						break;
					case (int)EnumDomains.Kreditinstitute:
						contractData.ElementName = "BAN";
						break;
					case (int)EnumDomains.Berufsgenossenschaften:
						contractData.ElementName = "BGS";
						break;
					case (int)EnumDomains.Krankenkassen:
						contractData.ElementName = "KRK";
						break;
					case (int)EnumDomains.Krankengeldkassen:
						contractData.ElementName = "KRG";
						break;
					case (int)EnumDomains.Landesverband:
						contractData.ElementName = "LVB";
						break;
					case (int)EnumDomains.Oberfinanzdirektion:
						contractData.ElementName = "OFD";
						break;
					case (int)EnumDomains.Versorgungswerk:
						contractData.ElementName = "VSW";
						break;
					case (int)EnumDomains.Arbeitsagenturen:
						contractData.ElementName = "ARB";
						break;
					case (int)EnumDomains.IHKs:
						contractData.ElementName = "IHK";
						break;
					case (int)EnumDomains.BerufsstaendischeOrganisationen:
						contractData.ElementName = "BST";
						break;
					case (int)EnumDomains.OrdentlicheGerichte:
						contractData.ElementName = "GER";
						break;
					case (int)EnumDomains.Staatsanwaltschaften:
						contractData.ElementName = "STA";
						break;
					case (int)EnumDomains.IndividuelleAnschriften:
						contractData.ElementName = "INA";
						break;
					case (int)EnumDomains.Schadensversicherungen:
						contractData.ElementName = "SVE";
						break;
					case (int)EnumDomains.SchadensversicherungenNeu:
						contractData.ElementName = "SVN";
						break;
					case (int)EnumDomains.Zusatzversorgungskassen:
						contractData.ElementName = "ZVK";
						break;
				}


				return contractData;
			}
		}
		/// <summary>
		/// Gets the ContractData for a domain id
		/// </summary>
		/// <param name="domainId">the domain Id</param>
		/// <returns>The ContractData</returns>
		private ContractData GetContractDataRecipient(int domainId)
		{
			// Holds the same id-to-element mapping as GetContractData, listed in a different
			// order. Institution lists are requested through one and recipients through the other.
			// A domain added to only one switch can be listed but not read as a recipient, or the
			// reverse.
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, domainId))
			{
				ContractData contractData = new ContractData();
				contractData.ContractIdentifier = "Torderel.Inst.Contract.1.0";

				// The mapping only names the element. Whether a recipient is actually produced
				// depends on DeserializeRecipient having a case for the same domain.
				switch (domainId)
				{
					case (int)EnumDomains.Arbeitsagenturen:
						contractData.ElementName = "ARB";
						break;
					case (int)EnumDomains.Gemeinden:
						contractData.ElementName = "GEM";
						break;
					case (int)EnumDomains.Finanzamt:
						contractData.ElementName = "FIN";
						break;
					case (int)EnumDomains.FachgerichtSterbetafeln:
						contractData.ElementName = "FAG";
						break;
					case (int)EnumDomains.Kreditinstitute:
						contractData.ElementName = "BAN";
						break;
					case (int)EnumDomains.Berufsgenossenschaften:
						contractData.ElementName = "BGS";
						break;
					case (int)EnumDomains.Krankenkassen:
						contractData.ElementName = "KRK";
						break;
					case (int)EnumDomains.Krankengeldkassen:
						contractData.ElementName = "KRG";
						break;
					case (int)EnumDomains.Landesverband:
						contractData.ElementName = "LVB";
						break;
					case (int)EnumDomains.Oberfinanzdirektion:
						contractData.ElementName = "OFD";
						break;
					case (int)EnumDomains.Versorgungswerk:
						contractData.ElementName = "VSW";
						break;
					case (int)EnumDomains.IHKs:
						contractData.ElementName = "IHK";
						break;
					case (int)EnumDomains.BerufsstaendischeOrganisationen:
						contractData.ElementName = "BST";
						break;
					case (int)EnumDomains.OrdentlicheGerichte:
						contractData.ElementName = "GER";
						break;
					case (int)EnumDomains.Staatsanwaltschaften:
						contractData.ElementName = "STA";
						break;
					case (int)EnumDomains.IndividuelleAnschriften:
						contractData.ElementName = "INA";
						break;
					case (int)EnumDomains.Schadensversicherungen:
						contractData.ElementName = "SVE";
						break;
					case (int)EnumDomains.SchadensversicherungenNeu:
						contractData.ElementName = "SVN";
						break;
					case (int)EnumDomains.Zusatzversorgungskassen:
						contractData.ElementName = "ZVK";
						break;
				}


				return contractData;
			}
		}

		/// <summary>
		/// Build a filter to query the object.
		/// <param name="domainId">The ID of the requested domain.</param>
		/// <param name="guid">The GUID of the last used item.</param>
		/// <param name="nation">The Nation of the last used item.</param>
		/// <param name="lastSynchTime">The last synchronisation time.</param>
		/// <param name="idCollection">The ID of the collection.</param>
		/// <returns>A string with the filter.</returns>
		/// </summary>
		private string GetFilter(int domainId, String guid, String nation, DateTime lastSynchTime,
			ISddObjectCollection idCollection)
		{
			using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this,
				domainId, guid, nation, lastSynchTime, idCollection))
			{
				// Starts empty. If no term is produced, which only happens with an empty id
				// collection, an empty string is returned and the request carries no filter text.
				StringBuilder filter = new StringBuilder(String.Empty);
				bool isCollection = false;
				List<String> filterList = new List<String>();

				// Collection path: each item adds a nation term and, when its Id is non-empty, an
				// id term. The time passed is default(DateTime) in year 1, so this path never adds
				// a change-date term.
				if (idCollection != null)
				{
					foreach (ISddObject item in idCollection)
					{
						GetFilterExpressions(item.Id, nation, new DateTime(), filterList);
					}

					// Marks that the terms came from several items, so they are combined with OR
					// below instead of AND.
					isCollection = true;
				}
				else
				{
					// Single-record path: nation, optional id and optional change-date terms that
					// together narrow one query.
					GetFilterExpressions(guid, nation, lastSynchTime, filterList);
				}

				// Terms are concatenated in the order they were added, with no separator, and then
				// wrapped by the format strings from FilterSdd.
				if (filterList.Count > 0)
				{
					foreach (String list in filterList)
					{
						filter.Append(list);
					}

					// Only two or more terms need a boolean wrapper. Single path with id '123,DE',
					// nation 'DE' and a time after 1999 gives three terms joined under
					// BooleanExpressionAnd. Collection path with two items gives four terms
					// (nation and id per item) under BooleanExpressionOr.
					if (filterList.Count > 1)
					{
						if (isCollection)
						{
							filter = new StringBuilder(String.Format(CultureInfo.InvariantCulture,
								FilterSdd.BooleanExpressionOr, filter));
						}
						else
						{
							filter = new StringBuilder(String.Format(CultureInfo.InvariantCulture,
								FilterSdd.BooleanExpressionAnd, filter));
						}
					}

					// The outer filter expression is always applied once at least one term exists.
					// A lone nation term is therefore wrapped only by FilterExpression.
					filter = new StringBuilder(String.Format(CultureInfo.InvariantCulture,
						FilterSdd.FilterExpression, filter));
				}

				return filter.ToString();
			}
		}

		/// <summary>
		/// Get the filter expressions.
		/// </summary>
		/// <param name="guid">The GUID of the last operated item.</param>
		/// <param name="nation">The Nation of the last operated item.</param>
		/// <param name="lastSynchTime">The last synchronisation time.</param>
		/// <param name="filterList">The list of filters.</param>
		private static void GetFilterExpressions(String guid, String nation, DateTime lastSynchTime,
			List<String> filterList)
		{
			// The nation term is added unconditionally, so every call contributes at least one
			// term even when the id is empty and the time is old.
			filterList.Add(String.Format(CultureInfo.InvariantCulture, FilterInst.FormatFilterInstNation, nation));

			// A null or empty id adds no id term, which widens the query to every record of that
			// nation.
			if (!String.IsNullOrEmpty(guid))
			{
				filterList.Add(String.Format(CultureInfo.InvariantCulture, FilterInst.FormatFilterInstId, guid));
			}

			// Times in year 1999 or earlier, such as default(DateTime) or the
			// first-synchronisation placeholder, add no change-date term, so the full set is
			// requested. Later times restrict the query to records changed since then.
			if (lastSynchTime.Year > 1999)
			{
				// Formatted with the invariant culture in a fixed year-month-day pattern with a
				// literal T. The server sees the same text whatever the local culture is, and the
				// DateTime's kind is neither converted nor written out.
				String lastSync = lastSynchTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
				filterList.Add(String.Format(CultureInfo.InvariantCulture,
					FilterInst.FormatFilterInstAenderungsdatum, lastSync));
			}
		}

		/// <summary>
		/// Get the value of the EnumDomains.
		/// </summary>
		/// <param name="domainId">The domain ID.</param>
		/// <returns>The value of EnumDomains.</returns>
		private EnumDomains GetEnumDomains(int domainId)
		{
			// Any id outside the listed domains stays Undefined. DeserializeRecipient has no case
			// for Undefined, so such an id produces no recipients.
			EnumDomains val = EnumDomains.Undefined;

			switch (domainId)
			{
				case (int)EnumDomains.Gemeinden:
					val = EnumDomains.Gemeinden;
					break;
				case (int)EnumDomains.Finanzamt:
					val = EnumDomains.Finanzamt;
					break;
				case (int)EnumDomains.FachgerichtSterbetafeln:
					val = EnumDomains.FachgerichtSterbetafeln;
					break;
				case (int)EnumDomains.Kreditinstitute:
					val = EnumDomains.Kreditinstitute;
					break;
				case (int)EnumDomains.Berufsgenossenschaften:
					val = EnumDomains.Berufsgenossenschaften;
					break;
				case (int)EnumDomains.Krankenkassen:
					val = EnumDomains.Krankenkassen;
					break;
				case (int)EnumDomains.Krankengeldkassen:
					val = EnumDomains.Krankengeldkassen;
					break;
				case (int)EnumDomains.Landesverband:
					val = EnumDomains.Landesverband;
					break;
				case (int)EnumDomains.Oberfinanzdirektion:
					val = EnumDomains.Oberfinanzdirektion;
					break;
				case (int)EnumDomains.Versorgungswerk:
					val = EnumDomains.Versorgungswerk;
					break;
				case (int)EnumDomains.Arbeitsagenturen:
					val = EnumDomains.Arbeitsagenturen;
					break;
				case (int)EnumDomains.IHKs:
					val = EnumDomains.IHKs;
					break;
				case (int)EnumDomains.BerufsstaendischeOrganisationen:
					val = EnumDomains.BerufsstaendischeOrganisationen;
					break;
				case (int)EnumDomains.OrdentlicheGerichte:
					val = EnumDomains.OrdentlicheGerichte;
					break;
				case (int)EnumDomains.Staatsanwaltschaften:
					val = EnumDomains.Staatsanwaltschaften;
					break;
				case (int)EnumDomains.IndividuelleAnschriften:
					val = EnumDomains.IndividuelleAnschriften;
					break;
				case (int)EnumDomains.Schadensversicherungen:
					val = EnumDomains.Schadensversicherungen;
					break;
				case (int)EnumDomains.SchadensversicherungenNeu:
					val = EnumDomains.SchadensversicherungenNeu;
					break;
				case (int)EnumDomains.Zusatzversorgungskassen:
					val = EnumDomains.Zusatzversorgungskassen;
					break;
			}

			return val;
		}

		/// <summary>
		/// Deserialize the received data into the business objects.
		/// </summary>
		/// <param name="data">The encapsulated data.</param>
		/// <param name="domainId">The domain id.</param>
		/// <param name="sddObjectCollection">The business object in which to deserialize.</param>
		private void DeserializeInstitution(Request data, int domainId, ISddObjectCollection sddObjectCollection)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, null, domainId))
			{
				try
				{
					// Executes the request and disposes the response when the block is left. Any
					// exception from executing, reading or filling ends in the catch below, which
					// traces it and returns normally, keeping whatever was already added.
					using (Response response = RequestHandler.Execute(data))
					{
						InstitutionenBrowseData browseData = null;

						// Without data browseData stays null. The null check below then skips the
						// loop, and the collection is left unchanged.
						if (response.HasData)
						{
							browseData = response.Get<InstitutionenBrowseData>();
						}

						if ((browseData != null) && (browseData.InstListe != null))
						{
							Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution, Institution Count: {0}", browseData.InstListe.Count);

							foreach (INST inst in browseData.InstListe)
							{
								// Entries are appended. Nothing already in the collection is
								// replaced, and duplicates are not checked for.
								ISddObject item = sddObjectCollection.AddNew();
								item.DomainId = GetEnumDomains(domainId);
								// The id joins number and nation with a comma, so number 123 with
								// nation 'DE' gives '123,DE'. This is the form
								// FillRecipientsByGuid and the per-domain methods compare against.
								item.Id = String.Format("{0},{1}", inst.Nr, inst.Nation);

								// A null, empty or '0' deletion mark means active. Any other
								// value, such as '1', marks the entry deleted and inactive; the
								// two flags are always set as opposite values.
								if (String.IsNullOrEmpty(inst.Loeschkennzeichen) || inst.Loeschkennzeichen.Equals("0"))
								{
									item.IsActive = true;
									item.IsDeleted = false;
								}
								else
								{
									item.IsActive = false;
									item.IsDeleted = true;
								}

								// The change date is taken as delivered by the server and is not
								// compared with the last synchronisation time here.
								item.LastChangeDate = inst.Aenderungsdatum;
								// The title and four name lines are joined with '|' in fixed
								// positions, empty ones included. An empty title with lines
								// 'Finanzamt' and 'Mitte' and two null lines gives
								// '|Finanzamt|Mitte||'.
								item.Name = String.Format("{0}|{1}|{2}|{3}|{4}", inst.Titel, inst.Bezeichnung1,
									inst.Bezeichnung2, inst.Bezeichnung3, inst.Bezeichnung4);
								item.Nation = inst.Nation;
								item.Number = inst.Nr;

								Tracer.Information(Namespace.TraceCategory,
									"--> Institution mit Guid: {0}  Nummer: {1} wurde von IV ermittelt.",
									inst.Id, inst.Nr);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Errors are traced but not rethrown. FillSddObject therefore decides its
					// result only from the collection count, not from whether deserialising
					// succeeded.
					Tracer.Error(Namespace.TraceCategory, ex);
				}
			}
		}
		/// <summary>
		/// Deserialize the received data of a recipient into the business objects.
		/// </summary>
		/// <param name="data">The encapsulated data.</param>
		/// <param name="domainId">The domain id.</param>
		/// <param name="recipients">The recipient collection in which to deserialize.</param>
		/// <param name="guid">The id of the searched recipient.</param>
		private void DeserializeRecipient(Request data, int domainId, IRecipientCollection recipients, String guid)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, null, domainId))
			{
				// Dispatches on the domain to the method that knows which list of the
				// Institutionen response to scan. Krankengeldkassen and SchadensversicherungenNeu
				// have element names but no case here, so for them, as for Undefined, the request
				// is never executed and nothing is added.
				EnumDomains domain = GetEnumDomains(domainId);
				switch (domain)
				{
					case EnumDomains.Gemeinden:
						GetGemeindeCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Finanzamt:
						GetFinanzamtCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Kreditinstitute:
						GetBankCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Berufsgenossenschaften:
						GetBerufsgenossenschaftCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Krankenkassen:
						GetKrankenkasseCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Landesverband:
						GetLandesverbandCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Oberfinanzdirektion:
						GetOberfinanzdirektionCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Versorgungswerk:
						GetVersorgungswerkCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Arbeitsagenturen:
						GetArbeitsagenturenCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.IHKs:
						GetIhkCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.BerufsstaendischeOrganisationen:
						GetBerufsstaendischeOrganisationenCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.OrdentlicheGerichte:
						GetOrdentlichesCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.FachgerichtSterbetafeln:
						GetFachgerichtCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Staatsanwaltschaften:
						GetStaatsanwaltschaftenCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.IndividuelleAnschriften:
						GetIndividuelleAnschriftenCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Schadensversicherungen:
						GetSchadensversicherungenCompleteData(data, domain, recipients, guid);
						break;
					case EnumDomains.Zusatzversorgungskassen:
						GetZusatzversorgungskasseCompleteData(data, domain, recipients, guid);
						break;
				}
			}
		}

		#region Various GetCompleteData methods
		/// <summary>
		/// Executes the request once, scans the Gemeinden list of the response and adds one
		/// recipient per entry whose 'Nummer,Land' equals the id. Only this domain's list is read;
		/// any other lists in the response are ignored.
		/// </summary>
		private void GetGemeindeCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					// Stays null when the response has no data, and then the loop is skipped and
					// no recipient is added.
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						// The list is read without a null check. If the response holds no
						// Gemeinden list, the foreach throws and the catch below traces the error.
						foreach (Gemeinde inst in institutionen.Gemeinden)
						{
							// Plain ordinal string comparison: case, spacing and the number's text
							// form must match exactly. Each matching entry adds its own recipient,
							// so duplicate entries in the response give duplicate recipients.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								// The recipient is added to the collection before its details are
								// filled. An exception part-way through leaves it there with only
								// some addresses or relations.
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								// Each address is copied field by field; only the type code is
								// translated, by GetEnumAddressType. Street and PO box are both
								// copied whatever the type, and the address nation comes from the
								// address, not the institution.
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								// Entries are processed in response order. Each may add one
								// relation, and several can end up flagged as default because no
								// uniqueness is enforced.
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.", 
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The response has already been disposed by the using block when this runs. The
				// error is traced and swallowed, so the caller sees no exception.
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow as GetGemeindeCompleteData, scanning the Finanzaemter list. The recipient id
		/// is rebuilt from the entry, so for every match it equals the id passed in.
		/// </summary>
		private void GetFinanzamtCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Finanzamt inst in institutionen.Finanzaemter)
						{
							// No match means no recipient and no error; the caller can only tell
							// by the collection count.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Kreditinstitute list of the response for the entry whose
		/// 'Nummer,Land' equals the id.
		/// </summary>
		private void GetBankCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Kreditinstitut inst in institutionen.Kreditinstitute)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										// A new address is added for every entry in the list;
										// existing addresses on the recipient are not merged or
										// deduplicated.
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Berufsgenossenschaften list. A null list makes the foreach
		/// throw, and the error is traced in the catch.
		/// </summary>
		private void GetBerufsgenossenschaftCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Berufsgenossenschaft inst in institutionen.Berufsgenossenschaften)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								// A null or empty communication list adds no relations; the
								// recipient keeps only its addresses.
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Krankenkassen list. Krankengeldkassen ids never reach this
		/// method, because DeserializeRecipient has no case for them.
		/// </summary>
		private void GetKrankenkasseCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Krankenkasse inst in institutionen.Krankenkassen)
						{
							// The comparison uses the composed text, so a number delivered with
							// leading zeros or other formatting must appear the same way in the
							// id.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Landesverbaende list of the response for entries whose
		/// 'Nummer,Land' equals the id.
		/// </summary>
		private void GetLandesverbandCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Landesverband inst in institutionen.Landesverbaende)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										// The type comes from the address's Art code; an unknown
										// or missing code gives Undefined rather than an
										// exception.
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Oberfinanzdirektionen list, with errors traced and swallowed as
		/// in the other domain methods.
		/// </summary>
		private void GetOberfinanzdirektionCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Oberfinanzdirektion inst in institutionen.Oberfinanzdirektionen)
						{
							// Matching entries add recipients in the order they appear in the
							// response.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Versorgungswerke list of the response.
		/// </summary>
		private void GetVersorgungswerkCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Versorgungswerk inst in institutionen.Versorgungswerke)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								// Relations are built from each communication entry's medium code
								// and flags; see SetICommunicationRelation for which flag marks
								// the default.
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}
								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Arbeitsagenturen list, which is first in
		/// GetContractDataRecipient's mapping but read no differently here.
		/// </summary>
		private void GetArbeitsagenturenCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Arbeitsagentur inst in institutionen.Arbeitsagenturen)
						{
							// Only entries whose rebuilt id equals the given id are used; all
							// others in the response are skipped without tracing.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the IHKs list of the response for the matching 'Nummer,Land' id.
		/// </summary>
		private void GetIhkCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Ihk inst in institutionen.IHKs)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										// Unknown medium codes are skipped silently inside
										// SetICommunicationRelation, so they leave no trace here
										// either.
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the BerufsstaendischeOrganisationen list of the response.
		/// </summary>
		private void GetBerufsstaendischeOrganisationenCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (BerufsstaendischeOrganisation inst in institutionen.BerufsstaendischeOrganisationen)
						{
							// A duplicate entry with the same number and nation adds a second
							// recipient with the same id.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Fachgerichte list. It serves the FachgerichtSterbetafeln domain,
		/// whose element name is 'FAG'.
		/// </summary>
		private void GetFachgerichtCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Fachgericht inst in institutionen.Fachgerichte)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including a null list or a failing Execute call, ends here and is
				// only traced.
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the OrdentlicheGerichte list of the response for the matching id.
		/// </summary>
		private void GetOrdentlichesCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (OrdentlichesGericht inst in institutionen.OrdentlicheGerichte)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										// Each address entry becomes its own IAddress, so an
										// institution with street and PO box entries gets two
										// addresses.
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Staatsanwaltschaften list of the response.
		/// </summary>
		private void GetStaatsanwaltschaftenCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Staatsanwaltschaft inst in institutionen.Staatsanwaltschaften)
						{
							// The recipient id is assigned from the matching entry, so it always
							// equals the id that was searched for.
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the IndividuelleAnschriften list of the response for entries whose
		/// 'Nummer,Land' equals the id.
		/// </summary>
		private void GetIndividuelleAnschriftenCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (IndividuelleAnschrift inst in institutionen.IndividuelleAnschriften)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are traced and swallowed; recipients added before the failure stay in the
				// collection.
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Schadensversicherungen list. The SchadensversicherungenNeu
		/// domain has no case in DeserializeRecipient and so never reaches this method.
		/// </summary>
		private void GetSchadensversicherungenCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						foreach (Schadensversicherung inst in institutionen.Schadensversicherungen)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}

		/// <summary>
		/// Same flow, scanning the Zusatzversorgungskassen list of the response, the last of the
		/// per-domain methods.
		/// </summary>
		private void GetZusatzversorgungskasseCompleteData(Request data, EnumDomains domain, IRecipientCollection recipients, String guid)
		{
			try
			{
				using (Response response = RequestHandler.Execute(data))
				{
					Institutionen institutionen = null;

					if (response.HasData)
					{
						institutionen = response.Get<Institutionen>();
					}
					Tracer.Information(Namespace.TraceCategory,
								"DeserializeInstitution {0}, Institution Count: {1}", domain.ToString(), 1);
					if (institutionen != null)
					{
						// As in the other domain methods, a missing list throws in the foreach and
						// is traced by the catch, adding no recipient.
						foreach (Zusatzversorgungskasse inst in institutionen.Zusatzversorgungskassen)
						{
							if (String.Format("{0},{1}", inst.Nummer, inst.Land) == guid)
							{
								IRecipient recipient = recipients.AddNew();
								recipient.Id = String.Format("{0},{1}", inst.Nummer, inst.Land);
								if (inst.Adressen != null && inst.Adressen.Count != 0)
								{
									foreach (Data.Inst.Adresse institutionenAddress in inst.Adressen)
									{
										IAddress address = recipient.Addresses.AddNew();
										address.Type = GetEnumAddressType(institutionenAddress.Art);
										address.City = institutionenAddress.Ort;
										address.Nation = institutionenAddress.Land;
										address.Postcode = institutionenAddress.PLZ;
										address.POBox = institutionenAddress.Postfach;
										address.Street = institutionenAddress.Strasse;
									}
								}
								if (inst.Kommunikationsinfos != null && inst.Kommunikationsinfos.Count != 0)
								{
									foreach (Data.Inst.Kommunikation communication in inst.Kommunikationsinfos)
									{
										SetICommunicationRelation(communication, recipient);
									}
								}

								Tracer.Information(Namespace.TraceCategory,
											"--> Institution {0} mit Id: {1}  wurde von IV ermittelt.",
											domain.ToString(), recipient.Id);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error(Namespace.TraceCategory, ex);
			}
		}
		#endregion

		/// <summary>
		/// Gets the enum value of the string address type.
		/// </summary>
		/// <param name="addressType">the address type as string</param>
		/// <returns>the enum value for the address type</returns>
		private EnumAddressType GetEnumAddressType(String addressType)
		{
			// Codes are matched case-sensitively. Anything else, including null, stays Undefined,
			// because a switch on a null string matches no case and does not throw.
			EnumAddressType address = EnumAddressType.Undefined;

			switch (addressType)
			{
				case "STR":
					address = EnumAddressType.Street;
					break;
				case "PF":
					address = EnumAddressType.POBox;
					break;
				case "GK":
					address = EnumAddressType.BigPerson;
					break;
			}

			return address;
		}

		/// <summary>
		/// Sets the communication relation.
		/// </summary>
		/// <param name="communication">the communication object</param>
		/// <param name="recipient">the recipient object.</param>
		private void SetICommunicationRelation(Data.Inst.Kommunikation communication, IRecipient recipient)
		{
			// MediumPro selects the medium: 1 phone, 2 e-mail, 3 BTX, 4 data, 5 fax, 6 NFX. Any
			// other value adds no relation at all.
			switch (communication.MediumPro)
			{
				case 1:
					// The relation variable declared in this case is in scope for the whole switch
					// block. That is why the later cases assign it without declaring it again.
					ICommunicationRelation relation = recipient.CommunicationRelations.AddNew();
					relation.Media = EnumCommunicationMedia.Telefon;
					relation.Number = communication.NummerAdresse;
					// Phone, e-mail and fax each check their own main flag to mark the default
					// relation, while BTX, data and NFX check the general standard flag. Only the
					// value 1 sets it.
					if (communication.KennzeichenHauptTelefon == 1)
					{
						relation.Usages.Add(EnumUsage.DefaultRelation);
					}
					break;
				case 2:
					relation = recipient.CommunicationRelations.AddNew();
					relation.Media = EnumCommunicationMedia.Email;
					relation.Number = communication.NummerAdresse;
					if (communication.KennzeichenHauptEMail == 1)
					{
						relation.Usages.Add(EnumUsage.DefaultRelation);
					}
					break;
				case 3:
					relation = recipient.CommunicationRelations.AddNew();
					relation.Media = EnumCommunicationMedia.BTX;
					relation.Number = communication.NummerAdresse;
					// BTX entries use the general standard flag, not a medium-specific one, to
					// decide whether they are the default.
					if (communication.KennzeichenStandard == 1)
					{
						relation.Usages.Add(EnumUsage.DefaultRelation);
					}
					break;
				case 4:
					relation = recipient.CommunicationRelations.AddNew();
					relation.Media = EnumCommunicationMedia.Data;
					relation.Number = communication.NummerAdresse;
					if (communication.KennzeichenStandard == 1)
					{
						relation.Usages.Add(EnumUsage.DefaultRelation);
					}
					break;
				case 5:
					relation = recipient.CommunicationRelations.AddNew();
					relation.Media = EnumCommunicationMedia.Fax;
					relation.Number = communication.NummerAdresse;
					// Fax entries are marked default only by their own main fax flag; the general
					// standard flag is ignored for them.
					if (communication.KennzeichenHauptFax == 1)
					{
						relation.Usages.Add(EnumUsage.DefaultRelation);
					}
					break;
				case 6:
					relation = recipient.CommunicationRelations.AddNew();
					relation.Media = EnumCommunicationMedia.NFX;
					relation.Number = communication.NummerAdresse;
					// NFX entries, like BTX and data, take their default marking from the general
					// standard flag.
					if (communication.KennzeichenStandard == 1)
					{
						relation.Usages.Add(EnumUsage.DefaultRelation);
					}
					break;
			}
		}
	}
}
