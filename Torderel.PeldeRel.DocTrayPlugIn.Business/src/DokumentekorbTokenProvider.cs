/*
 * Resolves the token dms.databasePath to the document database path. Each resolution first reads
 * the Database entry from SYS1.INI in the user's roaming application data folder. Only when that
 * yields an empty string does it ask the ISaperionAccessController service of the root work item
 * for the same section and entry. INI failures are logged and end in an empty string unless
 * DocTrayExceptionHelper classes them as system exceptions; failures on the service path are
 * logged and always rethrown.
 */
#region Using

using System;
using System.IO;
using System.Security;

using PeldeRel.Dokumentekorb.Base;
using PeldeRel.Dokumentekorb.Public;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;
using Level = Torderel.Framework.Diagnostics.Level;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
	/// <summary>
	/// Token-Provider zur Auflösung von DMS-Modul Pfaden. 
	/// </summary>
	[TokenProvider(typeof(DokumentekorbTokenProvider))]
	public sealed class DokumentekorbTokenProvider : TokenProviderBase
	{
		private readonly WorkItem _workItem;

		private const string DmsDatabasePath = "dms.databasePath";

		/// <summary>
		/// 	Initializes a new instance of the <see cref="DokumentekorbTokenProvider" /> class.
		/// </summary>
		/// <param name="workItem">Service-Verwaltung</param>
		public DokumentekorbTokenProvider([ServiceDependency] WorkItem workItem)
			: base(typeof(DokumentekorbTokenProvider).ToString()) 
		{
			using (Tracer.TraceMethod(Level.Private, Namespace.TraceCategory, this, workItem)) {
				// Services are later fetched from the root work item, not from the one passed in.
				_workItem = workItem.RootWorkItem;

				// Tokens registrieren
				AddToken(DmsDatabasePath, ResolveDmsDatabasePath, false);
			}
		}

		private string ResolveDmsDatabasePath(string token, string parameter, object context)
		{
			using (IMethodTrace trace = Tracer.TraceMethod(Level.Private, Namespace.TraceCategory, this, token, parameter, context)) {
				// The token, parameter and context arguments are not used, and every call reads
				// the INI file again, so changes to the INI take effect on the next resolution.
				string databasePath = GetCachedDatabasePath();
				if (string.IsNullOrEmpty(databasePath)) {
					databasePath = GetDatabasePathBySaperion();
				}

        Tracer.SetMethodReturnValue(trace, databasePath);
        
        return databasePath;
			} // using
		}

		private string GetCachedDatabasePath()
		{
      using (IMethodTrace trace = Tracer.TraceMethod(Level.Private, Namespace.TraceCategory, this)) {
				string databasePath = string.Empty;
				try {
					// Example path: %APPDATA%\PELDEREL\INIS\SYS1.INI for the current Windows user.
					string fileName = Path.Combine(
					  Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "PELDEREL",
            "INIS",
            "SYS1.INI");

					IniFile iniFile = new IniFile(fileName);
          databasePath = iniFile.ReadSetting("TORDEREL Database", "Database", string.Empty);
          
          if (string.IsNullOrEmpty(databasePath))
						Tracer.Information(Namespace.TraceCategory, string.Format("[TORDEREL Database]\\Database in {0} ist leer.", fileName));
				} catch (Exception ex) {
					Tracer.Error(Namespace.TraceCategory, ex);

					// Non-system errors are swallowed here, leaving databasePath empty so that the
					// caller falls back to the service.
					if (DocTrayExceptionHelper.IsSystemException(ex))
						throw;
				}

        Tracer.SetMethodReturnValue(trace, databasePath);
        return databasePath;
			} // using
		}

		private string GetDatabasePathBySaperion()
		{
      using (IMethodTrace trace = Tracer.TraceMethod(Level.Private, Namespace.TraceCategory, this)) {
        try
				{
					var saperionAccessController = _workItem.Services.Get<ISaperionAccessController>();

          // A missing service is reported as a DocTrayException, which the catch below logs and
          // rethrows.
          if (saperionAccessController == null)
            throw new DocTrayException("Service ISaperionAccessController nicht erhalten!");

          string databasePath = saperionAccessController.ReadString("TORDEREL Database", "Database", string.Empty);
          Tracer.SetMethodReturnValue(trace, databasePath);
          return databasePath;
				} catch (Exception ex) {
					Tracer.Error(Namespace.TraceCategory, ex);
					throw;
				}
			} // using
		}
	}
}
