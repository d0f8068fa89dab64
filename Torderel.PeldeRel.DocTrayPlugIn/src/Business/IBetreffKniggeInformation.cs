// The document tray plug-in's contract (project's own), written from its callers (002, 069, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.Collections.Generic;
    using global::PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.Extenders;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;

    /// <summary>What the subject builder (Betreff-Knigge) reads of a filing mask: the subject rules, the chosen one, the index data type and the mail direction.</summary>
    public interface IBetreffKniggeInformation
    {
        MailType MailAction { get; }

        string SelectedIndexDataType { get; }

        string SelectedTopicRule { get; }

        IList<IBetreffKnigge> TopicRules { get; }

        IEnumerable<TExtender> GetActiveExtenders<TExtender>() where TExtender : class, IExtender;
    }
}
