namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Interface um die notwendigen Informationen der zugehörigen DatenObjekte zu den Regeln zu bekommen.
    /// </summary>
    public interface IRuleContext
    {
        /// <summary>
        /// Presentationobjekt der Indexmaske.
        /// </summary>
        IRuleDataProvider IndexMaskPresentation { get; }

        /// <summary>
        /// Bestimmt welche Regeln angewendet werden sollen.
        /// </summary>
        RuleTrigger Trigger { get; }

        /// <summary>
        /// Der Name der veränderten PorpertiesSated.
        /// </summary>
        string PropertyChanged { get; }
    }
}
