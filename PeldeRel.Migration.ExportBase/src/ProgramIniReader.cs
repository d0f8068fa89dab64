/*
 * Reads single string values from ini files through the Win32 GetPrivateProfileString call. The
 * machine-wide Program.ini under common application data is preferred, with the roaming user's
 * SYS1.ini as the fallback.
 */
using System;
using System.IO;
using System.Text;

namespace PeldeRel.Migration.ExportBase
{
	/// <summary>
	///     This class provides reading for program.ini files
	/// </summary>
	public static class ProgramIniReader
	{
		/// <summary>
		/// Gets the string entry of the ini file corresponding with the given section and data key. Uses the common program.ini file and falls back to the user's SYS1.ini or the default value
		/// </summary>
		/// <param name="section">The ini section to search in.</param>
		/// <param name="key">The ini key to search for.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>The entry value or the default value.</returns>
		public static string GetEntry(string section, string key, string defaultValue)
		{
			StringBuilder sb = new StringBuilder(capacity: 512);
			string iniPath = Path.Combine(path1: Environment.GetFolderPath(folder: Environment.SpecialFolder.CommonApplicationData), path2: @"PELDEREL\Program.ini");
			// On a missing key the API copies the given default into the buffer, so this first
			// lookup uses an empty default and leaves the user file to be read next.
			long length = NativeMethods.GetPrivateProfileString(lpAppName: section, lpKeyName: key, lpDefault: string.Empty, lpReturnedString: sb, nSize: 512, lpFileName: iniPath);
			if (sb.Length != 0 && length == sb.Length)
			{
				return sb.ToString();
			}

			// Reached when the common file gave nothing, for example a missing key; the second
			// call overwrites sb.
			iniPath = Path.Combine(path1: Environment.GetFolderPath(folder: Environment.SpecialFolder.ApplicationData), path2: @"PELDEREL\INIS\SYS1.ini");
			long userLength = NativeMethods.GetPrivateProfileString(lpAppName: section, lpKeyName: key, lpDefault: defaultValue, lpReturnedString: sb, nSize: 512, lpFileName: iniPath);
			return sb.Length == 0 || userLength != sb.Length ? defaultValue : sb.ToString();
		}
	}
}
