/*
 * Contract for an engine that links IRuleDataProvider targets to IRule instances. Callers register
 * targets with AddTarget and rules with AddRule, then call ExecuteRules with a RuleTrigger. Each
 * rule receives an IRuleContext carrying the target, the trigger and the changed property name,
 * and exposes IsTriggered to decide whether it applies and Execute to apply it. RuleTrigger values
 * are distinct bits, so Always (1 | 2 | 4 = 7) shares a set bit with each single trigger.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// RegelEngine Methodenzugiff.
    /// </summary>
    public interface IRulesEngine
    {
        /// <summary>
        /// Anwenden einer Regel auf ein Ziel, wenn sich ein Property des Objektes ändert.
        /// </summary>
        void InitRuleSetAssosication();

        /// <summary>
        /// Anwenden einer Regel auf ein Ziel, wenn Office-Dokumente per PostIt aufgerufen werden.
        /// </summary>
        void InitRuleSetOffice();

        /// <summary>
        /// Hinzufügen einer "beschreibbaren" Regel.
        /// </summary>
        /// <param name="indexMaskPresentation">Objekt, welches die Regel auslöst, wenn sich eine Property verändert.</param>
        void AddTarget(IRuleDataProvider indexMaskPresentation);

        /// <summary>
        /// Entfernen einer "beschreibbaren" Regel.
        /// </summary>
        /// <param name="indexMaskPresentation">Objekt, das aus der Regelliste entfernt werden soll.</param>
        /// <returns>Erfolgsindikator ob die Regel entfernet wurde.</returns>
        bool RemoveTarget(IRuleDataProvider indexMaskPresentation);

        /// <summary>
        /// Hinzufügen einer "ausführbaren" Regel.
        /// </summary>
        /// <param name="rule">Hängt am Objekt, welches die Änderung auslöst.</param>
        bool AddRule(IRule rule);

        /// <summary>
        /// Methode um Regeln anzuwenden, welche anschließend mit den ueberwachten Objekten arbeiten.
        /// </summary>
        /// <param name="targetObject">Ueberwachtes Objekt der Regel, welches auch das IRuleContext verändert.</param>
        /// <param name="trigger">Ausloeser der Regeln.</param>
        void ExecuteRules(IRuleDataProvider targetObject, RuleTrigger trigger);

        /// <summary>
        /// Boolean switch that callers can read and set on the engine as a whole.
        /// </summary>
        bool IsEnabled { get; set; }
    }

    /// <summary>
    /// Kontrolle der RegelEngine bezueglich des Zeitverhaltens 
    /// </summary>
    public enum RuleTrigger
    {
        /// <summary>
        /// Regel setzt bei keinem Event an.
        /// </summary>
        None = 0,
        /// <summary>
        /// Regel setzt nach der Initialisierung ein.
        /// </summary>
        AfterInit = 1,
        /// <summary>
        /// Regel setzt ein, wenn sich eine Property veraendert.
        /// </summary>
        OnPropertyChanged = 2,
        /// <summary>
        /// Regel setzt ein, wenn MethodeAbzrufen wird.
        /// </summary>
        Manual = 4,
        /// <summary>
        /// Regel setzt immer ein.
        /// </summary>
        Always = AfterInit | OnPropertyChanged | Manual,
        /// <summary>
        /// Regel setzt ein, wenn neue Indexdaten fuer PFB-Dokumente erstellt werden.
        /// </summary>
        CreateNewIndexDataPFB = 8,
        Initialization = AfterInit,
        Load = AfterInit,
        PropertyChanged = OnPropertyChanged,
        AfterPropertyChanged = OnPropertyChanged
    }
}
