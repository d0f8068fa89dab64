// The document tray's public contract (project's own), written from its implementation (002's DocTrayViewerExtension,
// registered as a work item under this type): what the tray's viewer asks a plug-in for its live text recognition.
namespace PeldeRel.Dokumentekorb.Public
{
    using System.Collections.Generic;

    public interface IDocTrayViewerExtension
    {
        /// <summary>The plug-in's live-recognition targets: target id and the caption the viewer shows for it.</summary>
        IDictionary<string, string> GetLiveOcrTargets();

        /// <summary>The text the viewer recognised in the area the user marked for a target.</summary>
        void ProcessLiveOcrResult(string targetId, string content);
    }
}
