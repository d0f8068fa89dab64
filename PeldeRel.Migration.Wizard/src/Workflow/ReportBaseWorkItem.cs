/*
 * Base for report work items that hold the latest report of type TReport and push it to IObserver
 * subscribers. A report is refreshed when UpdateReport is called, or when a message on the derived
 * class's MessageTopic arrives after initialization. Each refresh replaces Report through its
 * setter, which notifies all observers. The messaging subscription made in the constructor is
 * released in Dispose.
 */
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using IMessagingManager = PeldeRel.Migration.Wizard.Interface.Business.IMessagingManager;

namespace PeldeRel.Migration.Wizard.Workflow;

public abstract class ReportBaseWorkItem<TReport> : WorkItem, IObservable<TReport> where TReport : class, new()
{
    private readonly IList<IObserver<TReport>> _reportObservers = new List<IObserver<TReport>>();

    private TReport _report;
    private readonly IMessagingManager _messagingManager;
    private CommunicationWorkItem? _communicationWorkItem;
    private IInitializationWorkItem? _initializationWorkItem;

    protected abstract string MessageTopic { get; }

    protected abstract TReport GetReport();

    protected CommunicationWorkItem CommunicationWorkItem =>
        _communicationWorkItem ??= RootWorkItem.WorkItems.Get<CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

    private IInitializationWorkItem InitializationWorkItem =>
        _initializationWorkItem ??= Services.Get<IInitializationWorkItem>(true);

    public TReport Report
    {
        // Never returns null. Before the first update, or after an update that set null, a new
        // empty TReport is created and kept; this path does not notify observers.
        get => _report ??= new TReport();
        private set
        {
            _report = value;
            InformReportObservers(_report);
        }
    }

    [InjectionConstructor]
    public ReportBaseWorkItem([ServiceDependency] IMessagingManager messagingManager)
    {
        Guard.ArgumentNotNull(messagingManager, "messagingManager");
        _messagingManager = messagingManager;
        _messagingManager.MessageReceived += OnMessageReceived;
    }

    public void UpdateReport()
    {
        // The fetch is synchronous, and observers are notified on the calling thread before this
        // method returns.
        Report = GetReport();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _messagingManager.MessageReceived -= OnMessageReceived;
        }
        base.Dispose(disposing);
    }

    public IDisposable Subscribe(IObserver<TReport> observer)
    {
        // Hands the shared observer list to the subscriber object. Under the IObservable contract,
        // disposing the returned object ends the subscription.
        return new ReportSubscriber<TReport>(_reportObservers, observer);
    }

    private void OnMessageReceived(object? sender, DataEventArgs<ITopicMessage> e)
    {
        try
        {
            // Messages that arrive before initialization is complete, and messages on other topics
            // of the shared messaging manager, are ignored.
            if (!InitializationWorkItem.IsInitialized || !(e.Data.TopicName == MessageTopic))
            {
                return;
            }
            UpdateReport();
        }
        catch (Exception ex) when (!ex.IsSystemException())
        {
            // Non-system exceptions from fetching the report or from observers are traced and
            // shown to the user instead of escaping the message event. Exceptions that
            // IsSystemException classifies as system exceptions propagate.
            Tracer.Error("PeldeRel.Migration.Wizard", ex);
            ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
        }
    }

    protected void InformReportObservers(TReport report)
    {
        // Iterates over a snapshot, so an observer may subscribe or unsubscribe during
        // notification without breaking the enumeration.
        foreach (IObserver<TReport> item in _reportObservers.ToList())
        {
            item.OnNext(report);
        }
    }
}
