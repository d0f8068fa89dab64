/*
 * Carries one rule evaluation's target mask, trigger and changed property name; only code in this
 * assembly can set them.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine
{
    internal sealed class RuleContext : IRuleContext
    {
        public IRuleDataProvider IndexMaskPresentation
        {
            get;
            internal set;
        }
        
        public RuleTrigger Trigger
        {
            get;
            internal set;
        }

        public string PropertyChanged
        {
            get;
            internal set;
        }
    }
}
