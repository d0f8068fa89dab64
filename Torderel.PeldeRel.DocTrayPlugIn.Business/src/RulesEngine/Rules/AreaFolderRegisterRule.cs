/*
 * Keeps the index mask's selections consistent upward along register, folder and area, acting only
 * on masks that implement IRuleAreaFolderRegisterDataProvider.
 */
using Torderel.Framework.Diagnostics;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine.Rules
{
    internal sealed class AreaFolderRegisterRule : IRule
    {
        public bool IsTriggered(IRuleContext ruleContext)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
            {
                // PropertyChanged must not be null here; the engine supplies an empty string for
                // triggers that are not property changes.
                bool result = ruleContext.Trigger == RuleTrigger.PropertyChanged &&
                              (ruleContext.PropertyChanged.Equals("SelectedOrdner") ||
                              ruleContext.PropertyChanged.Equals("SelectedRegister"));

                Tracer.SetMethodReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Wechselt der Benutzer in der Indexmaske das Register, wird der Ordner aktualisiert; wechselt er den Ordner, wird der Bereich aktualisiert.
        /// Wird sowohl bei Office, als auch bei allen anderen Anwendungen aufgerufen.
        /// </summary>
        public bool Execute(IRuleContext ruleContext)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
            {
                var indexMaskPresentation = ruleContext.IndexMaskPresentation as IRuleAreaFolderRegisterDataProvider;

                // A mask without the area/folder/register interface counts as success, so nothing
                // changes and no error surfaces.
                if (indexMaskPresentation == null)
                {
                    if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Verbose, Namespace.TraceCategory))
                    {
                        Tracer.Verbose(Namespace.TraceCategory, "ruleContext.IndexMaskPresentation == null");
                    }

                    Tracer.SetMethodReturnValue(true);
                    return true;
                }

                if (ruleContext.PropertyChanged == "SelectedRegister" && !string.IsNullOrEmpty(indexMaskPresentation.SelectedRegister))
                {
                    // Looks the selected ID up in the mask's own register list; an ID missing from
                    // that list changes nothing, and the method ends with false.
                    var selectedRegister = indexMaskPresentation.Register
                           .Where(r => r.ID == indexMaskPresentation.SelectedRegister)
                           .FirstOrDefault();

                    if (selectedRegister != null)
                    {
                        // Sets only the folder; the area follows when the mask reports this change
                        // as a SelectedOrdner PropertyChanged and the engine runs this rule again.
                        indexMaskPresentation.SelectedOrdner = selectedRegister.Ordner_Link_ID;
                        // Reads the property back, so the result is false if the mask did not keep
                        // the folder ID; e.g. a register with Ordner_Link_ID "O2" gives true only
                        // when SelectedOrdner then returns "O2".
                        var result = indexMaskPresentation.SelectedOrdner == selectedRegister.Ordner_Link_ID;
                        Tracer.SetMethodReturnValue(result);
                        return result;
                    }
                }

                if (ruleContext.PropertyChanged == "SelectedOrdner" && !string.IsNullOrEmpty(indexMaskPresentation.SelectedOrdner))
                {
                    var selectedFolder = indexMaskPresentation.Ordner
                                                              .FirstOrDefault(o => o.ID == indexMaskPresentation.SelectedOrdner);

                    if (selectedFolder != null)
                    {
                        // Folders link to their area through Link_ID, the same link the token
                        // provider uses to filter folders by area.
                        indexMaskPresentation.SelectedBereich = selectedFolder.Link_ID;
                        var result = indexMaskPresentation.SelectedBereich == selectedFolder.Link_ID;
                        Tracer.SetMethodReturnValue(result);
                        return result;
                    }
                }

                // Reached for an empty selection, an unknown ID, or a property name that neither
                // branch handles.
                Tracer.SetMethodReturnValue(false);
                return false;
            }
        }
    }
}
