/*
 * Fills a document's index form from the selected subject rule and builds the subject line from a
 * pattern of field tokens and quoted literals joined by plus signs. SetFields walks the mapping
 * table chosen for the form's data type and mail action. It copies rule values into form
 * properties by reflection, either directly or through list lookups, and builds the subject
 * through EvaluateFormatRule, keeping the result in lastTopic. UpdateRules later rebuilds the
 * subject only while it still matches lastTopic, so SetFields is expected to run first, and
 * SetExtenderFields hands the mappings marked Extender to the form's extenders. Field tokens are
 * resolved through the DmsToDkMappingTable mapping by ReplaceFieldsWithValues. Installation
 * settings are read once and cached; they choose the fallback pattern, whether empty rule values
 * are applied, whether filled fields are overwritten and how the VJ/VM part is reduced.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.BetreffKnigge {
  using System.Collections.Generic;
  using System;
  using System.Linq;
  using System.Reflection;
  using System.Text;
  using System.Text.RegularExpressions;
  using Torderel.PeldeRel.Data.Saperion;
  using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
  using Torderel.PeldeRel.DocTrayPlugIn.Data;
  using Torderel.PeldeRel.DocTrayPlugIn.Interface;
  using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;
  using static Torderel.PeldeRel.DocTrayPlugIn.Interface.OfficeComponent;
  using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
  using Namespace = Torderel.PeldeRel.DocTrayPlugIn.Interface.Namespace;
  using Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.BetreffKnigge.Setup;
  using global::PeldeRel.Dokumentekorb.Public;
  using Torderel.Framework;
  using Torderel.Framework.ConfigurationModel;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.Diagnostics.RealTimeTracing;
  using Torderel.Framework.Events.ConfigurationModel;
  using Torderel.Framework.Extenders;
  using Torderel.Framework.ObjectBuilder;
  using Torderel.Framework.PlugInModel;
  using Torderel.Framework.ServiceModel;
  using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;

  /// <summary>
  /// Manager for 'BetreffKnigge'
  /// </summary>
  [Service(typeof(IBetreffKniggeManager))]
  public sealed class BetreffKniggeManager : IBetreffKniggeManager {

    /// <summary>
    /// Setup that maps data types, mail actions and DMS field names to form properties. The methods
    /// below read this field directly, so it must already have been set through Setup or a
    /// configuration context before they run.
    /// </summary>
    private BetreffKniggeManagerSetup setup;
    /// <summary>
    /// Subject last written by this manager. SetFields clears it, each subject mapping stores its
    /// result here, and UpdateRules compares it with the form's current subject to tell a generated
    /// subject from one the user has typed.
    /// </summary>
    private string lastTopic;

    /// <summary>
    /// Fallback pattern for association environments: the extension, a literal space, then WI_BEZ,
    /// with no VJ/VM part.
    /// </summary>
    private const string FALLBACK_RULE_BO = "BETREFF_EXT+\" \"+WI_BEZ";
    /// <summary>
    /// Default fallback outside association environments; it places the VJ/VM pair between the
    /// extension and WI_BEZ.
    /// </summary>
    private const string FALLBACK_RULE_NEW = "BETREFF_EXT+\" \"+VJ+\"/\"+VM+\" \"+WI_BEZ";
    /// <summary>
    /// Fallback used when UseOldFormattingRule reads TRUE; it places the VJ/VM pair after WI_BEZ.
    /// </summary>
    private const string FALLBACK_RULE_OLD = "BETREFF_EXT+\" \"+WI_BEZ+\" \"+VJ+\"/\"+VM";
    /// <summary>
    /// Matches the segment VJ+"/"+VM inside a pattern, allowing whitespace around the plus signs
    /// and before the slash, so ClearStandardFormatRule can drop or shorten the whole pair at once.
    /// </summary>
    private const string REGEX = @"(VJ[\s]*[\+][\s]*[\""][\s]*[/][\""][\s]*[\+][\s]*VM)";

    /// <summary>
    /// Used by CheckKzDisableBetreff and ReadStandardFormatRule to read the TORDEREL
    /// MaskControlSetting section.
    /// </summary>
    private readonly ISaperionAccessController saperionAccessController;

    private readonly IInstalledEnvironmentManager installedEnvironmentManager;

    /// <summary>
    /// Each of these nullable fields caches a lookup: null means not yet computed. Every value is
    /// therefore read once per manager instance, and later changes to the setting are not seen.
    /// </summary>
    private bool? disabled;

    private bool? isAssociationEnvironment;

    /// <summary>
    /// Derived from isAssociationEnvironment; it is true outside association environments.
    /// </summary>
    private bool? useEmptyOrNullStandardValue;

    /// <summary>
    /// Derived from isAssociationEnvironment; it is true outside association environments.
    /// </summary>
    private bool? replaceExistingValueWithStandardValue;

    /// <summary>
    /// Cached standard subject pattern. An empty value means not yet read, so
    /// ReadStandardFormatRule reads again for as long as the field stays empty.
    /// </summary>
    private string _standardFormatRule = string.Empty;

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BetreffKniggeManager"/> class.
    /// </summary>
    /// <param name="saperionAccessController">The saperion access controller.</param>
    /// <param name="installedEnvironmentManager">The installed environment manager.</param>
    [InjectionConstructor]
    public BetreffKniggeManager([ServiceDependency] ISaperionAccessController saperionAccessController, [ServiceDependency] IInstalledEnvironmentManager installedEnvironmentManager) {
      using (Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, this, saperionAccessController, installedEnvironmentManager)) {
        this.saperionAccessController = saperionAccessController;
        this.installedEnvironmentManager = installedEnvironmentManager;
      }
    }

    #endregion

    #region BetreffKniggeManagerSetup Load

    /// <summary>
    /// Gets or sets the setup.
    /// </summary>
    /// <value>
    /// The manager configuration.
    /// </value>
    [ConfigurationDependency(typeof(BetreffKniggeManagerSetup), NotPresentBehavior = NotPresentBehavior.ReturnNull)]
    public BetreffKniggeManagerSetup Setup {
      // Lazily creates an empty setup when none was supplied, so the getter never returns null.
      // Configuration may pass null to the setter, and the field then stays null until this getter
      // runs.
      get { return this.setup ?? (this.setup = new BetreffKniggeManagerSetup()); }
      set {
        this.setup = value;
        this.LoadSetup(this.setup);
      }
    }

    /// <summary>
    /// Called when [configuration context added].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="ConfigurationContextEventArgs"/> instance containing the event data.</param>
    [OnConfigurationContextAdded]
    public void OnConfigurationContextAdded(object sender, ConfigurationContextEventArgs eventArgs) {
      // Only a configuration manager sent as sender can supply the new context. A setup read from
      // that context replaces the current one; a context without a setup leaves the current one in
      // place.
      Guard.ArgumentNotNull(eventArgs, "eventArgs");
      var mgr = sender as IConfigurationManager;
      if (mgr != null) {
        BetreffKniggeManagerSetup verify;
        mgr.TryRead(out verify, eventArgs.ConfigurationContext);
        if (verify != null) {
          this.LoadSetup(verify);
        }
      }
    }

    /// <summary>
    /// Loads the setup.
    /// </summary>
    /// <param name="betreffKniggeManagerSetup">The betreff knigge manager setup.</param>
    private void LoadSetup(BetreffKniggeManagerSetup betreffKniggeManagerSetup) {
      using (Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, this)) {
        this.setup = betreffKniggeManagerSetup;
      }
    }

    /// <summary>
    /// Checks the Kz Disable Betreff.
    /// </summary>
    /// <returns>
    /// bool
    /// </returns>
    public bool CheckKzDisableBetreff() {
      // Computed once. The result stays false when there is no access controller, and becomes true
      // only when DisableBetreff reads TRUE in any letter case. The string TRUE is passed as the
      // third argument of the read.
      if (!this.disabled.HasValue) {
        using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
          //Standard ist false
          this.disabled = false;
          if (this.saperionAccessController != null) {
            var saperionSettingForDisableBetreff = this.saperionAccessController.ReadString("TORDEREL MaskControlSetting", "DisableBetreff", "TRUE");
            if (!string.IsNullOrEmpty(saperionSettingForDisableBetreff) && saperionSettingForDisableBetreff.ToUpper().Equals("TRUE")) {
              this.disabled = true;
            }
          }
          Tracer.SetMethodReturnValue(trace, this.disabled);
        }
      }

      return this.disabled.Value;
    }

    private bool CheckIsAssociationEnvironment() {
      if (!this.isAssociationEnvironment.HasValue) {
        using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
          // This environment check drives both cached switches below, the choice of fallback
          // pattern and how the VJ/VM segment is cleared.
          this.isAssociationEnvironment = this.installedEnvironmentManager.GetInstalledEnvironment().IsKammernUndVerbaende;
          Tracer.SetMethodReturnValue(trace, this.isAssociationEnvironment);
        }
      }

      return this.isAssociationEnvironment.Value;
    }

    private bool UseEmptyOrNullStandardValue() {
      if (!this.useEmptyOrNullStandardValue.HasValue) {
        using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
          // Outside an association environment, empty rule values are applied as well; inside one,
          // only non-empty values are applied (see CheckValueFromRuleAllowed).
          this.useEmptyOrNullStandardValue = !this.CheckIsAssociationEnvironment();
          Tracer.SetMethodReturnValue(trace, this.useEmptyOrNullStandardValue);
        }
      }

      return this.useEmptyOrNullStandardValue.Value;
    }

    private bool ReplaceExistingValueWithStandardValue() {
      if (!this.replaceExistingValueWithStandardValue.HasValue) {
        using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
          // Outside an association environment, existing form values are overwritten; inside one,
          // only empty form fields are filled (see CheckSetFieldToIndexMaskAllowed).
          this.replaceExistingValueWithStandardValue = !this.CheckIsAssociationEnvironment();
          Tracer.SetMethodReturnValue(trace, this.replaceExistingValueWithStandardValue);
        }
      }

      return this.replaceExistingValueWithStandardValue.Value;
    }

    /// <summary>
    /// Updates all BM relevant controls on the mask with the default rules.
    /// Sets the field values!
    /// </summary>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    public void UpdateRules(IBetreffKniggeInformation indexMaskPresentation) {
      using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
        // With zero or one topic rule, the method returns without touching the form.
        if (indexMaskPresentation.TopicRules.Count <= 1) {
          return;
        }

        var ruleId = indexMaskPresentation.SelectedTopicRule;
        // FirstOrDefault gives null when no rule carries the selected ID; the combined check below
        // then skips all work.
        var selectedRuleSet = indexMaskPresentation.TopicRules.FirstOrDefault(c => c.ID == ruleId);


        BetreffKniggeManagerTablesSetup tableMappingSetup;
        // The table key joins the data type with the mail action's string form; for example, data
        // type X and action Y give the key XY. When no table has that key, the Default table is
        // used instead.
        var key = indexMaskPresentation.SelectedIndexDataType + Convert.ToString(indexMaskPresentation.MailAction);
        var tableFound = this.setup.Tables.TryGetValue(key, out tableMappingSetup);

        if (!tableFound) {
          tableFound = this.setup.Tables.TryGetValue("Default", out tableMappingSetup);
        }

        if ((selectedRuleSet != null) && (!string.IsNullOrEmpty(selectedRuleSet.ID)) && tableFound) {
          Type sourceType = indexMaskPresentation.GetType();

          // Only mappings flagged IsRule act here. Each DataSourceName must name a public property
          // of the rule object.
          foreach (var mrs in tableMappingSetup.Mappings) {
            var newValue = selectedRuleSet.GetType().GetProperty(mrs.DataSourceName).GetValue(selectedRuleSet, null);
            // A non-empty rule value is itself the subject pattern. An empty one falls back to the
            // standard pattern in the branch below.
            if (mrs.IsRule && !string.IsNullOrEmpty(Convert.ToString(newValue))) {
              var prop = sourceType.GetProperty(mrs.TargetPropertyToSet);
              var currentTopicValue = Convert.ToString(prop.GetValue(indexMaskPresentation, null));

              // With no remembered subject, the current one is taken as the baseline, so the
              // comparison below succeeds.
              if (string.IsNullOrEmpty(this.lastTopic)) {
                this.lastTopic = currentTopicValue;
              }

              // The subject is rebuilt only when it still equals the last generated one or is
              // empty. For example, lastTopic 'X Y' with field 'X Y' is rebuilt, while a field the
              // user changed to 'Z' is left alone.
              if ((string.Compare(this.lastTopic, currentTopicValue) == 0) || string.IsNullOrEmpty(currentTopicValue)) {
                var evaluateTopic = this.EvaluateFormatRule(this.lastTopic, Convert.ToString(newValue), indexMaskPresentation, selectedRuleSet);
                // The new subject becomes the baseline for the next UpdateRules call.
                this.lastTopic = evaluateTopic;
                prop.SetValue(indexMaskPresentation, evaluateTopic, null);
              }
            }
            else if (mrs.IsRule && string.IsNullOrEmpty(Convert.ToString(newValue))) {
              var prop = sourceType.GetProperty(mrs.TargetPropertyToSet);
              var currentTopicValue = Convert.ToString(prop.GetValue(indexMaskPresentation, null));

              if (string.IsNullOrEmpty(this.lastTopic)) {
                this.lastTopic = currentTopicValue;
              }

              // Same comparison as above, but the pattern comes from the installation setting or
              // from the fallback.
              if ((string.Compare(this.lastTopic, currentTopicValue) == 0) || string.IsNullOrEmpty(currentTopicValue)) {
                var evaluateTopic = this.EvaluateFormatRule(this.lastTopic, this.ReadStandardFormatRule(), indexMaskPresentation, selectedRuleSet);
                this.lastTopic = evaluateTopic;
                prop.SetValue(indexMaskPresentation, evaluateTopic, null);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Picks the fallback pattern that ReadStandardFormatRule passes to the
    /// AlternativeFormattingRule read.
    /// </summary>
    private string GetFallbackRule(bool newRule) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
        string returnValue;

        // Association environments always get the pattern without VJ/VM, whatever newRule says.
        if (this.CheckIsAssociationEnvironment()) {
          returnValue = FALLBACK_RULE_BO;
        }
        else {
          returnValue = newRule ? FALLBACK_RULE_NEW : FALLBACK_RULE_OLD;
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    private string ReadStandardFormatRule() {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
        // Read once and kept. UseOldFormattingRule decides which fallback is passed to the
        // AlternativeFormattingRule read; any value other than TRUE, in any letter case, selects
        // the new ordering.
        if (string.IsNullOrEmpty(this._standardFormatRule)) {
          if (this.saperionAccessController.ReadCachedString("TORDEREL MaskControlSetting", "UseOldFormattingRule", "FALSE", true).ToUpper() == "TRUE") {
            this._standardFormatRule = this.saperionAccessController.ReadCachedString("TORDEREL MaskControlSetting", "AlternativeFormattingRule", this.GetFallbackRule(false), true);

            if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Debug, Namespace.TraceCategory)) {
              Tracer.Information(Namespace.TraceCategory, "[TORDEREL MaskControlSetting] UseOldFormattingRule==FALSE");
            }
          }
          else {
            this._standardFormatRule = this.saperionAccessController.ReadCachedString("TORDEREL MaskControlSetting", "AlternativeFormattingRule", this.GetFallbackRule(true), true);
          }
        }

        Tracer.SetMethodReturnValue(trace, this._standardFormatRule);

        return this._standardFormatRule;
      }
    }

    /// <summary>
    /// Passes every mapping whose TargetName is Extender to each active extender of the form,
    /// covering the mappings that SetFields skips. The table here is chosen by the mail action's
    /// string form alone.
    /// </summary>
    public void SetExtenderFields(IBetreffKniggeInformation indexMaskPresentation) {
      using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
        var ruleId = indexMaskPresentation.SelectedTopicRule;
        var selectedRuleSet = indexMaskPresentation.TopicRules.FirstOrDefault(c => c.ID == ruleId);

        BetreffKniggeManagerTablesSetup tableMappingSetup;

        var key = Convert.ToString(indexMaskPresentation.MailAction);
        var tableFound = this.setup.Tables.TryGetValue(key, out tableMappingSetup);
        if (!tableFound) {
          tableFound = this.setup.Tables.TryGetValue("Default", out tableMappingSetup);
        }

        if ((selectedRuleSet != null) && (!string.IsNullOrEmpty(selectedRuleSet.ID)) && tableFound) {
          foreach (var mrs in tableMappingSetup.Mappings) {
            if (mrs.TargetName == "Extender") {
              // The raw rule value is passed on unformatted. Each extender receives the target
              // property name and applies the value itself.
              var value = selectedRuleSet.GetType().GetProperty(mrs.DataSourceName).GetValue(selectedRuleSet, null);

              using (var scope = new TraceScope(BusinessModule.SetFieldsAtExtenders, "Felder der Indexmaske bei den Extendern setzen")) {
                foreach (IIndexMaskPresentationExtender extender in indexMaskPresentation.GetActiveExtenders<IIndexMaskPresentationExtender>()) {
                  extender.SetValueByRule(mrs.TargetPropertyToSet, value);
                }

                scope.Done();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Updates the presentation object by using the setup.
    /// </summary>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    public void SetFields(IBetreffKniggeInformation indexMaskPresentation) {
      using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
        using (var scope = new TraceScope(BusinessModule.SetFields, "Betreffknigge ausführen")) {
          // Resetting lastTopic makes the subject mappings below start from an empty subject and
          // gives UpdateRules a fresh baseline.
          this.lastTopic = string.Empty;

          // Without a form or a selected rule ID, the method returns before the trace scope is
          // marked done.
          if (indexMaskPresentation == null || string.IsNullOrEmpty(indexMaskPresentation.SelectedTopicRule)) {
            return;
          }

          var ruleId = indexMaskPresentation.SelectedTopicRule;
          var selectedRuleSet = indexMaskPresentation.TopicRules.FirstOrDefault(c => c.ID == ruleId);

          BetreffKniggeManagerTablesSetup tableMappingSetup;

          // Same table selection as in UpdateRules: the data type plus the mail action first, then
          // Default.
          var key = indexMaskPresentation.SelectedIndexDataType + Convert.ToString(indexMaskPresentation.MailAction);
          var tableFound = this.setup.Tables.TryGetValue(key, out tableMappingSetup);
          if (!tableFound) {
            tableFound = this.setup.Tables.TryGetValue("Default", out tableMappingSetup);
          }

          if ((selectedRuleSet != null) && (!string.IsNullOrEmpty(selectedRuleSet.ID)) && tableFound) {
            foreach (var mrs in tableMappingSetup.Mappings) {
              // Inbound and outbound mappings are skipped while the rule's matching communication
              // status is off.
              if (mrs.DataSourceName.StartsWith("InboundCommunication_") && !selectedRuleSet.InboundCommunication_Status) {
                continue;
              }

              if (mrs.DataSourceName.StartsWith("OutboundCommunication_") && !selectedRuleSet.OutboundCommunication_Status) {
                continue;
              }

              if (mrs.TargetName == "Extender") {
                ////
                //// Betreffknigge eigene Erweiterung der Regelauswertung bei einer Implementierung
                //// Im Mapping mit 'TargetName' = 'Extender' eintragen
                ////
                continue;
              }

              Type sourceType = indexMaskPresentation.GetType();
              // The target may be a dotted path, and its kind chooses the branch. A generic,
              // list-valued property leads to a lookup; a plain property is set directly; no
              // property at all marks a subject mapping.
              PropertyInfo target = GetPropertyInfoForPath(indexMaskPresentation, mrs.TargetName);

              // List branch: the rule holds a display text. The list entry showing that text is
              // looked up, and its value is written to TargetPropertyToSet.
              if (target != null && target.PropertyType.IsGenericType) {
                try {
                  var result = GetValueForPath(indexMaskPresentation, mrs.TargetName);
                  List<object> results = new List<object>();
                  // If the list is not an IEnumerable<object>, as with a list of value types, the
                  // cast yields null and AddRange throws into the catch below.
                  results.AddRange(result as IEnumerable<object>);

                  object SelectedEntry = null;
                  var value = Convert.ToString(selectedRuleSet.GetType().GetProperty(mrs.DataSourceName).GetValue(selectedRuleSet, null));

                  // With empty values allowed, an empty rule value still goes on to the lookup.
                  // Unless some entry displays empty text, the lookup finds nothing and the target
                  // is cleared in the else branch.
                  if (this.CheckValueFromRuleAllowed(value)) {
                    foreach (var res in results) {
                      // Entries are matched by comparing the string form of their
                      // TargetNameDisplay property with the rule value; the first match wins.
                      if (Convert.ToString(res.GetType().GetProperty(mrs.TargetNameDisplay).GetValue(res, null)) == value) {
                        SelectedEntry = res;
                        break;
                      }
                    }

                    if (SelectedEntry == null) {
                      Tracer.Error(Namespace.TraceCategory, "SetFields: Ungültiger Wert in Rule! {0};DataSourceName={1},Value={2}", selectedRuleSet, mrs.DataSourceName, value);
                    }

                    // With no match, GetValueForPath receives null and returns null, so the else
                    // branch below runs.
                    var valueForTarget = GetValueForPath(SelectedEntry, mrs.TargetNameValue);

                    // A matched entry whose value is empty is handled like no match.
                    if (SelectedEntry != null && !string.IsNullOrEmpty(Convert.ToString(valueForTarget))) {
                      if (this.CheckSetFieldToIndexMaskAllowed(indexMaskPresentation, mrs)) {
                        SetValueForPath(indexMaskPresentation, mrs.TargetPropertyToSet, valueForTarget);
                      }
                    }
                    else {
                      // Clearing the target is subject to the same two settings as writing a
                      // value.
                      if (this.CheckValueFromRuleAllowed(null)) {
                        if (this.CheckSetFieldToIndexMaskAllowed(indexMaskPresentation, mrs)) {
                          SetValueForPath(indexMaskPresentation, mrs.TargetPropertyToSet, null);
                        }
                      }
                      else {
                        Tracer.Information(Namespace.TraceCategory, "SetFields: Leere Vorgabe wird nicht berücksichtigt. value not in list! DataSourceName: {0}", mrs.DataSourceName);
                      }
                    }
                  }
                  else {
                    Tracer.Information(Namespace.TraceCategory, "SetFields: Leere Vorgabe wird nicht berücksichtigt. DataSourceName: {0}", mrs.DataSourceName);
                  }
                }
                catch (Exception ex) {
                  var message = string.Format("Exception bei SetFields: {0}; BetreffKniggeManagerMappingSetup: {1}", selectedRuleSet, mrs);
                  Tracer.Error(Namespace.TraceCategory, ex, message);

                  // After a failure, the target is cleared when both settings allow it.
                  if (this.CheckValueFromRuleAllowed(null) && this.CheckSetFieldToIndexMaskAllowed(indexMaskPresentation, mrs)) {
                    SetValueForPath(indexMaskPresentation, mrs.TargetPropertyToSet, null);
                  }

                  // Only exceptions the helper classes as system exceptions propagate. Others are
                  // logged, and the loop goes on with the next mapping.
                  if (DocTrayExceptionHelper.IsSystemException(ex)) {
                    throw;
                  }
                }
              }
              else if (target != null && !target.PropertyType.IsGenericType) {
                // The property found for the path is set on the object that owns its last
                // segment.
                PropertyInfo prop = target;
                var owner = mrs.TargetName.Contains(".") ? GetValueForPath(indexMaskPresentation, mrs.TargetName.Substring(0, mrs.TargetName.LastIndexOf('.'))) : (object)indexMaskPresentation;

                var value = selectedRuleSet.GetType().GetProperty(mrs.DataSourceName).GetValue(selectedRuleSet, null);

                if (this.CheckValueFromRuleAllowed(value != null ? value.ToString() : null)) {
                  // Formatting turns the value into text, with DateTime values becoming DMS date
                  // text. WI_BEZ is also combined with the form's current WI_BEZ value.
                  var valueReady = this.SpecialFieldFormatting(value, mrs.DmsSourceName, indexMaskPresentation);

                  if (this.CheckSetFieldToIndexMaskAllowed(indexMaskPresentation, mrs)) {
                    // SpecialFieldFormatting always returns a string, so the direct assignment
                    // applies to string properties; other types are converted below.
                    if (valueReady != null && valueReady.GetType() == prop.PropertyType) {
                      prop.SetValue(owner, valueReady, null);
                    }
                    else {
                      if (prop.PropertyType.IsEnum) {
                        // Enum properties are converted by their type name. TypeFormatting turns
                        // MailType text into the enum member, or into member 0 when the text names
                        // no member.
                        var searchEnumObj = this.TypeFormatting(valueReady, prop.PropertyType.Name);
                        if (!(searchEnumObj is Enum)) {
                          var enumText = Convert.ToString(searchEnumObj);
                          searchEnumObj = Enum.IsDefined(prop.PropertyType, enumText) ? Enum.Parse(prop.PropertyType, enumText) : Enum.ToObject(prop.PropertyType, 0);
                        }
                        prop.SetValue(owner, searchEnumObj, null);
                      }
                      else {
                        var convertedValue = Convert.ToString(valueReady);
                        // Other types go through Convert.ChangeType from the string; for example,
                        // '5' becomes 5 for an int property.
                        prop.SetValue(owner, Convert.ChangeType(convertedValue, prop.PropertyType), null);
                      }
                    }
                  }
                }
                else {
                  Tracer.Information(Namespace.TraceCategory, "SetFields: Leere Vorgabe wird nicht berücksichtigt. DataSourceName: {0}", mrs.DataSourceName);
                }
              }
              else {
                // Subject branch: TargetName names no property, so TargetPropertyToSet receives
                // the evaluated pattern. Unlike UpdateRules, the current subject is overwritten
                // without any comparison, and neither settings check is applied.
                var value = selectedRuleSet.GetType().GetProperty(mrs.DataSourceName).GetValue(selectedRuleSet, null);
                if (mrs.IsRule && !string.IsNullOrEmpty(Convert.ToString(value))) {
                  PropertyInfo prop = sourceType.GetProperty(mrs.TargetPropertyToSet);
                  // On the first subject mapping lastTopic is empty, so a pattern that is empty
                  // after cleaning yields an empty subject. Later subject mappings see the
                  // previous result.
                  var evaluateTopic = this.EvaluateFormatRule(this.lastTopic, Convert.ToString(value), indexMaskPresentation, selectedRuleSet);
                  this.lastTopic = evaluateTopic;
                  prop.SetValue(indexMaskPresentation, evaluateTopic, null);
                }
                else if (mrs.IsRule && string.IsNullOrEmpty(Convert.ToString(value))) {
                  PropertyInfo prop = sourceType.GetProperty(mrs.TargetPropertyToSet);
                  var evaluateTopic = this.EvaluateFormatRule(this.lastTopic, this.ReadStandardFormatRule(), indexMaskPresentation, selectedRuleSet);
                  this.lastTopic = evaluateTopic;
                  prop.SetValue(indexMaskPresentation, evaluateTopic, null);
                }
              }
            }
          }

          // Reached only when the method runs to completion.
          scope.Done();
        }
      }
    }

    /// <summary>
    /// Check Value From Rule Allowed.
    /// Control-Setting BetrKn_StandardwerteVergeben
    /// </summary>
    /// <param name="valueFromRuleString">The value from rule string.</param>
    /// <returns>
    /// Returns true if ok otherwise false.
    /// </returns>
    private bool CheckValueFromRuleAllowed(string valueFromRuleString) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, null, null, valueFromRuleString)) {
        var returnValue = false;

        // Outside an association environment, any value passes, including empty or null. Inside
        // one, only non-empty text passes.
        if (this.UseEmptyOrNullStandardValue()) {
          returnValue = true;
        }
        else {
          if (!string.IsNullOrEmpty(valueFromRuleString)) {
            returnValue = true;
          }
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Check Set Field To Index Mask Allowed.
    /// Control-Setting BetrKn_BestehendeWerteUeberschreiben
    /// </summary>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    /// <param name="mrs">The BetreffKniggeManagerMappingSetup object.</param>
    /// <returns>
    /// Returns true if ok otherwise false.
    /// </returns>
    private bool CheckSetFieldToIndexMaskAllowed(IBetreffKniggeInformation indexMaskPresentation, BetreffKniggeManagerMappingSetup mrs) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, null, null, indexMaskPresentation, mrs, mrs != null ? mrs.TargetPropertyToSet : string.Empty)) {
        var returnValue = false;

        // Outside an association environment, overwriting is always allowed. Inside one, it is
        // allowed only when the target currently reads as null or empty through the dotted-path
        // reader, and a null mapping is rejected.
        if (this.ReplaceExistingValueWithStandardValue()) {
          returnValue = true;
        }
        else {
          if (mrs != null) {
            var valueFromIndexMask = GetValueForPath(indexMaskPresentation, mrs.TargetPropertyToSet);
            if (string.IsNullOrEmpty(valueFromIndexMask?.ToString())) {
              returnValue = true;
            }
          }
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Gets the property info for path.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="targetName">Name of the target.</param>
    /// <returns>Returns a PropertyInfo object or null</returns>
    private static PropertyInfo GetPropertyInfoForPath(object parent, string targetName) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, null, null, parent, targetName)) {
        PropertyInfo returnValue = null;
        // A dotted path is walked segment by segment. Each segment's property is read on the
        // object reached so far, and the PropertyInfo of the last segment is returned. For
        // example, with 'A.B' the value of A is read from parent, and B's PropertyInfo on that
        // value comes back.
        if (targetName.Contains(".")) {
          var paths = targetName.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
          var evaluationObject = parent;
          for (int i = 0; i < paths.Length; i++) {
            PropertyInfo tempPropertyInfo = GetPropertyInfoForPath(evaluationObject, paths[i]);

            if (i == paths.Length - 1) {
              return tempPropertyInfo;
            }

            // A missing intermediate property ends the walk with null.
            if (tempPropertyInfo == null) {
              return null;
            }

            evaluationObject = tempPropertyInfo.GetValue(evaluationObject, null);
          }
        }
        else {
          // A plain name is looked up on the runtime type of parent, so properties of the concrete
          // presentation class are found too.
          returnValue = parent.GetType().GetProperty(targetName);
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Sets the value for path.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="targetName">Name of the target.</param>
    /// <param name="value">The value.</param>
    private static void SetValueForPath(object parent, string targetName, object value) {
      using (Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, null, null, parent, targetName, value)) {
        // For a dotted path, the value is assigned unconverted to the last segment. Only a plain
        // name gets Convert.ChangeType to the property type.
        if (targetName.Contains(".")) {
          var paths = targetName.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
          object evaluationObject = parent;
          for (int i = 0; i < paths.Length; i++) {
            var pi = GetPropertyInfoForPath(evaluationObject, paths[i]);
            if (i == paths.Length - 1) {
              pi.SetValue(evaluationObject, value, null);
            }
            else {
              evaluationObject = pi.GetValue(evaluationObject, null);
            }
          }
        }
        else {
          PropertyInfo pi = GetPropertyInfoForPath(parent, targetName);
          if (pi != null) {
            // For example, the string '3' is converted for an int property. A missing property is
            // logged rather than thrown.
            pi.SetValue(parent, Convert.ChangeType(value, pi.PropertyType), null);
          }
          else {
            Tracer.Error(Namespace.TraceCategory, "SetValueForPath: GetPropertyInfoForPath == null! parent: {0} targetName: {1}", parent, targetName);
          }
        }
      }
    }

    /// <summary>
    /// Gets the value for path.
    /// </summary>
    /// <param name="parent">The parent.</param>
    /// <param name="targetName">Name of the target.</param>
    /// <returns>value</returns>
    private static object GetValueForPath(object parent, string targetName) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, null, null, parent, targetName)) {
        object result = null;
        if (parent != null) {
          if (targetName.Contains(".")) {
            var paths = targetName.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            // Each segment reads from the previous result. Once a step yields null, all later
            // steps return null, so a broken chain gives null instead of an exception.
            result = paths.Aggregate(parent, (prev, prop) => GetValueForPath(prev, prop));
          }
          else {
            PropertyInfo pi = parent.GetType().GetProperty(targetName);
            if (pi != null) {
              result = pi.GetValue(parent, null);
            }
            else {
              Tracer.Error(Namespace.TraceCategory, "GetValueForPath: parent.GetType().GetProperty == null! parent: {0} targetName: {1}", parent, targetName);
            }
          }
        }

        Tracer.SetMethodReturnValue(trace, result);

        return result;
      }
    }

    /// <summary>
    /// Evaluates the format rule.
    /// </summary>
    /// <param name="lastFormatedString">The last formated string.</param>
    /// <param name="formatRule">The format rule.</param>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    /// <param name="selectedRuleSet">The selected rule set.</param>
    /// <returns>String</returns>
    private string EvaluateFormatRule(string lastFormatedString, string formatRule, IBetreffKniggeInformation indexMaskPresentation, IBetreffKnigge selectedRuleSet) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this)) {
        if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Debug, Namespace.TraceCategory)) {
          Tracer.Information(Namespace.TraceCategory, "EvaluateFormatRule: LastFormatedString: '{0}', SelectedRuleSet: '{1}' FormatRule: '{2}'", lastFormatedString, selectedRuleSet != null ? selectedRuleSet.Description : string.Empty, formatRule);
        }

        // The VJ/VM segment is reduced first, so the literals around it still take part in the
        // split below.
        formatRule = this.ClearStandardFormatRule(formatRule, indexMaskPresentation);

        // An empty pattern leaves the previous subject unchanged.
        if (string.IsNullOrEmpty(formatRule)) {
          Tracer.SetMethodReturnValue(trace, lastFormatedString);

          return lastFormatedString;
        }

        StringBuilder sb = new StringBuilder();
        // Splitting on every plus sign means a literal cannot itself contain a plus. For example,
        // BETREFF_EXT+" "+WI_BEZ gives BETREFF_EXT, " " and WI_BEZ.
        var resultSplit = formatRule.Split('+');

        var stringListForJoin = new List<string>();

        foreach (var item in resultSplit) {
          // An item counts as a literal only when it starts and ends with a quote. The check uses
          // the untrimmed item, so whitespace outside the quotes makes it a field token instead.
          if (item.StartsWith("\"") && item.EndsWith("\"")) {
            var value = this.GetFixedValue(item, "\"");
            if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Debug, Namespace.TraceCategory)) {
              Tracer.Information(Namespace.TraceCategory, "EvaluateFormatRule: Name: {0}, Fixed value: '{1}'", item, value);
            }

            // Empty literals and empty field values are dropped, so a field with no value adds
            // nothing to the subject.
            if (!string.IsNullOrEmpty(value)) {
              stringListForJoin.Add(value);
            }
          }
          else {
            var value = this.ReplaceFieldsWithValues(item.Trim(), indexMaskPresentation);
            if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Debug, Namespace.TraceCategory)) {
              Tracer.Information(Namespace.TraceCategory, "EvaluateFormatRule: Name: {0}, Value: '{1}'", item, value);
            }

            // A VJ token gets the values of WEITERE_VJ appended.
            value = this.HandleSpecialRuleCaseVjAndWeiterVj(value, item.Trim(), indexMaskPresentation);
            if (!string.IsNullOrEmpty(value)) {
              stringListForJoin.Add(value);
            }
          }
        }

        foreach (var item in stringListForJoin) {
          // Two spaces meeting at a join collapse into one. For example, 'X ' followed by the
          // literal ' ' stays 'X ' and does not become 'X  '.
          if (sb.ToString().EndsWith(" ") && item.StartsWith(" ")) {
            sb.Remove(sb.Length - 1, 1);
          }

          sb.Append(item);
        }

        // Trimming removes a separator left at either edge; for example, an empty BETREFF_EXT
        // leaves the literal space first.
        var returnValue = sb.ToString().Trim();

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Gets the fixed value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="searchString"></param>
    /// <returns></returns>
    private string GetFixedValue(string value, string searchString) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null, value, searchString)) {
        string result = string.Empty;
        if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(searchString)) {
          // Strips one quote from each end by position. For "/" (3 characters), index is 1 and
          // lastIndex is 2-1=1, so Substring(1,1) gives '/'. For "" (2 characters), lastIndex is 0
          // and the result is empty.
          var index = value.IndexOf(searchString, StringComparison.InvariantCulture) + searchString.Length;
          var lastIndex = value.LastIndexOf(searchString, StringComparison.InvariantCulture) - searchString.Length;
          if (lastIndex > 0) {
            result = value.Substring(index, lastIndex);
          }
        }

        Tracer.SetMethodReturnValue(trace, result);

        return result;
      }
    }

    /// <summary>
    /// Entfernt Standardwerte wenn diese nicht im Ergebnis auftreten.
    /// </summary>
    /// <param name="formatRule">The format rule.</param>
    /// <param name="indexMaskPresentation">The presentation for the index mask.</param>
    /// <returns>
    /// String without standard terms.
    /// </returns>
    private string ClearStandardFormatRule(string formatRule, IBetreffKniggeInformation indexMaskPresentation) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null, formatRule)) {
        var remove = formatRule;
        Regex re = new Regex(REGEX);
        // In an association environment, the VJ/VM segment is removed entirely. For example,
        // BETREFF_EXT+" "+VJ+"/"+VM+" "+WI_BEZ becomes BETREFF_EXT+" "++" "+WI_BEZ, and the empty
        // item between the two plus signs later resolves to empty text.
        if (this.CheckIsAssociationEnvironment()) {
          remove = re.Replace(formatRule, string.Empty);
        }
        else {
          var valueVJ = this.ReplaceFieldsWithValues("VJ", indexMaskPresentation);
          var valueVM = this.ReplaceFieldsWithValues("VM", indexMaskPresentation);
          var resultCountVJandVM = re.Matches(formatRule).Count;

          // Otherwise, the segment shrinks to the field that has a value: an empty VJ leaves VM,
          // and an empty VM leaves VJ. With both filled, the pattern stays whole. With both empty,
          // the first case applies and VM resolves to empty text.
          if (resultCountVJandVM > 0) {
            if (string.IsNullOrEmpty(valueVJ)) {
              remove = re.Replace(formatRule, "VM");
            }
            else if (string.IsNullOrEmpty(valueVM)) {
              remove = re.Replace(formatRule, "VJ");
            }
            else if (string.IsNullOrEmpty(valueVJ) && string.IsNullOrEmpty(valueVM)) {
              remove = re.Replace(formatRule, string.Empty);
            }
          }
        }

        Tracer.SetMethodReturnValue(trace, remove);

        return remove;
      }
    }

    /// <summary>
    /// Replaces the fields with values.
    /// </summary>
    /// <param name="currentField">The current field.</param>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    /// <returns>
    /// String
    /// </returns>
    private string ReplaceFieldsWithValues(string currentField, IBetreffKniggeInformation indexMaskPresentation) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null, currentField)) {
        string result = string.Empty;
        // Blank tokens, such as the empty item left after the VJ/VM segment is removed, resolve to
        // empty text.
        if (string.IsNullOrWhiteSpace(currentField)) {
          Tracer.SetMethodReturnValue(trace, result);
          return result;
        }

        BetreffKniggeManagerTablesSetup mappingTableSetup;

        // Field tokens are resolved only through the DmsToDkMappingTable table; without that
        // table, every token yields empty text.
        var worked = this.setup.Tables.TryGetValue("DmsToDkMappingTable", out mappingTableSetup);

        if (mappingTableSetup == null) {
          Tracer.Error(Namespace.TraceCategory, "ReplaceFieldsWithValues: DmsToDkMappingTable == null! Worked: {0}", worked);
          Tracer.SetMethodReturnValue(trace, result);
          return result;
        }

        // The token is matched against DmsSourceName ignoring letter case, and the first matching
        // mapping wins.
        var mappingSetup = mappingTableSetup.Mappings.FirstOrDefault(
          r => r.DmsSourceName.ToUpper() == currentField.ToUpper());

        if (mappingSetup == null || mappingSetup.TargetName == null) {
          Tracer.Error(Namespace.TraceCategory, "ReplaceFieldsWithValues: No Mapping for FieldName '{0}' found!", currentField);
        }

        // An unknown token is logged and yields empty text.
        if (mappingSetup != null && mappingSetup.TargetName != null) {
          var sourceType = indexMaskPresentation.GetType();
          PropertyInfo propertyInfoTargetGet = sourceType.GetProperty(mappingSetup.TargetName);

          object targetValue = null;

          if (propertyInfoTargetGet == null) {
            Tracer.Error(Namespace.TraceCategory, "ReplaceFieldsWithValues: Property '{0}' does not exist in PresentationObject: {1}", mappingSetup.TargetName, sourceType);
          }
          else {
            targetValue = propertyInfoTargetGet.GetValue(indexMaskPresentation, null);
          }

          // A generic value means a selection list. The entry whose TargetNameValue equals the
          // current value of TargetPropertyToSet is found, and its TargetNameDisplay text is
          // returned, so the subject shows the display text rather than the stored key.
          if (targetValue != null && targetValue.GetType().IsGenericType) {
            var propertyInfoTargetSet = sourceType.GetProperty(mappingSetup.TargetPropertyToSet);
            if (propertyInfoTargetSet == null) {
              Tracer.Error(Namespace.TraceCategory, "ReplaceFieldsWithValues: Property '{0}' to set the value does not exist in PresentationObject: {1}", mappingSetup.TargetPropertyToSet, sourceType);
            }
            else if (propertyInfoTargetSet.GetValue(indexMaskPresentation, null) != null) {
              List<object> results = new List<object>();
              if (targetValue is System.Collections.IEnumerable) {
                results.AddRange((IEnumerable<object>)targetValue);
              }
              
              if (results.Count > 0) {
                var targetSetValue = Convert.ToString(propertyInfoTargetSet.GetValue(indexMaskPresentation, null));

                object selectedItem = null;

                foreach (object item in results) {
                  var propertyInfoTargetGetValue = item.GetType().GetProperty(mappingSetup.TargetNameValue);
                  if (propertyInfoTargetGetValue == null) {
                    Tracer.Error(Namespace.TraceCategory, "ReplaceFieldsWithValues: propertyInfoTargetGet == null: '{0}' to set the value does not exist in Type: {1}", mappingSetup.TargetNameValue, item);
                  }
                  else if (Convert.ToString(propertyInfoTargetGetValue.GetValue(item, null)) == targetSetValue) {
                    selectedItem = item;
                    break;
                  }
                }

                if (selectedItem != null) {
                  result = this.ConvertValueToProperString(selectedItem, mappingSetup.TargetNameDisplay);
                }
              }
            }
          }
          else if (targetValue != null && !targetValue.GetType().IsGenericType) {
            // Any other value is formatted by its runtime type; for example, a DateTime becomes
            // DMS date text.
            result = this.ConvertValueToProperString(targetValue);
          }
          else {
            result = string.Empty;
          }
        }

        Tracer.SetMethodReturnValue(trace, result);

        return result;
      }
    }

    /// <summary>
    /// Converts the object to a proper string.
    /// </summary>
    /// <param name="result">The result.</param>
    /// <returns>String</returns>
    private string ConvertValueToProperString(object result) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, this, null, result)) {
        string returnValue = string.Empty;
        if (result != null) {
          var type = result.GetType();
          returnValue = Convert.ToString(this.TypeFormatting(result, type.Name));
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Converts the object to a proper string.
    /// </summary>
    /// <param name="result">The result.</param>
    /// <param name="targetNameDisplay">The target name of the object</param>
    /// <returns>String</returns>
    private string ConvertValueToProperString(object result, string targetNameDisplay) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, this, null, result, targetNameDisplay)) {
        string returnValue = string.Empty;
        if (result != null) {
          // A display property missing on the entry is logged and yields empty text.
          var propertyInfo = result.GetType().GetProperty(targetNameDisplay);
          if (propertyInfo == null) {
            Tracer.Error(Namespace.TraceCategory, "ConvertValueToProperString: propertyInfo == null: '{0}' to get the value does not exist in Type: {1}", targetNameDisplay, result);
          }
          else {
            object displayValue = propertyInfo.GetValue(result, null);
            if (displayValue != null) {
              var type = displayValue.GetType();
              returnValue = Convert.ToString(this.TypeFormatting(displayValue, type.Name));
            }
          }
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Types the conversion.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="sourceType">Type of the source.</param>
    /// <returns>Object</returns>
    private object TypeFormatting(object value, string sourceType) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, this, null, value, sourceType)) {
        object result;
        // The short type name selects the conversion. Every value that is neither DateTime nor
        // MailType becomes its plain string form.
        switch (sourceType) {
          case "DateTime":
            // The cast requires a real DateTime in this case.
            result = DateTimeHelper.ToDmsDateString((DateTime)value);
            break;
          case "MailType":
            result = this.StringToEnum<MailType>(Convert.ToString(value));
            break;
          default:
            result = Convert.ToString(value);
            break;
        }

        Tracer.SetMethodReturnValue(trace, result);

        return result;
      }
    }

    /// <summary>
    /// Converts a string to an enumeration. Result is '0' if the string doesn't match an enumeration.
    /// </summary>
    /// <typeparam name="T">Generic enumeration</typeparam>
    /// <param name="member">the member as a string</param>
    /// <returns>type of member</returns>
    private T StringToEnum<T>(string member) {
      using (var trace = Tracer.TraceMethod(Level.MethodParameter, Namespace.TraceCategory, this, null, member)) {
        T result;

        // Enum.IsDefined with a string needs an exact, case-sensitive member name. Anything else,
        // including a numeric string, gives member 0.
        if (Enum.IsDefined(typeof(T), member)) {
          result = (T)Enum.Parse(typeof(T), member);
        }
        else {
          result = (T)Enum.ToObject(typeof(T), 0);
        }

        Tracer.SetMethodReturnValue(trace, result);

        return result;
      }
    }

    /// <summary>
    /// Specials the type formating.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="dmsSourceName">Name of the DMS source.</param>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    /// <returns>Object with the changed string value</returns>
    private object SpecialFieldFormatting(object value, string dmsSourceName, IBetreffKniggeInformation indexMaskPresentation) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null, value, dmsSourceName)) {
        var returnValue = this.ConvertValueToProperString(value);
        // Only WI_BEZ gets special handling; every other source keeps its plain string form.
        if (dmsSourceName == "WI_BEZ") {
          returnValue = this.CreateNewTopicExtension(value, dmsSourceName, indexMaskPresentation);
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    /// <summary>
    /// Creates the new topic extension.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="sourceName">Name of the source.</param>
    /// <param name="indexMaskPresentation">The index mask presentation.</param>
    /// <returns>String</returns>
    private string CreateNewTopicExtension(object value, string sourceName, IBetreffKniggeInformation indexMaskPresentation) {
      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null, value, sourceName)) {
        string result = this.ConvertValueToProperString(value);
        // The form's current WI_BEZ text is read through the same mapping table used for subject
        // tokens.
        var resultSubject = this.ReplaceFieldsWithValues(sourceName, indexMaskPresentation);

        // Rule value 'X' with form value 'Y' gives 'X Y'. Form value 'X Y' already contains 'X'
        // and is kept as it is, and an empty form value leaves 'X'. String.Contains compares
        // ordinally and is case-sensitive.
        if (!string.IsNullOrEmpty(resultSubject)) {
          if (!resultSubject.Contains(result)) {
            result = result.Trim() + " " + resultSubject.Trim();
          }
          else {
            result = resultSubject;
          }
        }

        result = result.Trim();

        Tracer.SetMethodReturnValue(trace, result);

        return result;
      }
    }

    /// <summary>
    /// Handle the special rule for "VJ" und "WEITERE_VJ" feature
    /// </summary>
    /// <param name="valueToHandle"></param>
    /// <param name="caseName"></param>
    /// <param name="indexMaskPresentation"></param>
    /// <returns></returns>
    private string HandleSpecialRuleCaseVjAndWeiterVj(string valueToHandle, string caseName, IBetreffKniggeInformation indexMaskPresentation) {
      var returnValue = valueToHandle;

      // Only the VJ token is extended; every other token passes through unchanged and without
      // tracing.
      if (!string.Equals(caseName, "VJ", StringComparison.OrdinalIgnoreCase)) {
        return returnValue;
      }

      using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, valueToHandle, caseName)) {
        var valueFromDmsWeitereVj = this.ReplaceFieldsWithValues("WEITERE_VJ", indexMaskPresentation);

        if (!string.IsNullOrEmpty(valueFromDmsWeitereVj)) {
          // Trailing semicolons of WEITERE_VJ are removed before joining; for example, VJ '1' with
          // WEITERE_VJ '2;3;' gives '1;2;3'. An empty VJ still receives the separator, giving
          // ';2;3'.
          returnValue += ";" + valueFromDmsWeitereVj.TrimEnd(';');
        }

        Tracer.SetMethodReturnValue(trace, returnValue);

        return returnValue;
      }
    }

    #endregion
  }
}
