// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using Torderel.Framework.Extenders;

    /// <summary>An extender that adds fields to a filing mask (accounting, contracts, ...); the subject builder sets its fields by rule.</summary>
    public interface IIndexMaskPresentationExtender : IExtender
    {
        /// <summary>The extender's name; its Visible changes reach the view under it.</summary>
        string Key { get; }

        /// <summary>Sets the extender's property of that name to a subject rule's value.</summary>
        void SetValueByRule(string propertyName, object value);
    }
}
