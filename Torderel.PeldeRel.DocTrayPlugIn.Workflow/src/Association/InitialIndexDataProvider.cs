/*
 * Works out the values a filing mask starts with: author, client, document status, priority, area
 * and document date. Each getter computes its value once, when its cache field is still null and
 * its input list is given. After that it returns the cached value, whatever arguments it gets, and
 * a cached empty string stands for "no default". The user-based values come from
 * GetCurrentDmsUserId, which waits for login first. Services are resolved lazily from the
 * WorkItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Data;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Data.View;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association
{
	public class InitialIndexDataProvider
	{
		#region Constructor

		public InitialIndexDataProvider(WorkItem workItem)
		{
			WorkItem = workItem;
		}

		#endregion

		#region Properties

		private WorkItem WorkItem
		{
			get { return _workItem; }
			set { _workItem = value; }
		}
		private WorkItem _workItem;

		private string _initialDmsAuthorId;

		/// <summary>
		/// When no user is logged in the result is null, which is not cached, so a later call asks
		/// again.
		/// </summary>
		public string GetInitialDmsAuthorId()
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				if (_initialDmsAuthorId == null)
				{
					_initialDmsAuthorId = GetCurrentDmsUserId();
				}

				Tracer.SetMethodReturnValue(traceReturn, _initialDmsAuthorId);
				return _initialDmsAuthorId;
			}
		}

		private string _initialClientId;

		/// <summary>
		/// The value from ReadMandantBoVorbelegung is used when it has an ID. Otherwise, and only
		/// with exactly two clients, the first client with both Number and ID set is used. Example:
		/// clients {ID "", Number ""} and {ID "12", Number "5"} give "12"; three clients give an
		/// empty string. A null list returns the current cache, which is null on the first call.
		/// </summary>
		public string GetInitialClientId(IList<IMandant> clients)
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				if (_initialClientId == null &&
					clients != null)
				{
					// Set before the lookups, so a call that finds nothing still caches the empty
					// result and is not repeated.
					_initialClientId = string.Empty;

					// if MandantBoVorbelegung is set:
					var mandantBoVorbelegung = DmsDataAccess.ReadMandantBoVorbelegung();
					if (mandantBoVorbelegung != null &&
						!string.IsNullOrEmpty(mandantBoVorbelegung.ID))
					{
						_initialClientId = mandantBoVorbelegung.ID;
					}
					else
					{
						// if there are exactly two clients set: this ist the standard value client and Sammelmandant
						IMandant client = null;
						if (clients.Count == 2)
						{
							foreach (var c in clients)
							{
								if (!string.IsNullOrEmpty(c.Number) &&
									!string.IsNullOrEmpty(c.ID))
								{
									client = c;
									break;
								}
							}
						}

						// if there is an standard value client: take this
						if (client != null)
						{
							_initialClientId = client.ID;
						}
					}
				}

				Tracer.SetMethodReturnValue(traceReturn, _initialClientId);
				return _initialClientId;
			}
		}

		private string _initialDocumentStatusId;

		public string GetInitialDocumentStatusId(IList<IDocumentStatus> documentStatus)
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				if (_initialDocumentStatusId == null &&
					documentStatus != null)
				{
					// The description must match exactly, case-sensitively, and the first match
					// wins. No match caches an empty string.
					var statusOffen = documentStatus.FirstOrDefault(d => d.Description == "offen");
					if (statusOffen != null)
					{
						_initialDocumentStatusId = statusOffen.ID;
					}
					else
					{
						_initialDocumentStatusId = string.Empty;
					}
				}

				Tracer.SetMethodReturnValue(traceReturn, _initialDocumentStatusId);
				return _initialDocumentStatusId;
			}
		}

		private string _initialPrioritaetId;

		public string GetInitialPrioritaetId(IList<IPrioritaet> priorities)
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				if (_initialPrioritaetId == null &&
					priorities != null)
				{
					// Follows the same rule as the status default, but with the description
					// "Normal".
					var statusNormal = priorities.FirstOrDefault(d => d.Description == "Normal");
					if (statusNormal != null)
					{
						_initialPrioritaetId = statusNormal.ID;
					}
					else
					{
						_initialPrioritaetId = string.Empty;
					}
				}

				Tracer.SetMethodReturnValue(traceReturn, _initialPrioritaetId);
				return _initialPrioritaetId;
			}
		}

		/// <summary>
		/// Set by the first FilterAreaForCurrentUser call that gets a non-null list, whether or not
		/// that call changed the list.
		/// </summary>
		private bool _areaForCurrentUserFiltered;

		/// <summary>
		/// The current user's area wins. Otherwise, with exactly two areas, the first one with both
		/// Description_Dms and ID set is used. The user lookup returns an empty string rather than
		/// null, so an unsuccessful first call caches the empty value.
		/// </summary>
		public string GetInitialArea(IList<IBereich> areas, IList<IBenutzer> dmsUsers)
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				if (_initialAreaId == null &&
					areas != null)
				{
					_initialAreaId = GetInitialAreaIdFromCurrentUser(dmsUsers);
					if (string.IsNullOrEmpty(_initialAreaId))
					{
						IBereich area = null;
						if (areas.Count == 2)
						{
							foreach (var a in areas)
							{
								if (!string.IsNullOrEmpty(a.Description_Dms) &&
									!string.IsNullOrEmpty(a.ID))
								{
									area = a;
									break;
								}
							}
						}

						if (area != null)
						{
							_initialAreaId = area.ID;
							Tracer.Verbose(Namespace.TraceCategory,
								$"{nameof(GetInitialArea)}: From area: AreaID={_initialAreaId}");
						}
					}
				}

				Tracer.SetMethodReturnValue(traceReturn, _initialAreaId);
				return _initialAreaId;
			}
		}

		/// <summary>
		/// The result is not cached: each call fetches the user id again, which waits for login.
		/// Returns an empty string when no user is logged in, the list is null, or the matching
		/// user has no AreaID.
		/// </summary>
		public string GetInitialAreaIdFromCurrentUser(IList<IBenutzer> dmsUsers)
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				var areaId = string.Empty;

				var userid = GetCurrentDmsUserId();
				if (!string.IsNullOrEmpty(userid) && dmsUsers != null)
				{
					var benutzer = dmsUsers.FirstOrDefault(b => b.ID == userid);
					if (benutzer != null &&
						!string.IsNullOrEmpty(benutzer.ID) &&
						!string.IsNullOrEmpty(benutzer.AreaID))
					{
						areaId = benutzer.AreaID;
						Tracer.Verbose(Namespace.TraceCategory,
							$"{nameof(GetInitialAreaIdFromCurrentUser)}: UserID={userid};AreaID={areaId}");
					}
				}

				Tracer.SetMethodReturnValue(traceReturn, areaId);
				return areaId;
			}
		}
		private string _initialAreaId;

		/// <summary>
		/// Edits the caller's list in place, keeping only entries with an empty ID and the entry
		/// matching the user's area. The list is replaced only when exactly two entries survive,
		/// for example one empty entry plus the user's area; any other count leaves it unchanged.
		/// </summary>
		public void FilterAreaForCurrentUser(IList<IBereich> areaList, IList<IBenutzer> dmsUsers)
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
				if (_areaForCurrentUserFiltered)
				{
					if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Debug, Namespace.TraceCategory))
					{
						Tracer.Verbose(Namespace.TraceCategory,
							$"{nameof(FilterAreaForCurrentUser)}: Areas already filtered for User.");
					}
					return;
				}

				if (areaList != null)
				{
					var initialAreaId = GetInitialAreaIdFromCurrentUser(dmsUsers);
					if (!string.IsNullOrEmpty(initialAreaId))
					{
						IList<IBereich> filteredAreaList =
							new List<IBereich>(2);
						foreach (var a in areaList)
						{
							if (string.IsNullOrEmpty(a.ID))
							{
								// empty area
								filteredAreaList.Add(a);
							}
							else if (a.ID == initialAreaId)
							{
								filteredAreaList.Add(a);
								Tracer.Verbose(Namespace.TraceCategory,
									$"{nameof(FilterAreaForCurrentUser)}: Area found. AreaID={initialAreaId}");
							}
						}

						if (filteredAreaList.Count == 2)
						{
							areaList.Clear();
							foreach (var a in filteredAreaList)
							{
								areaList.Add(a);
							}

							Tracer.Verbose(Namespace.TraceCategory,
								$"{nameof(FilterAreaForCurrentUser)}: Areas filtered for User.");
						}
					}
					else
					{
						Tracer.Verbose(Namespace.TraceCategory,
							$"{nameof(FilterAreaForCurrentUser)}: No Area found for User.");
					}

					_areaForCurrentUserFiltered = true;
				}
			}
		}

		/// <summary>
		/// Today's local date with the time set to midnight.
		/// </summary>
		public DateTime GetInitialDocumentDate()
		{
			return DateTime.Now.Date;
		}

		#endregion

		#region Services 


		/// <summary>
		/// Each service is fetched from the WorkItem on first use and cached in its field.
		/// </summary>
		private IMessageManager MessageManager
		{
			get { return _messageManager ?? (_messageManager = WorkItem.Services.Get<IMessageManager>(true)); }
		}
		private IMessageManager _messageManager;

		private IDmsDataAccess DmsDataAccess
		{
			get { return _dmsDataAccess ?? (_dmsDataAccess = WorkItem.Services.Get<IDmsDataAccess>(true)); }
		}
		private IDmsDataAccess _dmsDataAccess;

		private ISaperionAccessController SaperionAccessController
		{
			get { return _saperionAccessController ?? (_saperionAccessController = WorkItem.Services.Get<ISaperionAccessController>(true)); }
		}
		private ISaperionAccessController _saperionAccessController;

		/// <summary>
		/// Waits for login first, passing the WorkItem cast to UIWorkItem, which is null for any
		/// other kind of WorkItem. Returns the current user id as text only when a user is logged
		/// in, otherwise null.
		/// </summary>
		private string GetCurrentDmsUserId()
		{
			using (var traceReturn = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory))
			{
                ISaperionAccessControllerExtension.WaitForLogInAndShowMessage(SaperionAccessController, MessageManager, WorkItem as UIWorkItem, false);

				string returnValue = null;
				if (SaperionAccessController.IsUserLogged)
				{
					returnValue = SaperionAccessController.CurrentUserID.ToString();
				}

				Tracer.SetMethodReturnValue(traceReturn, returnValue);
				return returnValue;
			}
		}



		#endregion
	}
}
