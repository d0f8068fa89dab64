/*
 * The state of a plug-in's run: its id, the tables it checks, the document window the host has reached (the checks
 * read DOKU_NR CurrentDocumentPosition + 1 .. CurrentDocumentPosition + PackageSize) and the errors met.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    public class DQToolPlugInStatus
    {
        public DQToolPlugInStatus(string plugInId, int packageSize = 100000)
        {
            PlugInId = plugInId;
            PackageSize = packageSize;
        }

        public string PlugInId { get; }

        public int PackageSize { get; set; }

        public int CurrentDocumentPosition { get; set; }

        public bool HasErrors { get; set; }

        public IList<Exception> PlugInExceptions { get; } = new List<Exception>();

        public IList<DQToolArchivSetup> ArchiveSetup { get; } = new List<DQToolArchivSetup>();
    }
}
