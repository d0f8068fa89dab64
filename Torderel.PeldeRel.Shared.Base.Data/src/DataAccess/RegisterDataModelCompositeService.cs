/*
 * Adds transactions and a parent-folder check to register access. Inserts and updates begin a
 * transaction and confirm that the register's folder exists. They then either forward to the base
 * service and commit, or roll back and throw a data-access exception. Deletes run in a transaction
 * without the check, and reads pass through unchanged. The folder lookup uses a folder access
 * object taken lazily from the data-model access service, so the work item must already be set.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess {
	/// <summary>
	/// The argument is the type name, the delimiter and the composite-service suffix from the
	/// shared constants. This differs from the data-manager argument the base class asks for.
	/// </summary>
	[DmsService(typeof(IRegister), Argument = "IRegister_CompositeService")]
	public sealed class RegisterDataModelCompositeService : DmsDataModelCompositeService<IRegister> {
		private IDmsDataModelAccess<IFolder> _folderDataAccess;

		#region Overrides

		public override void Insert(IRegister dto) {
			using(var connectionHandler = DataModelConnectionManager.GetConnectionHandler() ) {
				connectionHandler.BeginTransaction();
				// The folder is checked after the transaction has begun, so the check and the
				// write both happen while this handler's transaction is open.
				if (GuardRegisterParent(dto)) {
					base.Insert(dto);
					connectionHandler.CommitTransaction();
				} else {
					connectionHandler.RollbackTransaction();
					// Folder?.Name keeps the message from failing when the register has no folder
					// at all.
					string errorInfo = string.Format(CultureInfo.CurrentCulture, "cannot create register {0} (folder: {1}), because folder-parent is NOT valid!", dto.Name, dto.Folder?.Name);
					DmsRecorder.RecordError(ArpDataModelCompositeServicesModule.RegisterInsert, errorInfo);
					throw new DmsDataAccessException(errorInfo);
				}
			} // end of using ...
		} // end of method Insert

		public override void Update(IRegister dto) {
			using(var connectionHandler = DataModelConnectionManager.GetConnectionHandler() ) {
				connectionHandler.BeginTransaction();
				if (GuardRegisterParent(dto)) {
					base.Update(dto);
					connectionHandler.CommitTransaction();
				} else {
					connectionHandler.RollbackTransaction();
					string errorInfo = string.Format(CultureInfo.CurrentCulture, "cannot update register {0} (folder: {1}), because folder-parent is NOT valid!", dto.Name, dto.Folder?.Name);
					DmsRecorder.RecordError(ArpDataModelCompositeServicesModule.RegisterUpdate, errorInfo);
					throw new DmsDataAccessException(errorInfo);
				}
			} // end of using ...
		} // end of method Update

		public override int Delete(Expression<Func<IRegister, bool>> filterExpression) {
			int returnValue;
			using(var connectionHandler = DataModelConnectionManager.GetConnectionHandler() ) {
				connectionHandler.BeginTransaction();
				// Deletes are not checked against a folder. If the base call throws,
				// CommitTransaction is skipped.
				returnValue = base.Delete(filterExpression);
				connectionHandler.CommitTransaction();
			} // end of using ...
			return returnValue;
		} // end of method Delete

		#endregion

		#region Properties
		private IDmsDataModelAccess<IFolder> FolderDataAccess {
			get {
				if(_folderDataAccess == null) {
					_folderDataAccess = LazyInitializer.EnsureInitialized(ref _folderDataAccess, () => DataModelAccessService.AsDataModelAccess<IFolder>(null));
				} // end of if
				return _folderDataAccess;
			} // end of get
		}
		#endregion

		#region Methods

		private bool GuardRegisterParent(IRegister register) {
			if(register == null) {
				throw new ArgumentNullException(nameof(register), "NO register given!");
			}
			bool returnValue;
			using(var recScope = DmsRecorder.RecordScope(Reasons.Verbose, ArpDataModelCompositeServicesModule.GuardRegisterParent, register.Name)) {
				// A missing folder, or an identifier of zero or below, returns false without a
				// query. For example, Identifier 0 gives false, while Identifier 7 reads the
				// folders with identifier 7 and gives true if at least one exists.
				if(register.Folder == null || register.Folder.Identifier <= 0) {
					recScope.RecordInformation("NO valid folder given");
					returnValue = false;
				} else {
					returnValue = FolderDataAccess.Read(folder => folder.Identifier == register.Folder.Identifier).Any();
				}
				recScope.SetScopeReturnValue(returnValue);
			} // end of using ...
			return returnValue;
		}
		#endregion
	} // end of class RegisterDataModelCompositeService
} // end of namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
