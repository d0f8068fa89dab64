/*
 * Formats a byte count as a size string with two decimals and a unit suffix, dividing by 1024 per
 * step.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.Extensions
{
	public static class LongExtensions
	{
		private static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

		public static string ConvertToPrettySizeString(this long value)
		{
			if (value < 0)
			{
				return "-" + ConvertToPrettySizeString(-value);
			}

			var mag = 0;
			var adaptedSize = (decimal)value;

			// Compares the value rounded to one decimal, so 999.96 already counts as 1000. For
			// example, 1536 is divided once and gives 1.50 KB, with the decimal separator taken
			// from the current culture.
			while (Math.Round(adaptedSize, 1) >= 1000)
			{
				adaptedSize /= 1024;
				mag += 1;
			}

			// Adjust the format string to your preferences. For example "{0:0.#}{1}" would
			// show a single decimal place, and no space.
			return string.Format("{0:n2} {1}", adaptedSize, SizeSuffixes[mag]);
		}
	}
}
