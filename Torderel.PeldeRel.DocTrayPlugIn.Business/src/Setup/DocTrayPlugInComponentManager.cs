/*
 * Reports which related components and settings are installed. IsBuchungsassistentInstalled is
 * read from INI entries, the tasks component and the plug-in's own component come from the
 * environment manager, and a configuration flag controls folder-based tax responsibility. Each
 * answer is computed on first access and cached in a nullable field for the life of the instance.
 * Services are fetched lazily from the injected work item.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Data.Saperion;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Setup
{
	public sealed class DocTrayPlugInComponentManager : IDocTrayPlugInComponentManager
	{
		#region Constants

		// Name of the INI section containing the encoded combinations
		private const string BaSectionName = "TORDEREL Rechnung";

		// Keys
		private const string KeyEntry = "Key";
		/// <summary>
		/// IsBuchungsassistentInstalled is true only when the section exists and contains both the
		/// Key and the InitVector entry.
		/// </summary>
		private const string InitVectorEntry = "InitVector";

		#endregion

		#region Member fields

		private ISaperionAccessController _saperionAccessController;
		/// <summary>
		/// Null means not yet determined; each of the three flags is computed once.
		/// </summary>
		private bool? _baInstalled;
		private bool? _tasksInstalled;
		private IEnvironmentManager _environmentManager;
		private IComponent _docTrayPlugIn;
		private bool? _useResponsibilityBpFolderTax;
		private readonly WorkItem _workItem;

		#endregion

		#region Construction

		[InjectionConstructor]
		public DocTrayPlugInComponentManager([ServiceDependency] WorkItem workItem)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, workItem))
			{
				this._workItem = workItem;
			}
		}

		#endregion

		#region Properties

		private IEnvironmentManager EnvironmentManager
		{
			get { return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true)); }
		}

		private ISaperionAccessController SaperionAccessController
		{
			get { return _saperionAccessController ?? (_saperionAccessController = _workItem.Services.Get<ISaperionAccessController>(true)); }
		}

		private IComponent DocTrayPlugIn
		{
			get
			{
				// A null component is not cached, so the lookup repeats on each access until one
				// is returned.
				return _docTrayPlugIn ?? (_docTrayPlugIn = EnvironmentManager.GetComponent("K0005161"));
			}
		}

		private bool ReadUseResponsibilityBpFolderTaxIndexMask()
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				// A missing component, or one not successfully installed, means the setting is
				// off.
				if (DocTrayPlugIn == null || !DocTrayPlugIn.IsSuccessfullyInstalled())
				{
					Tracer.SetMethodReturnValue(methodTrace, false);
					return false;
				}

				var useResponsibilityBpFolderTax = false;
				try
				{
					var infoValue = DocTrayPlugIn.GetDetailInfo(DetailInfoLocation.ConfigurationDatabase, DetailInfoSection.Custom, 
						@"ConfigDB\PlugIns\Torderel.PeldeRel.DocTrayPlugIn.Office\4.0.0.0\Indexmask");
					if (infoValue != null && infoValue.ContainsKey("UseResponsibilityBPFolderTax"))
					{
						var value = infoValue["UseResponsibilityBPFolderTax"];
						// Only the value 1, ignoring surrounding whitespace, turns the setting on:
						// " 1 " gives true, while "true" or "0" gives false.
						if (value != null && string.Compare(value.Trim(), "1", StringComparison.OrdinalIgnoreCase) == 0)
						{
							useResponsibilityBpFolderTax = true;
						}
						else
						{
							Tracer.Verbose(Namespace.TraceCategory, "UseResponsibilityBPFolderTax not found!");
						}
					}
					else
					{
						Tracer.Verbose(Namespace.TraceCategory, @"ConfigDB\PlugIns\Torderel.PeldeRel.DocTrayPlugIn.Office\4.0.0.0\Indexmask not found!");
					}
				}
				catch (Exception e)
				{
					// Exceptions are logged first. Those that
					// DocTrayExceptionHelper.IsSystemException flags are rethrown, and all others
					// leave the result false.
					Tracer.Error(Namespace.TraceCategory, e);
					if (DocTrayExceptionHelper.IsSystemException(e)) throw;
				}

				Tracer.SetMethodReturnValue(methodTrace, useResponsibilityBpFolderTax);
				return useResponsibilityBpFolderTax;
			}
		}

		public bool IsBuchungsassistentInstalled
		{
			get
			{
				if (_baInstalled == null)
				{
					try
					{
						var iniSection = SaperionAccessController.GetIniEntries(BaSectionName);
						_baInstalled = iniSection != null && iniSection.Contains(KeyEntry) && iniSection.Contains(InitVectorEntry);
					}
					catch (System.IO.FileNotFoundException err)
					{
						// A missing INI file counts as not installed and is cached. Other
						// exceptions propagate and leave the flag null, so the next access tries
						// again.
						Tracer.Error(Namespace.TraceCategory, "SYS1.ini not found in cache");
						Tracer.ErrorException(Namespace.TraceCategory, err);
						_baInstalled = false;
					}
				}

				return _baInstalled.GetValueOrDefault();
			}
		}

		public bool TasksInstalled
		{
			get
			{
				if (_tasksInstalled != null)
					return _tasksInstalled.Value;

				using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
				{
					var tasksQlUpdate = EnvironmentManager.GetComponent("K0000226");
					// Installed only if the component exists and reports a successful
					// installation; the result is cached even when false.
					_tasksInstalled = tasksQlUpdate != null && tasksQlUpdate.IsSuccessfullyInstalled();
					Tracer.SetMethodReturnValue(methodTrace, _tasksInstalled);
					return _tasksInstalled.Value;
				}
			}
		}

		public bool UseResponsibilityBpFolderTaxIndexMask
		{
			get
			{
				if (_useResponsibilityBpFolderTax != null)
					return _useResponsibilityBpFolderTax.Value;

				// Cached after the first read, including false, so a later configuration change is
				// only seen by a new instance.
				_useResponsibilityBpFolderTax = ReadUseResponsibilityBpFolderTaxIndexMask();
				return _useResponsibilityBpFolderTax.Value;
			}
		}

		#endregion
	}
}
