/*
 * Owns a tabbed section (TabMicropartModernView): Configure hands the categories, tabs and button
 * rows to the view through state, ShowSmartPart and SelectTab set the page shown and the tab
 * marked. The view's button clicks and navigation changes come back through
 * ITabMicropartWorkItemHandler and are raised as ButtonClicked, SelectionChanging and
 * SelectionChanged for the work item that owns the section.
 */
using System;
using System.ComponentModel;
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Base.Workflow;

public class TabMicropartWorkItem : UIWorkItem, ITabMicropartWorkItemHandler
{
    private readonly object _smartPartLock = new();

    private ISmartPart _smartPart;

    public event EventHandler<DataEventArgs<string>> ButtonClicked;

    public event CancelEventHandler SelectionChanging;

    public event EventHandler<DataEventArgs<NavigationSelection>> SelectionChanged;

    public TabMicropartConfiguration TabMicropartConfiguration { get; private set; }

    // The report timer's tick (thread pool) and the UI thread may ask at once: the view is created once.
    public ISmartPart SmartPart
    {
        get { lock (_smartPartLock) { return _smartPart ??= CreateSmartPart(); } }
    }

    public ISmartPart ActiveSmartPart => State[StateKeys.TabMicropartView.ActiveSmartPart] as ISmartPart;

    private ISmartPart CreateSmartPart()
    {
        // The view's controller takes the selection from the state when it is built: until a tab is
        // selected, the selection names none.
        State[StateKeys.TabMicropartView.NavigationSelection] ??= new NavigationSelection();

        return Services.Get<ISmartPartManager>(true).AddNewSmartPart(SmartPartKeys.TabMicropartModernView, SmartPartKeys.TabMicropartModernView, this);
    }

    public void Configure(TabMicropartConfiguration configuration)
    {
        TabMicropartConfiguration = configuration;

        // The same configuration object is handed in again after its entries changed, so the state is
        // cleared first for the change to reach the view.
        State[StateKeys.TabMicropartView.Configuration] = null;
        State[StateKeys.TabMicropartView.Configuration] = configuration;
    }

    public void ShowSmartPart(ISmartPart smartPart)
    {
        State[StateKeys.TabMicropartView.ActiveSmartPart] = smartPart;
    }

    public void SelectTab(NavigationSelection navigationSelection)
    {
        State[StateKeys.TabMicropartView.NavigationSelection] = navigationSelection;
    }

    public void OnButtonClick(string key)
    {
        ButtonClicked?.Invoke(this, new DataEventArgs<string>(key));
    }

    public void OnSelectionChanging(CancelEventArgs cancelEventArgs)
    {
        SelectionChanging?.Invoke(this, cancelEventArgs);
    }

    public void OnSelectionChanged(NavigationSelection navigationSelection)
    {
        State[StateKeys.TabMicropartView.NavigationSelection] = navigationSelection;
        SelectionChanged?.Invoke(this, new DataEventArgs<NavigationSelection>(navigationSelection));
    }
}
