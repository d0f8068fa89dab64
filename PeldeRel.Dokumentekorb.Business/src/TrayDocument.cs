/*
 * A document of the tray (written for the tray from the contract's callers, the tray plug-in 002/133 and the automation
 * clients): a file of one of the tray's import folders, shown as one entry of its own (no container). Its index data
 * (the filing mask's XML) and analyser data are kept on it while the tray runs; its file is its cached file.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System;
    using System.IO;
    using PeldeRel.Dokumentekorb.Public;
    using PeldeRel.Dokumentekorb.Public.InfoModel.Automation;

    public sealed class TrayDocument : ITrayDocument, ITrayItem, ICachedFile
    {
        public TrayDocument(int id, string filePath)
        {
            this.Id = id;
            this.FilePath = filePath;
        }

        public int Id { get; }

        public Guid? Guid { get; set; }

        public ITrayContainer Container => null;

        public string Application => Path.GetExtension(this.FilePath);

        public string IndexData { get; set; }

        public string AnalyzerData { get; set; }

        public int FulltextId { get; set; } = -1;

        public ZugferdStatus ZugferdStatus { get; set; }

        public string ZugferdResult { get; set; }

        public ITrayItem CorrespondingTrayItem => this;

        public string FilePath { get; }

        ITrayDocument ITrayItem.TrayDocument => this;

        public ITrayContainer TrayContainer => null;

        public bool IsDocument => true;

        public bool IsContainer => false;

        public TrayItemAutomationState AutomationState { get; set; }

        public ICachedFile GetCachedFile() => File.Exists(this.FilePath) ? this : null;

        public override string ToString() => Path.GetFileName(this.FilePath);
    }
}
