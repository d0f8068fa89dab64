/*
 * Supplies configuration taken from the system record returned by the persistence service: the raw
 * record, which master data system is set, the name format for responsible staff, and placeholder
 * client and order values. The master data flags and the two placeholder objects are computed on
 * first request and kept for the life of the instance. The record itself and the name format are
 * fetched again on every call. Both services are resolved lazily from the work item and cached,
 * and computing calls run inside a performance recorder scope tagged with this namespace's trace
 * category.
 */
using Torderel.PeldeRel.Shared.Base.Business;
using Torderel.PeldeRel.Shared.Interfaces;
using OpCodes = Torderel.PeldeRel.Shared.Base.Business.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Business
{
	/// <summary>
	/// Service per Plugin Model provides
	/// services for getting configuration settings.
	/// </summary>
	[Service(typeof(IConfigurationService))]
	public sealed class ConfigurationService : IConfigurationService
	{
		#region Fields

		private readonly WorkItem workItem;
		private ISysTorderelPersistenceService sysTorderelPersistenceService;
		private ISysTorderelBusinessService sysTorderelBusinessService;
		/// <summary>
		/// Set once the master data system has been read. Until then both flags below are false and
		/// must be read only through the two Is methods.
		/// </summary>
		private bool initMasterDataSystem;
		private bool isMasterDataSystemEoClassic;
		private bool isMasterDataSystemEoComfort;
		/// <summary>
		/// Both placeholders stay null until first requested. After that the same instance is
		/// returned, so later changes to the system record are not seen by this service instance.
		/// </summary>
		private AdvocateDefaultClient advocateDefaultClient;
		private AdvocateDefaultOrder advocateDefaultOrder;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ConfigurationService"/>.
		/// </summary>
		/// <param name="workItem">WorkItem for service access</param>
		public ConfigurationService([ServiceDependency] WorkItem workItem)
		{
			this.workItem = workItem;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets the <see cref="ISysTorderelPersistenceService"/> object for access system values.
		/// </summary>
		private ISysTorderelPersistenceService SysTorderelPersistenceService =>
			sysTorderelPersistenceService ??= workItem.Services.Get<ISysTorderelPersistenceService>(true);

		/// <summary>
		/// Resolved on first use and cached, like the persistence service above. It turns the
		/// system record into the name format.
		/// </summary>
		private ISysTorderelBusinessService SysTorderelBusinessService =>
			sysTorderelBusinessService ??= workItem.Services.Get<ISysTorderelBusinessService>(true);

		#endregion Properties

		#region Implementation of IConfigurationService

		/// <summary>
		///  Gets the sys torderel.
		/// </summary>
		/// <returns>Sys torderel.</returns>
		public ISysTorderel GetSysTorderel()
		{
			// Not cached: every call asks the persistence service for the record again.
			return SysTorderelPersistenceService.GetSysTorderel();
		}

		/// <summary>
		/// Checks if currently the established master data are EO comfort.
		/// </summary>
		/// <returns><c>true</c> if the master data system is EO comfort, otherwise <c>false</c>.</returns>
		public bool IsMasterDataSystemEoComfort()
		{
			// The first call determines the master data system; later calls only return the stored
			// flag.
			if (!initMasterDataSystem)
			{
				InitMasterDataSystem();
			}

			return isMasterDataSystemEoComfort;
		}

		/// <summary>
		/// Checks if currently the established master data are EO Classic.
		/// </summary>
		/// <returns><c>true</c> if the master data system is EO Classic, otherwise <c>false</c>.</returns>
		public bool IsMasterDataSystemEoClassic()
		{
			// Shares its initialization with IsMasterDataSystemEoComfort, so whichever method is
			// called first reads the record for both.
			if (!initMasterDataSystem)
			{
				InitMasterDataSystem();
			}

			return isMasterDataSystemEoClassic;
		}

		/// <summary>
		/// Gets the Format type for responsible employee or partner of the DMS system, which is currently installed.
		/// </summary>
		/// <returns>The <see cref="FormatTypeResponsibleEmployeeOrPartner"/> format type of the DMS.</returns>
		public FormatTypeResponsibleEmployeeOrPartner GetFormatTypeResponsibleEmployeeOrPartner()
		{
			using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.PERFORMANCE,
				OpCodes.ConfigurationServiceModule.GetFormatTypeResponsibleEmployeeOrPartner,
				null,
				Namespace.TraceCategory,
				this))
			{
				// Reads the record anew on each call and passes it to the business service, which
				// decides the format.
				ISysTorderel sysTorderelHelper = SysTorderelPersistenceService.GetSysTorderel();

				FormatTypeResponsibleEmployeeOrPartner functionReturn =
					SysTorderelBusinessService.GetFormatTypeResponsibleEmployeeOrPartner(sysTorderelHelper);

				// Stores the result on the scope so it is recorded when the scope ends.
				recorderScope.SetScopeReturnValue(functionReturn);
				return functionReturn;
			}
		}

		/// <summary>
		/// Gets the advocate default client which should be used if the origin reference of an advocate is missing and no master data system was applied,
		/// or if an advocate couldn't be mapped to the master data system.
		/// </summary>
		/// <returns>The <see cref="Torderel.PeldeRel.Shared.Interfaces.Services.AdvocateDefaultClient"/> which should be used.</returns>
		public AdvocateDefaultClient GetAdvocateDefaultClient()
		{
			if (advocateDefaultClient == null)
			{
				using (IRecorderScope recorderScope = DmsRecorder.RecordScope(
					Reasons.PERFORMANCE,
					OpCodes.ConfigurationServiceModule.GetAdvocateDefaultClient,
					null,
					Namespace.TraceCategory,
					this))
				{
					// Takes the placeholder values from the current system record, copying
					// identifier, name and number one field at a time. The record is read first, so
					// a failed read leaves no empty placeholder behind and the next call reads again.
					ISysTorderel sysTorderelHelper = GetSysTorderel();
					advocateDefaultClient = new AdvocateDefaultClient();

					advocateDefaultClient.Identifier = sysTorderelHelper.PlaceholderClientIdentifier;
					advocateDefaultClient.Name = sysTorderelHelper.PlaceholderClientName;
					advocateDefaultClient.Number = sysTorderelHelper.PlaceholderClientNumber;

					// Logs the three values only once, when the object is built.
					recorderScope.RecordInformation("GetAdvocateDefaultClient: Id: {0} ,Name: {1}, Number: {2}",
						advocateDefaultClient.Identifier,
						advocateDefaultClient.Name,
						advocateDefaultClient.Number);
				}
			}

			return advocateDefaultClient;
		}

		/// <summary>
		/// Gets the advocate default order which should be used if the origin reference of an advocate is missing and no master data system was applied,
		/// or if an advocate couldn't be mapped to the master data system.
		/// </summary>
		/// <returns>The <see cref="Torderel.PeldeRel.Shared.Interfaces.Services.AdvocateDefaultOrder"/> which should be used.</returns>
		public AdvocateDefaultOrder GetAdvocateDefaultOrder()
		{
			if (advocateDefaultOrder == null)
			{
				using (IRecorderScope recorderScope = DmsRecorder.RecordScope(
					Reasons.PERFORMANCE,
					OpCodes.ConfigurationServiceModule.GetAdvocateDefaultOrder,
					null,
					Namespace.TraceCategory,
					this))
				{
					ISysTorderel sysTorderelHelper = GetSysTorderel();
					advocateDefaultOrder = new AdvocateDefaultOrder();

					// The order placeholder carries only a year number and a name.
					advocateDefaultOrder.YearNumber = sysTorderelHelper.PlaceholderOrderYearNumber;
					advocateDefaultOrder.Name = sysTorderelHelper.PlaceholderOrderName;

					recorderScope.RecordInformation("GetAdvocateDefaultOrder: Name: {0}, YearNumber: {1}",
						advocateDefaultOrder.Name,
						advocateDefaultOrder.YearNumber);
				}
			}

			return advocateDefaultOrder;
		}

		#endregion Implementation of IConfigurationService

		#region Private Methods

		/// <summary>
		/// Initializes the indicators for analysis of the used master data system.
		/// </summary>
		private void InitMasterDataSystem()
		{
			// Repeats the callers' check, so calling the method a second time does nothing.
			if(initMasterDataSystem)
				return;

			using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.PERFORMANCE,
				OpCodes.ConfigurationServiceModule.InitMasterDataSystem,
				null,
				Namespace.TraceCategory,
				this))
			{
				// The record is read before the flag is set. If this read throws,
				// initMasterDataSystem stays false and the next query tries again.
				MasterDataSystems masterDataSystem = SysTorderelPersistenceService.GetSysTorderel().MasterDataSystem;

				// must always set to true at the first time the initialization is called, otherwise the result is always randomly calculated at each call iteration
				initMasterDataSystem = true;

				// SDV maps to EO Classic, so classic becomes true and comfort false.
				if (masterDataSystem == MasterDataSystems.SDV)
				{
					isMasterDataSystemEoClassic = true;
					isMasterDataSystemEoComfort = false;
					recorderScope.RecordInformation("InitMasterDataSystem: SYS_TORDEREL:STAMMDATEN: {0}", masterDataSystem);
					return;
				}
				// ZMSD maps to EO Comfort, so comfort becomes true and classic false.
				if (masterDataSystem == MasterDataSystems.ZMSD)
				{
					isMasterDataSystemEoClassic = false;
					isMasterDataSystemEoComfort = true;
					recorderScope.RecordInformation("InitMasterDataSystem: SYS_TORDEREL:STAMMDATEN: {0}", masterDataSystem);
					return;
				}

				// Any other value leaves both flags false. Both Is methods then return false, and
				// that answer is kept for all later calls.
				isMasterDataSystemEoComfort = false;
				isMasterDataSystemEoClassic = false;
				recorderScope.RecordInformation("InitMasterDataSystem: no valid System (Zmsd/Sdv)! - SYS_TORDEREL:STAMMDATEN: {0}", masterDataSystem);
			}
		}
		#endregion Private Methods
	}
}
