/*
 * Collects document parts into an argument string and parses such a string back into file types
 * and paths.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Utils
{
  public interface IPrintServiceArguments
  {
		void Add(IDocumentPart documentPart);

		string Build();

		IEnumerable<FileTypeAndPath> Parse(string argumentString);
	}
}
