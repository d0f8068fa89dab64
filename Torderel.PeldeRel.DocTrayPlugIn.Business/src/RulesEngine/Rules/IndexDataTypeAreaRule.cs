/*
 * Chooses a default archive area from the selected index data type, both when the mask is
 * initialized and whenever SelectedIndexDataType changes. TAXCLIENT prefers the area with ID
 * TAX_CLIENT_AREA_ID, and LAWFILE prefers the area with ID LAW_FILE_AREA_ID. Each replaces only an
 * empty selection or the other of these two areas, so any other area the user picked is kept.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.Framework.Diagnostics;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine.Rules
{
    internal sealed class IndexDataTypeAreaRule : IRule
    {
        /// <summary>
        /// Compared as strings against IBereich.ID in the mask's area list.
        /// </summary>
        private const string TAX_CLIENT_AREA_ID = "1";

        private const string LAW_FILE_AREA_ID = "33";

        public bool IsTriggered(IRuleContext ruleContext)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
            {
                // Initialization triggers the rule without any property name, so the default is
                // applied once when the mask is first filled.
                bool result = ruleContext.Trigger == RuleTrigger.Initialization ||
                              (ruleContext.Trigger == RuleTrigger.PropertyChanged &&
                               ruleContext.PropertyChanged.Equals("SelectedIndexDataType"));
                Tracer.SetMethodReturnValue(result);
                return result;
            }
        }
   
        public bool Execute(IRuleContext ruleContext)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
            {
                var indexMaskPresentation = ruleContext.IndexMaskPresentation as Presentation.IIndexMaskPresentation;

                if (indexMaskPresentation == null)
                {
                    if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Verbose, Namespace.TraceCategory))
                    {
                        Tracer.Verbose(Namespace.TraceCategory, "ruleContext.IndexMaskPresentation == null");
                    }

                    Tracer.SetMethodReturnValue(true);
                    return true;
                }

                // Both areas are looked up only in the mask's own list; if an area is absent, its
                // case below does nothing and the rule returns false.
                var area = indexMaskPresentation.Bereich
                                                .Where(b => b.ID == TAX_CLIENT_AREA_ID)
                                                .FirstOrDefault();

                var lawFileArea = indexMaskPresentation.Bereich
                .Where(b => b.ID == LAW_FILE_AREA_ID)
                .FirstOrDefault();

                switch (indexMaskPresentation.SelectedIndexDataType)
                {
                    case "TAXCLIENT":
                        if (area != null)
                        {
                            // Example: selection "33" with type TAXCLIENT becomes "1" and returns
                            // true; selection "5" stays and returns false, since the result tells
                            // whether the tax-client area is selected afterwards.
                            if (string.IsNullOrEmpty(indexMaskPresentation.SelectedBereich) ||
                                (lawFileArea != null && indexMaskPresentation.SelectedBereich == lawFileArea.ID))
                            {
                                indexMaskPresentation.SelectedBereich = area.ID;
                            }
                            var result = indexMaskPresentation.SelectedBereich == area.ID;
                            Tracer.SetMethodReturnValue(result);
                            return result;
                        }

                        break;
                    case "LAWFILE":
                        if (lawFileArea != null)
                        {
                            // Mirror of the TAXCLIENT case: only an empty selection or the
                            // tax-client area is replaced.
                            if (string.IsNullOrEmpty(indexMaskPresentation.SelectedBereich) ||
                                (area != null && indexMaskPresentation.SelectedBereich == area.ID))
                            {
                                indexMaskPresentation.SelectedBereich = lawFileArea.ID;
                            }

                            var result = indexMaskPresentation.SelectedBereich == lawFileArea.ID;
                            Tracer.SetMethodReturnValue(result);
                            return result;
                        }
                        break;
                    
                }

                // Any other data type, including null, leaves the area untouched and returns
                // false.
                Tracer.SetMethodReturnValue(false);
                return false;
            }
        }
    }
}
