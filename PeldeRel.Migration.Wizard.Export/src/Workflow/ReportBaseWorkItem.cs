/*
 * Base for work items that keep the latest report of one kind and push it to observers. The
 * constructor subscribes to every message from the messaging manager. Once initialization is done,
 * a message on the subclass's MessageTopic makes UpdateReport call GetReport, and the private
 * setter stores the result and notifies every observer. Dispose removes the message subscription
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Workflow.Events;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  public abstract class ReportBaseWorkItem<TReport> : WorkItem, IObservable<TReport> where TReport : class, new()
  {
    #region Fields

    /// <summary>
    /// Stays null until the first read or update.
    /// </summary>
    TReport _report;
    /// <summary>
    /// Observer list shared with each ReportSubscriber returned by Subscribe.
    /// </summary>
    readonly IList<IObserver<TReport>> _reportObservers = new List<IObserver<TReport>>();
    readonly IMessagingManager _messagingManager;

    CommunicationWorkItem _communicationWorkItem;
    IInitializationWorkItem _initializationWorkItem;

    #endregion

    #region Properties

    protected CommunicationWorkItem CommunicationWorkItem => _communicationWorkItem ??= RootWorkItem.WorkItems.Get<CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

    IInitializationWorkItem InitializationWorkItem => _initializationWorkItem ??= Services.Get<IInitializationWorkItem>(true);

    protected abstract string MessageTopic { get; }

    public TReport Report
    {
      // Reads never return null: before any update, a new default TReport is created and cached.
      // If GetReport returns null, observers receive null, and the next read creates a fresh
      // default.
      get => _report ??= new TReport();
      private set
      {
        _report = value;

        // Every assignment notifies observers, even when the new report equals the old one.
        InformReportObservers(_report);
      }
    }

    #endregion

    #region Constructors

    [InjectionConstructor]
    public ReportBaseWorkItem([ServiceDependency] IMessagingManager messagingManager)
    {
      Guard.ArgumentNotNull(messagingManager, "messagingManager");

      _messagingManager = messagingManager;
        // Subscribed in the constructor, so messages are received from construction until Dispose,
        // but the handler acts only after initialization.
        _messagingManager.MessageReceived += OnMessageReceived;
    }
    #endregion

    #region Methods

    public void UpdateReport()
    {
      Report = GetReport();
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
          // Without this removal, the messaging manager would keep calling the handler on a
          // disposed work item.
          _messagingManager.MessageReceived -= OnMessageReceived;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Each observer gets its own ReportSubscriber, built on the shared observer list, as the
    /// handle it later disposes.
    /// </summary>
    public IDisposable Subscribe(IObserver<TReport> observer)
    {
      return new ReportSubscriber<TReport>(_reportObservers, observer);
    }

    private void OnMessageReceived(object sender, DataEventArgs<ITopicMessage> e)
    {
      try
      {
        // Messages that arrive before initialization completes are dropped, not queued, so the
        // report is refreshed only by a later message or a direct UpdateReport call.
        if (!InitializationWorkItem.IsInitialized || e.Data.TopicName != MessageTopic)
          return;

        UpdateReport();
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        // Errors that are not system exceptions are traced and shown to the user rather than
        // thrown into the messaging manager; system exceptions propagate.
        Tracer.Error("PeldeRel.Migration.Wizard", ex);
        ExceptionInfo.ShowException("PeldeRel.Migration.Wizard", ex);
      }
    }

    protected abstract TReport GetReport();

    protected void InformReportObservers(TReport report)
    {
      // Iterates over a copy so the observer list can change during OnNext without breaking the
      // loop.
      foreach (var observer in _reportObservers.ToList())
      {
        observer.OnNext(report);
      }
    }

    #endregion
  }
}
