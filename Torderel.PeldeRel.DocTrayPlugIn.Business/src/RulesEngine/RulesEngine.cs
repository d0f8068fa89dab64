/*
 * Holds an ordered list of rules for index masks and runs every rule whose IsTriggered accepts a
 * given context. Callers first fill the list through one of the Init methods or AddRule. They then
 * either call ExecuteRules directly with a trigger, or register a mask with AddTarget so that each
 * PropertyChanged event of the mask becomes a PropertyChanged-triggered context. IsEnabled
 * switches all execution off without touching the rule list or the subscriptions.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine
{
    /// <summary>
    /// Prüft ob Regeln ausgeführt werden müssen.
    /// </summary>
    [Service(typeof(IRulesEngine))]
    public sealed class RulesEngine : IRulesEngine
    {
        private readonly WorkItem workItem;

        /// <summary>
        /// Rules run in the order they were added and duplicates are kept, so calling both Init
        /// methods adds AreaFolderRegisterRule twice and it runs twice per matching context.
        /// </summary>
        private readonly IList<IRule> rules = new List<IRule>();

        private bool isEnabled = true;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="RulesEngine"/>-Klasse.
        /// </summary>
        public RulesEngine([ServiceDependency] WorkItem workItem)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, workItem))
            {
                this.workItem = workItem;
            }
        }

        public void InitRuleSetAssosication()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, this.workItem))
            {
                this.AddRule(new Rules.AreaFolderRegisterRule());
            }
        }

        public void InitRuleSetOffice()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, this.workItem))
            {
                // Order matters: earlier rules change the mask before later ones are asked whether
                // they are triggered, because the filter in ExecuteRules is evaluated lazily.
                this.AddRule(new Rules.IndexDataTypeAreaRule());
                this.AddRule(new Rules.LawfileTaxClientRule(this.workItem.RootWorkItem));
                this.AddRule(new AssignmentClientAndYearOfAssessmentRule());
                this.AddRule(new Rules.ResponsibleEmployeeRule(this.workItem.RootWorkItem));
                this.AddRule(new Rules.AreaFolderRegisterRule());
                this.AddRule(new Rules.ReferenceFileRule());
            }
        }

        public void AddTarget(IRuleDataProvider indexMaskPresentation)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, indexMaskPresentation))
            {
                if (indexMaskPresentation != null)
                {
                    // Removing first makes repeated AddTarget calls for the same mask idempotent,
                    // because removing a handler that is not attached does nothing.
                    indexMaskPresentation.PropertyChanged -= this.PropertyChanged;

                    indexMaskPresentation.PropertyChanged += this.PropertyChanged;
                }
            }
        }

        public bool RemoveTarget(IRuleDataProvider indexMaskPresentation)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, indexMaskPresentation))
            {
                if (indexMaskPresentation != null)
                {
                    indexMaskPresentation.PropertyChanged -= this.PropertyChanged;
                }

                Tracer.SetMethodReturnValue(true);
                // Always reports success, even for null or for a mask that was never subscribed.
                return true;
            }
        }

        public bool AddRule(IRule rule)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, rule))
            {
                this.rules.Add(rule);

                Tracer.SetMethodReturnValue(true);
                // Never rejects a rule, so the result is always true.
                return true;
            }
        }

        public void ExecuteRules(IRuleDataProvider targetObject, RuleTrigger trigger)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, targetObject, trigger))
            {
                if (this.isEnabled)
                {
                    IRuleContext context = new RuleContext
                                           {
                                               IndexMaskPresentation = targetObject,
                                               Trigger = trigger,
                                               PropertyChanged = string.Empty
                                           };

                    this.ExecuteRules(context);
                }
            }
        }

        /// <summary>
        /// Handler attached by AddTarget; a sender that is not an IRuleDataProvider yields a
        /// context with a null mask, which the shown rules answer with true and no change.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                IRuleContext context = new RuleContext
                                       {
                                           IndexMaskPresentation = sender as IRuleDataProvider,
                                           Trigger = RuleTrigger.PropertyChanged,
                                           PropertyChanged = e.PropertyName
                                       };

                // If a rule sets a mask property that raises PropertyChanged, this handler runs
                // again inside the outer ExecuteRules, so changes cascade, e.g. from register to
                // folder to area.
                this.ExecuteRules(context);
            }
        }

        public void ExecuteRules(IRuleContext context)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, context))
            {
                // Checked here as well, because this overload is public and is also reached from
                // the PropertyChanged handler.
                if (this.isEnabled)
                {
                    // Where is lazy: each rule's IsTriggered is asked only after all earlier
                    // triggered rules have executed.
                    foreach (IRule rule in this.rules.Where(rule => rule.IsTriggered(context)))
                    {
                        rule.Execute(context);
                    }
                }
            }
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob Regeln ausgeführt werden.
        /// Sofern diese Eigenschaft nicht <code>true</code> ist, werden keine Regeln ausgeführt.
        /// </summary>
        public bool IsEnabled 
        {
            get
            {
                return this.isEnabled;
            }

            set
            {
                this.isEnabled = value;
            }
        }
    }
}
