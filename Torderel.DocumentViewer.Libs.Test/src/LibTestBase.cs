/*
 * Builds settings for rendering page 1 of a PDF as a JPEG at 200, 96 or 72 DPI, and runs test
 * delegates so that each result or exception message is appended to one shared log. The three
 * factories differ only in Dpi. The wrappers differ only in what they log on success. A series of
 * wrapper calls builds one comma-separated line in call order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils.Configuration;

namespace Torderel.DocumentViewer.Libs.Test
{
	public class LibTestBase
	{
		/// <summary>
		/// Every wrapper appends ", " before its entry, so the log begins with a separator.
		/// </summary>
		protected readonly StringBuilder Builder = new StringBuilder();

		/// <summary>
		/// Dpi 200. Stop-on-warning, cleanup 20 and quality 90 are the same in all three factories.
		/// </summary>
		protected static ConvertParameter FeinStark(string file)
		{
			return new ConvertParameter
			{
				Dpi = 200,
				JpegQuality = 90,
				Optimizations = new[]
				{
					new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.StopOnWarning, true),
					new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Cleanup, 20),
				},
				PageNumber = 1,
				PageParameter = new PageParameter { FileName = file, SourceFileType = FileType.Pdf },
				TargetType = FileType.Jpeg,
			};
		}

		protected static ConvertParameter MittelStark(string file)
		{
			return new ConvertParameter
			{
				Dpi = 96,
				JpegQuality = 90,
				Optimizations = new[]
				{
					new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.StopOnWarning, true),
					new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Cleanup, 20),
				},
				PageNumber = 1,
				PageParameter = new PageParameter { FileName = file, SourceFileType = FileType.Pdf },
				TargetType = FileType.Jpeg,
			};
		}

		protected static ConvertParameter GrobStark(string file)
		{
			return new ConvertParameter
			{
				Dpi = 72,
				JpegQuality = 90,
				Optimizations = new[]
				{
					new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.StopOnWarning, true),
					new KeyValuePair<ConfigurationSubOptionKeys, object>(ConfigurationSubOptionKeys.Cleanup, 20),
				},
				PageNumber = 1,
				PageParameter = new PageParameter { FileName = file, SourceFileType = FileType.Pdf },
				TargetType = FileType.Jpeg,
			};
		}

		protected T Wrap<T>(Func<T> func)
		{
			// If func throws, ret stays default(T), so the caller gets null or zero instead of the
			// exception.
			T ret = default(T);
			string error = null;
			try
			{
				ret = func();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			// On success this logs the value's ToString(); on failure it logs only the exception
			// message.
			Builder.Append(", " + (error ?? ret?.ToString()));
			return ret;
		}

		protected void Wrapb(Func<byte[]> func)
		{
			byte[] ret = null;
			string error = null;
			try
			{
				ret = func();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			// Logs the array length in invariant culture, so a 2048-byte result appends ", 2048".
			Builder.Append(", " + (error ?? ret?.Length.ToString(CultureInfo.InvariantCulture)));
		}

		protected T Wrapf<T>(Func<T> func)
		{
			T ret = default(T);
			string error = null;
			try
			{
				ret = func();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			// Logs only "ok" on success, yet still returns the value to the caller.
			Builder.Append(", " + (error ?? "ok"));
			return ret;
		}

		protected void Wrap(Action func)
		{
			string error = null;
			try
			{
				func();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			Builder.Append(", " + (error ?? "ok"));
		}
	}
}
