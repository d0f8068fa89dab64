/*
 * Resolves a product's program path from the configuration database. GetProgPath looks up one
 * component inside a ConfigDBApplication run and returns its path only if that component reports a
 * successful installation, otherwise null. GetDmsProgramPath tries a second component id when the
 * first gives nothing. Any lookup failure is wrapped in ConfigDbException, traced and rethrown.
 */
using System;
using System.Runtime.Serialization;
using Torderel.ConfigDB;
using Torderel.Framework.Diagnostics;


namespace PeldeRel.Configuration.Data
{
	public static class Component
	{
    

		// -------------------------------------------------------------------------------------------
		// allgemeine (technische) Funktionalität
		// -------------------------------------------------------------------------------------------

		// gibt den Programm-Pfad des Produkts <compId> zurück
		public static string GetProgPath (string compId)
		{
			try {
				// Set only from inside the callback, so it stays null when the component is
				// missing or not successfully installed.
				string progPath = null;
				new ConfigDBApplication ().Run (configDbManager => {
					var comp = configDbManager.ConfigDB.GetComponent (compId);
					if (comp != null && comp.IsSuccessfullyInstalled ()) {
						progPath = comp.ProgPath;
					}
				});

				return progPath;
			} catch (Exception x) {
				var cdbx = new ConfigDbException ("Fehler bei Ermittlung des Programmpfads für " + compId, x);
				Tracer.Error ("PeldeRel.Configuration", cdbx);
				throw cdbx;
			}
		}


		public static string GetDmsProgramPath ()
		{
			var dmsProgramPath = GetProgPath ("K0000150");

			// An empty path also triggers the fallback, but an exception from the first lookup
			// propagates and skips it.
			if (string.IsNullOrEmpty (dmsProgramPath)) {
				dmsProgramPath = GetProgPath ("K0000128");
			}

			return dmsProgramPath;
		}
	}

	[Serializable]
	public class ConfigDbException : Exception
	{
		public ConfigDbException ()
		{
		}

		public ConfigDbException (string message) : base (message)
		{
		}

		public ConfigDbException (string message, Exception innerException) : base (message, innerException)
		{
		}

		/// <summary>
		/// This constructor lets a serialized exception be rebuilt when it is deserialized.
		/// </summary>
		protected ConfigDbException (SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
