/*
 * Picks the REST settings for the environment named in the configuration. It first reads
 * CurrentRestSettings and then loads the matching settings section for Development, Integration or
 * Presentation.
 */
using System;
using PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Utilities
{
	/// <summary>
	/// This class is used to access the client settings and validate them.
	/// </summary>
	public static class SettingsHelper
	{
		/// <summary>
		/// Reads and validates the current settings.
		/// </summary>
		/// <param name="workItem">The work item.</param>
		/// <returns>The client settings.</returns>
		/// <exception cref="ArgumentNullException">WorkItem is null.</exception>
		/// <exception cref="NotSupportedException">Current setting is not supported.</exception>
		/// <exception cref="InvalidOperationException">Configuration file missing.</exception>
		public static RestSettings GetSettings(WorkItem workItem)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, null, null))
			{
				// Runs before the try block, so a null work item is not swallowed by the handler
				// below.
				Guard.ArgumentNotNull(workItem, nameof(workItem));

				RestSettings result = null;
				try
				{
					IConfigurationManager configManager = workItem.Services.Get<IConfigurationManager>(true);
					CurrentRestSettings currentSettings = configManager.Read<CurrentRestSettings>();
					// Matching is exact and case-sensitive; a value written as development falls
					// through to the default branch.
					switch (currentSettings.Current)
					{
						case "Development":
							result = configManager.Read<DevelopmentSettings>();
							break;
						case "Integration":
							result = configManager.Read<IntegrationSettings>();
							break;
						case "Presentation":
							result = configManager.Read<PresentationSettings>();
							break;
						default:
							// This exception is logged by the handler below and then passed on to
							// the caller.
							throw new NotSupportedException("current setting not supported");
					}
				}
				catch (Exception ex) when (!DocTrayExceptionHelper.IsSystemException(ex))
				{
					// Configuration read failures also end here; they are logged and then passed
					// on to the caller.
					Tracer.ErrorException(Namespace.TraceCategory, ex);
					throw;
				}

				Tracer.SetMethodReturnValue(methodTrace, result);
				return result;
			}
		}
	}
}
