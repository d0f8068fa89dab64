namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Interface zur ermöglichung der Umsetzung von verschiedenen Regeln.
    /// </summary>
    public interface IRule
    {
        /// <summary>
        /// Wird benutzt, um das Ausführen einer Regel noch zu stoppen.
        /// </summary>
        /// <param name="ruleContext">Der Kontext innerhalb dessen die Regel angewandt werden soll.</param>
        /// <returns>Resultat, ob die Regel anwendbar ist und fortgesetzt werden soll.</returns>
        bool IsTriggered(IRuleContext ruleContext);

        /// <summary>
        /// Methode um Regeln anzuwenden.
        /// </summary>
        /// <param name="ruleContext">Der Kontext, auf den die Regel angewandt werden soll.</param>
        /// <returns>Resultat, ob die Regel erfolgreich angewendet wurde.</returns>
        bool Execute(IRuleContext ruleContext);
    }
}
