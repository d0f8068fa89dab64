/*
 * Writes objects from the central directory into the local client (MANDANT) and institution
 * (INSTITUTION) tables, and answers queries against those tables. WriteToMatchingDb sends clients
 * to HandleClients and every other domain to HandleInst. Both build one row per address of each
 * recipient in a fresh DataSetPEA, fill it through HandleAddressee, HandleCommunication and
 * HandleTaxId, and then push all rows with one adapter Update. When refill is false, each object's
 * existing rows are deleted first, so a partial update replaces rows instead of duplicating them;
 * a refill only adds rows. All adapters and ad-hoc commands share one connection, which is fetched
 * lazily from the connection controller.
 */
namespace PeldeRel.Pea.MatchingData.Data
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Globalization;
	using System.Linq;

	using Database;
	using Database.DataSetPEATableAdapters;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.ObjectBuilder;
	using Torderel.Framework.PlugInModel;
	using Torderel.Framework.ServiceModel;
	using PeldeRel.Pea.PlugIn.Sdd.Business;
	using PeldeRel.Pea.PlugIn.Sdd.Interface;

	[Service(typeof(IMatchingDbController))]
	public class MatchingDbController : IMatchingDbController
	{
		/// <summary>
		/// Set on first use and reused by this instance from then on.
		/// </summary>
		private SqlConnection connection;

		private IDbConnectionController connectionController;

		private SqlConnection Connection
		{
			get
			{
				if (this.connection == null)
				{
					this.connection = this.connectionController.GetDbConnection();
				}

				return this.connection;
			}
		}

		/// <summary>
		/// Holds the number of rows built by the last write, counted in the DataSet rather than
		/// reported by the database.
		/// </summary>
		public int InsertedRows
		{
			get;
			set;
		}

		[InjectionConstructor]
		public MatchingDbController([ServiceDependency] IDbConnectionController connectionController)
		{
			this.connectionController = connectionController;
		}

		public void WriteToMatchingDb(EnumDomains domain, ISddObjectCollection sddObjectCollection, bool refill)
		{
			Tracer.Information(Namespace.TraceCategory, "{0}: {1} objects given to database controller for refill: {2}", domain, sddObjectCollection.Count, refill);

			if (domain == EnumDomains.Client)
			{
				this.HandleClients(sddObjectCollection, refill);
			}
			else
			{
				this.HandleInst(domain, sddObjectCollection, refill);
			}
		}

		public void ResetInstitutionTable()
		{
			using (INSTITUTIONTableAdapter institutionTableAdapter = new INSTITUTIONTableAdapter())
			using (new DataSetPEA())
			{
				institutionTableAdapter.Connection = this.Connection;
				institutionTableAdapter.DeleteAll();
			}
		}

		public void ResetClientTable()
		{
			using (MANDANTTableAdapter mandantTableAdapter = new MANDANTTableAdapter())
			using (new DataSetPEA())
			{
				mandantTableAdapter.Connection = this.Connection;
				mandantTableAdapter.DeleteAll();
			}
		}

		/// <summary>
		/// Only "MANDANT" and "INSTITUTION" are recognised; any other name, or a null result from
		/// the adapter, leads to a warning and DateTime.MinValue.
		/// </summary>
		public DateTime GetLastUpdateTimeStamp(string table)
		{
			object lastEntryDate = null;

			switch (table)
			{
				case "MANDANT":
					using (MANDANTTableAdapter mandantTableAdapter = new MANDANTTableAdapter())
					{
						mandantTableAdapter.Connection = this.Connection;
						lastEntryDate = mandantTableAdapter.GetLastUpdate();
					}

					break;
				case "INSTITUTION":
					using (INSTITUTIONTableAdapter institutionTableAdapter = new INSTITUTIONTableAdapter())
					{
						institutionTableAdapter.Connection = this.Connection;
						lastEntryDate = institutionTableAdapter.GetLastUpdate();
					}

					break;
			}

			if (lastEntryDate == null)
			{
				Tracer.Warning(Namespace.TraceCategory, "No last update timestamp found for table {0}", table);
				return DateTime.MinValue;
			}

			return (DateTime)lastEntryDate;
		}

		public List<string> GetClientsOnExclusionList()
		{
			List<string> clientsOnExclusionList = new List<string>();
			using (MANDANTTableAdapter mandantTableAdapter = new MANDANTTableAdapter())
			{
				mandantTableAdapter.Connection = this.Connection;
				DataSetPEA.MANDANTDataTable dataTable = mandantTableAdapter.GetMandantIdsOfIgnoredClients();
				clientsOnExclusionList.AddRange(dataTable.Select(excludedClient => excludedClient.MANDANT_ID));
			}

			return clientsOnExclusionList;
		}

		public void SetClientsOnExclusionList(List<string> excludedClients)
		{
			// A null or empty list does nothing.
			if (excludedClients == null || !excludedClients.Any())
			{
				return;
			}

			using (MANDANTTableAdapter mandantTableAdapter = new MANDANTTableAdapter())
			{
				mandantTableAdapter.Connection = this.Connection;
				foreach (string clientId in excludedClients)
				{
					// The flag is stored as the string "True", matching the "False" that
					// HandleAddressee writes.
					mandantTableAdapter.UpdateIgnoreMandant("True", clientId);
				}
			}
		}

		/// <summary>
		/// Looks up the ids in batches of at most 2000 parameters. It maps each client found to
		/// whether its data is older than today. For example, 4500 ids are sent as three batches:
		/// 0–1999, 2000–3999 and 4000–4499.
		/// </summary>
		public Dictionary<Guid, bool> GetClientsByIds(List<string> filterIds)
		{
			Dictionary<Guid, bool> filteredClients = new Dictionary<Guid, bool>(filterIds.Count);

			Tracer.Information(Namespace.TraceCategory, $"Tototal guids to filter: {filterIds.Count}");

			int offset = 0;
			while (offset < filterIds.Count)
			{
				// GetSqlInParameter advances offset, so the start of the batch has to be kept here
				// for binding the parameters.
				int start = offset;
				string inParamenter = GetSqlInParameter(filterIds, ref offset);

				if (inParamenter.Length == 0)
				{
					continue;
				}

				// The dateadd/datediff pair cuts GETDATE() down to today's midnight. For example,
				// a LASTUPDATE of yesterday 23:00 gives 1, and one of today 08:00 gives 0.
				string sqlIds = $"SELECT MANDANT_ID, [UPDATE] = CASE WHEN LASTUPDATE < dateadd(day,datediff(day,0,GETDATE()),0) THEN 1 ELSE 0 END FROM smartfix.MANDANT where MANDANT_ID in ({inParamenter})";

				Tracer.Information(Namespace.TraceCategory, $"GuidFilter generated till {offset}. guid.");

				using (SqlCommand command = new SqlCommand(sqlIds, this.Connection))
				{
					// Parameter names restart at @id0 in every batch, so index - start maps list
					// positions 2000..3999 to @id0..@id1999, the names GetSqlInParameter produced.
					for (int index = start; index < offset; index++)
					{
						// A null id is sent as DBNull, which an IN list never matches.
						command.Parameters.AddWithValue("@id" + (index - start).ToString(CultureInfo.InvariantCulture), (object)filterIds[index] ?? DBNull.Value);
					}

					using (DataTable dataTable = this.connectionController.ExecuteDataTable(command))
					{
						foreach (DataRow row in dataTable.Rows)
						{
							string value = row[0]?.ToString();
							if (string.IsNullOrWhiteSpace(value))
							{
								continue;
							}

							Guid id = ConvertToGuid(value);

							// Text that is not a GUID is skipped. A client has one row per
							// address, so only the flag of its first returned row is kept.
							if (id == Guid.Empty || filteredClients.ContainsKey(id))
							{
								continue;
							}

							// The CASE gives 1 or 0, which becomes true or false here.
							filteredClients.Add(id, Convert.ToBoolean(row[1]));
						}
					}
				}
			}

			Tracer.Information(Namespace.TraceCategory, $"Total clients Count: {filteredClients.Count}");
			return filteredClients;
		}

		/// <summary>
		/// Removes all of the client's rows, one per address; the value returned by ExecuteQuery is
		/// not used.
		/// </summary>
		public void DeleteClientById(string id)
		{
			using (SqlCommand command = new SqlCommand("DELETE FROM smartfix.MANDANT where MANDANT_ID = @id", this.Connection))
			{
				command.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
				this.connectionController.ExecuteQuery(command);
			}
		}

		/// <summary>
		/// Any text that cannot be parsed gives Guid.Empty, which GetClientsByIds skips.
		/// </summary>
		private static Guid ConvertToGuid(string value)
		{
			try
			{
				return new Guid(value);
			}
			catch (Exception)
			{
				return Guid.Empty;
			}
		}

		private string GetSqlInParameter(List<string> ids, ref int i)
		{
			int count = ids.Count - i;
			if (count > 2000)
			{
				count = 2000;
			}

			string partialParameterList = string.Join(", ", Enumerable.Range(0, count).Select(index => "@id" + index.ToString(CultureInfo.InvariantCulture)));
			i += count;
			return partialParameterList;
		}

		private void HandleClients(ISddObjectCollection sddObjectCollection, bool refill)
		{
			using (MANDANTTableAdapter mandantTableAdapter = new MANDANTTableAdapter())
			using (DataSetPEA data = new DataSetPEA())
			{
				mandantTableAdapter.Connection = this.Connection;

				// Iterate through all objects
				foreach (ISddObject mandant in sddObjectCollection)
				{
					// Ignore clients with tax office parts
					if (mandant.Number.Length != 10)
					{
						// Every client has an address, we are ignoring the addressee
						if (!refill)
						{
							// The deletion also runs when the client has no recipients, so such a
							// client disappears from the table.
							mandantTableAdapter.DeleteByMandantId(mandant.Id);
						}

						foreach (IRecipient addressee in mandant.Recipients)
						{
							if (addressee.Addresses != null && addressee.Addresses.Count > 0)
							{
								foreach (IAddress address in addressee.Addresses)
								{
									DataSetPEA.MANDANTRow tmp = data.MANDANT.NewMANDANTRow();
									HandleAddressee(ref tmp, mandant, addressee, address);
									data.MANDANT.AddMANDANTRow(tmp);
								}

								// For each address the client is matched correctly.
								continue;
							}

							// A recipient without an address still gets one row, with no address
							// columns set, so the client can still be matched by name, contacts or
							// tax number.
							DataSetPEA.MANDANTRow row = data.MANDANT.NewMANDANTRow();

							HandleAddressee(ref row, mandant, addressee, null);
							data.MANDANT.AddMANDANTRow(row);
						}
					}
				}

				// All rows are new (Added), so Update inserts every one of them after the
				// deletions above have already run.
				this.InsertedRows = data.MANDANT.Count;

				Tracer.Information(Namespace.TraceCategory, "Update client table");
				mandantTableAdapter.Update(data.MANDANT);
			}
		}

		/// <summary>
		/// Unlike HandleClients, this method has no Number filter and writes no tax number.
		/// Recipients without addresses produce no row, and a single last-update time is recorded
		/// once all rows are written.
		/// </summary>
		private void HandleInst(EnumDomains domain, ISddObjectCollection sddObjectCollection, bool refill)
		{
			using (INSTITUTIONTableAdapter instTableAdapter = new INSTITUTIONTableAdapter())
			using (DataSetPEA dataPea = new DataSetPEA())
			{
				instTableAdapter.Connection = this.Connection;
				foreach (ISddObject inst in sddObjectCollection)
				{
					if (!refill)
					{
						instTableAdapter.DeleteByInstId(inst.Id);
					}

					foreach (IRecipient addressee in inst.Recipients)
					{
						foreach (IAddress address in addressee.Addresses)
						{
							// For each address we create a new row in the database.
							DataSetPEA.INSTITUTIONRow row = dataPea.INSTITUTION.NewINSTITUTIONRow();

							row.INST_ID = inst.Id;
							// The domain's enum value goes into INST_ART, so one table holds
							// several institution domains.
							row.INST_ART = (short)domain;
							row.NUMMER = inst.Number;
							string[] names = inst.Name.Split('|');

							// We assume that we always have exactly five parts of names because
							// we are giving the infos from SDD without interpretation
							if (names.Length >= 5)
							{
								// At least one of the names should have an entry,
								// These are separated by "|" delimiter.
								// The order ist: Title, Salutation, Firstname, Middlename, Lastname

								// User the first not empty string as title.
								int i = 0;
								// The first non-empty part becomes TITEL and the next non-empty
								// part after it becomes BEZEICHNUNG. For example,
								// "|Amt|Nord||Mitte" gives TITEL "Amt" and BEZEICHNUNG "Nord". A
								// name with fewer than five parts sets neither column.
								for (int counter = i; counter < names.Length; counter++)
								{
									if (!string.IsNullOrEmpty(names[counter]))
									{
										row.TITEL = names[counter];
										i = counter;
										break;
									}
								}

								// Use the next not empty string as "bezeichnung
								for (int counter = i + 1; counter < names.Length; counter++)
								{
									if (!string.IsNullOrEmpty(names[counter]))
									{
										row.BEZEICHNUNG = names[counter];
										break;
									}
								}
							}

							row.PLZ = address.Postcode;
							row.ORT = address.City;

							// Other address types leave STRASSE_POSTFACH unset.
							if (address.Type == EnumAddressType.Street)
							{
								row.STRASSE_POSTFACH = address.Street;
							}
							else if (address.Type == EnumAddressType.PostalBox)
							{
								row.STRASSE_POSTFACH = address.POBox;
							}

							// The row is passed as a plain DataRow so that HandleCommunication can
							// fill both table types by column name.
							DataRow rowBaseClass = row;
							HandleCommunication(ref rowBaseClass, addressee);

							dataPea.INSTITUTION.AddINSTITUTIONRow(row);
						}
					}
				}

				this.InsertedRows = dataPea.INSTITUTION.Count;

				Tracer.Information(Namespace.TraceCategory, "{0}: Write {1} rows to institution table", domain, dataPea.INSTITUTION.Count);
				instTableAdapter.Update(dataPea.INSTITUTION);

				Tracer.Information(Namespace.TraceCategory, "{0}: Set last update time to {1}", domain, DateTime.Now);
				instTableAdapter.SetLastUpdate(DateTime.Now);
			}
		}

		/// <summary>
		/// Copies only communication entries used for "Office" into the row, by column name. A
		/// later entry of the same medium overwrites an earlier one, so the last one wins.
		/// </summary>
		private static void HandleCommunication(ref DataRow row, IRecipient recipient)
		{
			// Run through all communication data
			foreach (ICommunicationRelation communication in recipient.CommunicationRelations)
			{
				// We are currently only using telephone numbers categorized as "Office"
				if (!communication.Usages.Contains(EnumUsage.Office))
				{
					continue;
				}

				switch (communication.Media)
				{
					case EnumCommunicationMedia.Phone:
						row["TELEFON"] = communication.Number;
						break;
					case EnumCommunicationMedia.Fax:
						row["TELEFAX"] = communication.Number;
						break;
					case EnumCommunicationMedia.MobilePhone:
						// MOBILTELEFON is checked because not every table passed in has that
						// column; the other column names must exist, or the indexer throws.
						if (!row.Table.Columns.Contains("MOBILTELEFON"))
						{
							continue;
						}

						row["MOBILTELEFON"] = communication.Number;
						break;
					case EnumCommunicationMedia.EMail:
						row["EMAIL"] = communication.Number;
						break;
					case EnumCommunicationMedia.Internet:
						row["INTERNET"] = communication.Number;
						break;
					case EnumCommunicationMedia.Other:
						row["SONSTIGES_MEDIUM"] = communication.Number;
						break;
				}
			}
		}

		/// <summary>
		/// Takes the first relation with a Tax usage and stops, so only one tax number is stored.
		/// </summary>
		private static void HandleTaxId(ref DataRow row, IRecipient recipient)
		{
			// Run through all tax Data
			foreach (ITaxOfficeRelation taxRelation in recipient.TaxOfficeRelations)
			{
				// We are looking for the taxIDNormalized (we don't have to look for the usage)
				if (taxRelation.Usages.Contains(EnumUsage.Tax))
				{
					row["STEUER_NR"] = taxRelation.NormalizedTaxNumber;
					break;
				}
			}
		}

		/// <summary>
		/// A company name is used before the person's names. IGNORE is reset to "False", so a
		/// rewritten client leaves the exclusion list until SetClientsOnExclusionList runs again.
		/// LASTUPDATE is set to now, so GetClientsByIds reports it as current for today.
		/// </summary>
		private static void HandleAddressee(ref DataSetPEA.MANDANTRow row, ISddObject sddObject, IRecipient addressee, IAddress address)
		{
			row.MANDANT_ID = sddObject.Id;
			row.MANDANT_NAME = sddObject.Name;
			row.ADRESSAT_ID = addressee.Id;
			row.NUMMER = sddObject.Number;
			row.KANZ_MDT = sddObject.IsKanzlei.ToString(CultureInfo.InvariantCulture);
			row.IGNORE = "False";
			row.TYPE = (int)sddObject.Type;
			row.LASTUPDATE = DateTime.Now;
			if (!string.IsNullOrEmpty(addressee.CompanyDetail.Name))
			{
				row.NACHNAME = addressee.CompanyDetail.Name;
			}
			else
			{
				row.NACHNAME = addressee.PersonDetail.LastName;
				row.VORNAME = addressee.PersonDetail.FirstName;
			}

			// A null address comes from a recipient without addresses and leaves PLZ, ORT and
			// STRASSE_POSTFACH unset.
			if (address != null)
			{
				row.PLZ = address.Postcode;
				row.ORT = address.City;

				if (address.Type == EnumAddressType.Street)
				{
					row.STRASSE_POSTFACH = address.Street;
				}
				else if (address.Type == EnumAddressType.PostalBox)
				{
					row.STRASSE_POSTFACH = address.POBox;
				}
			}

			// The ref parameters need a variable of type DataRow; temp refers to the same row
			// object, so the helpers' writes land in row.
			DataRow temp = row;
			HandleCommunication(ref temp, addressee);
			HandleTaxId(ref temp, addressee);
		}
	}
}
