/*
 * Fetches archived e-mails through a WCF retrieval service hosted on a DMS server. The endpoint is
 * not configured in advance. On first use, GetRetrieveClient asks the central configuration for
 * machines in the DMS server role and probes each one with up to three identities until one
 * answers. The resulting channel is then cached for all later calls. Discovery is attempted only
 * once; after a failure, every call throws EndpointNotFoundException until ResetClient clears the
 * state. CanFindService runs the same probe without touching the cache.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using Torderel.ConfigDB;
using Torderel.ConfigDB.CentralConfiguration;
using PeldeRel.Migration.Interface;
using Torderel.Framework;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.ExportBase
{
	/// <summary>
	///     This client is used to retrieve the email document using the Retrieve webservice
	/// </summary>
	[Service(typeof(IMailRetrieveClient))]
	public class MailRetrieveClient : IMailRetrieveClient
	{
		/// <summary>
		///     The retrieve client service
		/// </summary>
		IRetrieve _retrieveService;
		/// <summary>
		///     Determine if connection failed to avoid multiple failing Attempts
		/// </summary>
		bool _serviceChecked;
		/// <summary>
		///     The work item
		/// </summary>
		WorkItem _workitem;
		/// <summary>
		///     Manager to load configuration if other address was defined
		/// </summary>
		IConfigDBManager _configDbManager;

		/// <summary>
		/// Resolved from the work item on first access and then kept in the field.
		/// </summary>
		public IConfigDBManager ConfigDbManager =>
			this._configDbManager ?? (this._configDbManager = this._workitem.Services.Get<IConfigDBManager>(true));

		/// <summary>
		///     Initializes a new instance of the <see cref="MailRetrieveClient" /> class.
		/// </summary>
		/// <param name="workItem">The work item.</param>
		[InjectionConstructor]
		public MailRetrieveClient([ServiceDependency] WorkItem workItem)
		{
			// The work item is kept only to resolve IConfigDBManager on demand.
			this._workitem = workItem;
		}

		/// <summary>
		///     Creates parts of the endpoint for the retrieve service
		/// </summary>
		static NetTcpBinding CreateBinding()
		{
			// Streamed transfer carries the Stream results of the contract, and transport security
			// sends the caller's Windows credentials.
			return new NetTcpBinding
			{
				TransferMode = TransferMode.Streamed,
				MaxBufferSize = 1024 * 1024 * 1024,//1GB
				MaxReceivedMessageSize = int.MaxValue,
				Security =
				{
					Mode = SecurityMode.Transport,
					Transport = {ClientCredentialType = TcpClientCredentialType.Windows}
				}
			};
		}

		/// <summary>
		///     Creates an endpoint address to a given server
		/// </summary>
		static EndpointAddress CreateEndpointAddressWithServerName(string server, bool useUpn, string spnIdentity = "EMA/Retrieve")
		{
			// Rejects a missing server name before any URI is built; discovery passes each machine
			// name here.
			if (string.IsNullOrEmpty(value: server))
			{
				throw new ArgumentException(message: "Parameter server can not be null or empty!");
			}

			Uri endpointUri = new Uri(uriString: "net.tcp://" + server + ":8005/Saperion/MCSRetrieveService");
			// When useUpn is set, a UPN identity is built from the current user's domain plus a
			// fixed account name. Otherwise the given SPN is used, or the default SPN when none is
			// given.
			EndpointIdentity endpointIdentity = useUpn
				? EndpointIdentity.CreateUpnIdentity(upnName: Environment.UserDomainName + "\\DATEVEMA_ADMIN")
				: EndpointIdentity.CreateSpnIdentity(spnName: spnIdentity);

			return new EndpointAddress(uri: endpointUri, identity: endpointIdentity);
		}

		/// <summary>
		///     Creates a retrieve endpoint client for a given EndpointAddress
		/// </summary>
		/// <param name="address">The endpoint address.</param>
		static IRetrieve CreateRetrieveClient(EndpointAddress address)
		{
			if (address == null)
			{
				throw new ArgumentException(message: "Parameter address can not be null!");
			}

			// A new ChannelFactory is built on each call, so the cached client gets its own
			// channel.
			ChannelFactory<IRetrieve> channelFactory = new ChannelFactory<IRetrieve>(binding: CreateBinding(), remoteAddress: address);

			return channelFactory.CreateChannel();
		}

		/// <summary>
		///     Creates  an endpoint address for the Retrieve service using the first online DMS Server from the ConfigDb
		/// </summary>
		/// <returns>EndpointAdress for the DMS web service</returns>
		EndpointAddress DiscoverEndpointFromConfigDb()
		{
			// Each server is tried in inventory order, first with the default SPN, then with
			// HOST/<machine name>, then with the UPN identity. The first address that answers
			// wins.
			foreach (IConfigInventoryMachineConfigurationCentral registeredServer in this.ConfigDbManager.ConfigDB.GetCentralConfiguration().Inventory.GetMachines(role: ConfigInventoryMachineRole.DMSServer))
			{
				string server = registeredServer.MachineName;
				EndpointAddress address = CreateEndpointAddressWithServerName(server: server, useUpn: false);
				if (IsEndpointAccessible(address: address))
				{
					return address;
				}
				string spnIdentity = "HOST/" + server;
				address = CreateEndpointAddressWithServerName(server: server, useUpn: false, spnIdentity: spnIdentity);
				if (IsEndpointAccessible(address: address))
				{
					return address;
				}

				address = CreateEndpointAddressWithServerName(server: server, useUpn: true);
				if (IsEndpointAccessible(address: address))
				{
					return address;
				}
			}
			// Thrown when no machine passes any probe, which includes an inventory that lists no
			// DMS server.
			throw new EndpointNotFoundException();
		}

		/// <summary>
		///     Determines whether the given endpoint address is accessible, i.e. a test call answers with a FaultException.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <returns>
		///     <c>true</c> if [is endpoint accessible] [the specified address]; otherwise, <c>false</c>.
		/// </returns>
		static bool IsEndpointAccessible(EndpointAddress address)
		{
			if (address == null)
			{
				return false;
			}
			// The probe calls RetrieveEmail with the document GUID "X". A FaultException means the
			// service was reached, accepted the call and rejected the request, which counts as
			// accessible.
			ChannelFactory<IRetrieve> channelFactory = new ChannelFactory<IRetrieve>(binding: CreateBinding(), remoteAddress: address);
			IRetrieve client = channelFactory.CreateChannel();
			try
			{
				client.RetrieveEmail(DocGuid: "X", convertToEML: false, path: "", docVersion: 0);
			}
			catch (FaultException)
			{
				return true;
			}
			catch (Exception)
			{
				//We don't really care about the exception, since we never expect the call not to fail
			}
			finally
			{
				channelFactory.Abort();
			}
			// Communication or security errors, and a call that succeeds without a fault, all end
			// here as not accessible.
			return false;
		}

		/// <summary>
		///     Gets the retrieve client.
		/// </summary>
		/// <exception cref="EndpointNotFoundException">The service could not be found.</exception>
		IRetrieve GetRetrieveClient()
		{
			if (this._retrieveService != null)
			{
				return this._retrieveService;
			}
			// _serviceChecked is set before discovery runs, so a discovery that throws leaves the
			// flag set, and later calls fail fast here without probing again.
			if (this._serviceChecked)
			{
				throw new EndpointNotFoundException();
			}
			this._serviceChecked = true;
			EndpointAddress endpointAddress = DiscoverEndpointFromConfigDb();
			this._retrieveService = CreateRetrieveClient(address: endpointAddress);
			return this._retrieveService;
		}

		/// <summary>
		///     Determine if a service can also found. The method evaluates if we can find the service.
		/// </summary>
		/// <returns><c>true</c> if we can find the service; otherwise, <c>false</c>.</returns>
		public bool CanFindService()
		{
			try
			{
				// Runs the full discovery every time and discards the address, leaving
				// _retrieveService and _serviceChecked untouched.
				this.DiscoverEndpointFromConfigDb();
				return true;
			}
			catch (EndpointNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		///     Resets the client, i.e. for configuration changes
		/// </summary>
		public void ResetClient()
		{
			// Clearing both fields makes the next retrieval call run discovery again.
			this._serviceChecked = false;
			(this._retrieveService as ICommunicationObject)?.Abort();
			this._retrieveService = null;
		}

		/// <inheritdoc cref="IMailRetrieveClient.RetrieveEmail" />
		public void RetrieveEmail(string docGuid, bool convertToEml, string path, int docVersion) => this.GetRetrieveClient()
			.RetrieveEmail(DocGuid: docGuid, convertToEML: convertToEml, path: path, docVersion: docVersion);

		/// <inheritdoc cref="IMailRetrieveClient.RetrieveEmailAsStream" />
		public Stream RetrieveEmailAsStream(string docGuid, bool convertToEml, int docVersion) => this.GetRetrieveClient()
			.RetrieveEmailAsStream(DocGuid: docGuid, convertToEML: convertToEml, docVersion: docVersion);

		/// <inheritdoc cref="IMailRetrieveClient.RetrieveEmailAsStreamAsync" />
		public Task<Stream> RetrieveEmailAsStreamAsync(string docGuid, bool convertToEml, int docVersion) => this.GetRetrieveClient()
			.RetrieveEmailAsStreamAsync(DocGuid: docGuid, convertToEML: convertToEml, docVersion: docVersion);

		/// <inheritdoc cref="IMailRetrieveClient.RetrieveEmailAsync" />
		public Task RetrieveEmailAsync(string docGuid, bool convertToEml, string path, int docVersion) => this.GetRetrieveClient()
			.RetrieveEmailAsync(DocGuid: docGuid, convertToEML: convertToEml, path: path, docVersion: docVersion);
	}
}
