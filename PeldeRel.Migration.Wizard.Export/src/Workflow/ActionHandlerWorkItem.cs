// The export wizard's own copy of 028's ActionHandlerWorkItem.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Runs the wizard's actions by key. Each action key names its executer: the class
 * "<key>ActionExecuter" or "<key>Executer" of this program (four keys name theirs differently,
 * see the table). An executer whose constructor takes the UI work item gets the nearest UI work
 * item of the caller; its service dependencies come from the caller's work item. After an executer ran, the action is recorded as a UI interaction
 * ("Actions.<key><ProStPostfix>", with ProStValues where the executer set them). A key without an
 * executer is traced and ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow;

public class ActionHandlerWorkItem : WorkItem
{
    private static readonly Dictionary<string, string> ExecuterNames = new()
    {
        { "OpenAdhesiveNotes", "OpenAdhesiveNoteActionExecuter" },
        { "OpenDocumentAclList", "OpenDocumentAclsActionExecuter" },
        { "OpenFristDocumentsDms", "OpenFristDocumentsExecuter" },
        { "OpenMissingAclList", "OpenMissingAclRightsListActionExecuter" },
    };

    private static readonly Lazy<Dictionary<string, Type>> Executers = new(() =>
        typeof(ActionHandlerWorkItem).Assembly.GetTypes()
            .Where(t => typeof(IActionExecuter).IsAssignableFrom(t) && !t.IsAbstract)
            .ToDictionary(t => t.Name, StringComparer.Ordinal));

    public void ExecuteAction(WorkItem workItem, string actionKey, object parameter)
    {
        Guard.ArgumentNotNull(workItem, nameof(workItem));

        var type = FindExecuter(actionKey);
        if (type == null)
        {
            Tracer.Warning("PeldeRel.Migration.Wizard", "No executer for the action {0}", actionKey);
            return;
        }

        var executer = CreateExecuter(type, workItem);
        executer.Execute(workItem, parameter);

        var text = "Actions." + actionKey + executer.ProStPostfix;
        if (executer.ProStValues != null)
        {
            text += "." + string.Join(".", executer.ProStValues);
        }

        DmsRecorder.Record(Reasons.UiInteraction, OpCodes.WizardTelemetryModule.UiInteraction, text);
    }

    private static Type FindExecuter(string actionKey)
    {
        if (string.IsNullOrEmpty(actionKey))
        {
            return null;
        }

        if (ExecuterNames.TryGetValue(actionKey, out var name) && Executers.Value.TryGetValue(name, out var named))
        {
            return named;
        }

        return Executers.Value.TryGetValue(actionKey + "ActionExecuter", out var type) || Executers.Value.TryGetValue(actionKey + "Executer", out type)
            ? type
            : null;
    }

    private static IActionExecuter CreateExecuter(Type type, WorkItem workItem)
    {
        var withWorkItem = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType == typeof(UIWorkItem));
        if (withWorkItem == null)
        {
            return (IActionExecuter)workItem.BuildUp(Activator.CreateInstance(type));
        }

        var uiWorkItem = workItem;
        while (uiWorkItem != null && !(uiWorkItem is UIWorkItem))
        {
            uiWorkItem = uiWorkItem.Parent;
        }

        return (IActionExecuter)workItem.BuildUp(withWorkItem.Invoke(new object[] { uiWorkItem }));
    }
}
