/*
 * Tests the migration wizards' dialogs, tabbed navigation, view models, work items and the calls
 * they make to the migration service, with Moq standing in for the services. UI tests place a view
 * in a new Form, pump messages with Application.DoEvents and then inspect the controls that the
 * recursive Find helper returns. Modal dialogs are driven from a WinForms timer built by Poll,
 * whose ticks run inside the dialog's own modal loop. WizardWithService builds a root work item
 * with mocked services, the real communication manager and the communication work item, which many
 * tests fetch by key and verify. Tests that need files create a unique temp folder and remove it
 * in finally.
 */
extern alias export;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Workflow.ActionExecuters;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Suite.Tests
{
    /// <summary>The migration wizards: the wizard base's dialogs and tabbed pages (WinForms, run under xvfb).</summary>
    [TestClass]
    public class MigrationWizardTests
    {
        /// <summary>
        /// Walks the control tree depth first and returns every descendant of type T, parent first,
        /// then its children in Controls order. The parent itself is never returned. A T nested
        /// inside another T is returned as well, because the recursion goes on below each match. A
        /// control with no children gives an empty sequence. The sequence is lazy, so each
        /// enumeration walks the current tree again.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Find<T>(c)));

        /// <summary>Runs the action while the message loop runs, and closes any window left open after 20 s.</summary>
        private static System.Windows.Forms.Timer Poll(Func<bool> step)
        {
            // The start time is captured once, so the 20 second limit counts from when Poll is
            // called and not from the first tick.
            var started = DateTime.UtcNow;
            // A WinForms timer raises Tick on the thread that created it, and only while that
            // thread pumps messages. A modal ShowDialog pumps messages, so the step runs inside
            // the dialog's loop while the test thread is blocked in ShowDialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The step runs on every tick before the deadline is checked. A step that returns
                // true stops polling at once. A step that keeps returning false is still stopped
                // once 20 seconds have passed.
                if (step() || DateTime.UtcNow - started > TimeSpan.FromSeconds(20))
                {
                    // The timer is stopped before any forms are disposed, so no further tick can
                    // run while windows are being torn down.
                    timer.Stop();
                    // The time is read again here, so forms are disposed only when the deadline
                    // ended the polling and never when the step succeeded.
                    if (DateTime.UtcNow - started > TimeSpan.FromSeconds(20))
                    {
                        // ToList copies the open forms first, because disposing a form removes it
                        // from Application.OpenForms while the loop would still be enumerating it.
                        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            // Disposing a form destroys its window, which ends any modal loop that
                            // is waiting on it. The ShowDialog call in the test then returns and
                            // the assert fails, instead of the test hanging.
                            form.Dispose();
                        }
                    }
                }
            };
            // The timer starts before the caller opens its dialog. The caller disposes the
            // returned timer with a using block, which stops it once ShowDialog has returned.
            timer.Start();
            return timer;
        }

        [TestMethod]
        public void DecisionDialogReturnsTheKeyOfTheClickedButton()
        {
            // The dialog work item is created through AddNew on a new root work item, so the
            // container builds it and its dependencies the same way the wizard does.
            var dialog = new WorkItem().WorkItems.AddNew<DecisionDialogWorkItem>();
            // Each button carries a Key, which is returned to the caller, and a Text, which is
            // shown on the button. The test clicks by Text and asserts on Key.
            var configuration = new DecisionDialogConfiguration
            {
                WindowTitleText = "Migration",
                HeadlineText = "Delta-Migration",
                QuestionText = "Jetzt starten?",
                Buttons =
                {
                    new ButtonsFlowControlItem { Key = "StartDeltaMigration", Text = "Starten" },
                    new ButtonsFlowControlItem { Key = "Cancel", Text = "Abbrechen" },
                },
            };

            // Poll is set up before ShowDialog blocks. Its ticks then run inside the dialog's
            // modal loop and can click the button from there.
            using (Poll(() =>
            {
                // Every open form is searched, because the dialog's window is not known in
                // advance. FirstOrDefault gives null on the ticks before the dialog has been
                // shown.
                var button = Application.OpenForms.Cast<Form>().SelectMany(Find<RoundedButton>).FirstOrDefault(b => b.Text == "Abbrechen");
                // The click happens only once the button exists. Returning false keeps Poll
                // ticking until the dialog appears.
                button?.PerformClick();
                return button != null;
            }))
            {
                // Clicking "Abbrechen", the second button, must make ShowDialog return its Key
                // "Cancel" and not its text.
                Assert.AreEqual("Cancel", dialog.ShowDialog(configuration));
            }
        }

        [TestMethod]
        public void ActionWaitDialogRunsTheActionOffTheUiThreadAndClosesWhenItIsDone()
        {
            var dialog = new WorkItem().WorkItems.AddNew<ActionWaitDialogWorkItem>();
            // Zero means the action has not run yet. The action replaces it with the id of the
            // thread it runs on.
            var actionThread = 0;
            // The start time bounds the whole ShowDialog call, so a dialog that stays open after
            // its action finishes makes the later time check fail.
            var started = DateTime.UtcNow;
            // The number of open forms is recorded first, so the last assert can require that the
            // dialog's window is gone afterwards.
            var openForms = Application.OpenForms.Count;

            // No timer is set up here. The dialog must close by itself once its action has
            // finished, otherwise ShowDialog would not return within the checked time.
            dialog.ShowDialog(new ActionWaitDialogConfiguration
            {
                WaitingText = "Bitte warten",
                Action = () =>
                {
                    // Half a second of sleep keeps the action running while the dialog is open.
                    Thread.Sleep(500);
                    actionThread = Thread.CurrentThread.ManagedThreadId;
                },
            });

            // A non-zero id proves that the action had finished before ShowDialog returned.
            Assert.AreNotEqual(0, actionThread, "the dialog returned before its action ran");
            // An id different from the test thread's id proves that the action ran on another
            // thread and not on the thread running the dialog.
            Assert.AreNotEqual(Thread.CurrentThread.ManagedThreadId, actionThread);
            // 15 seconds leaves a wide margin over the 500 ms action, so only a dialog that fails
            // to close reaches this limit.
            Assert.IsTrue(DateTime.UtcNow - started < TimeSpan.FromSeconds(15), "the dialog did not close when its action was done");
            // The same count as before means the dialog's window was closed and not merely hidden
            // behind the test.
            Assert.AreEqual(openForms, Application.OpenForms.Count);
        }

        /// <summary>007 (action wait dialog): what the action throws reaches the caller of ShowDialog once the dialog has
        /// closed.</summary>
        [TestMethod]
        public void ActionWaitDialogHandsTheFailureOfItsActionToItsCaller()
        {
            // A new root and dialog work item are created, so no state is shared with the previous
            // dialog test.
            var dialog = new WorkItem().WorkItems.AddNew<ActionWaitDialogWorkItem>();
            var openForms = Application.OpenForms.Count;

            // Assert.ThrowsException requires exactly this exception type. An exception wrapped in
            // another type, or one of a derived type, fails the test.
            var error = Assert.ThrowsException<InvalidOperationException>(() => dialog.ShowDialog(new ActionWaitDialogConfiguration
            {
                WaitingText = "Bitte warten",
                Action = () =>
                {
                    Thread.Sleep(500);
                    // The exception is thrown on the action's own thread after the dialog is open.
                    // ShowDialog has to carry it over to the calling thread.
                    throw new InvalidOperationException("Dienst nicht erreichbar");
                },
            }));

            // The same message shows that the caller gets the action's own exception and not a new
            // one with other text.
            Assert.AreEqual("Dienst nicht erreichbar", error.Message);
            // Even on failure the dialog's window must be gone once ShowDialog has thrown.
            Assert.AreEqual(openForms, Application.OpenForms.Count);
        }

        [TestMethod]
        public void TabSectionShowsItsConfigurationAndHandsButtonClicksToItsWorkItem()
        {
            var tab = new WorkItem().WorkItems.AddNew<TabMicropartWorkItem>();
            // The work item's smart part exposes its WinForms view as PlatformObject. The cast
            // fails at once if the work item creates another view type.
            var view = (TabMicropartModernView)tab.SmartPart.PlatformObject;
            string clicked = null;
            // The handler keeps the Data of the last click. It stays null if no click reaches the
            // work item.
            tab.ButtonClicked += (sender, e) => clicked = e.Data;
            // A real form gives the view a window handle, so bindings and layout run as they do in
            // the wizard. The using block disposes the form and the view with it.
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                // DoEvents handles the messages queued by Show before the configuration arrives.
                Application.DoEvents();

                // Two categories are configured. Only the first is active and has tabs, the second
                // has none, and one button is placed on the right.
                tab.Configure(new TabMicropartConfiguration
                {
                    Categories =
                    {
                        new TabMicropartCategory { Key = "Requirements", Text = "Voraussetzungen", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "Inspections", Text = "Prüfungen" }, new TabMicropartItem { Key = "Hints", Text = "Hinweise" } } },
                        new TabMicropartCategory { Key = "Migration", Text = "Migration" },
                    },
                    ButtonsRight = { new TabMicropartItem { Key = "Next", Text = "Weiter" } },
                });
                // The configuration reaches the view through queued updates, so messages are
                // pumped again before the view model and controls are read.
                Application.DoEvents();

                var model = view.Controller.TabMicropartViewModel;
                // Every category appears in navigation, active or not, in the order it was
                // configured.
                CollectionAssert.AreEqual(new[] { "Requirements", "Migration" }, model.NavigationCategories.Select(c => c.Key).ToArray());
                // The tab list holds only the active category's items, here Inspections and Hints
                // in their configured order.
                CollectionAssert.AreEqual(new[] { "Inspections", "Hints" }, model.TabItems.Select(i => i.Key).ToArray());

                // Single fails if the button is missing or appears twice. PerformClick raises
                // Click just as a user click would.
                Find<RoundedButton>(view).Single(b => b.Text == "Weiter").PerformClick();
                // The work item hands on the button's Key "Next", not its text "Weiter".
                Assert.AreEqual("Next", clicked);
            }
        }

        /// <summary>007 (tabbed section): the tabs of an inactive category stay out of the one tab list, which shows the
        /// active category's tabs; a later configuration (another active category, fewer categories or tabs, a tab
        /// hidden) is shown as it is.</summary>
        [TestMethod]
        public void TabSectionShowsTheTabsOfTheActiveCategoryBesideAnInactiveOneWithTabs()
        {
            // The view model is used on its own, without a view or work item, so only its list
            // logic is tested.
            var model = new PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart.ViewModels.TabMicropartViewModel();

            // Both categories have tabs, but only the second is active, so only its single tab may
            // be listed.
            model.UpdateConfiguration(new TabMicropartConfiguration
            {
                Categories =
                {
                    new TabMicropartCategory { Key = "Requirements", Text = "Voraussetzungen", Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "Inspections", Text = "Prüfungen" } } },
                    new TabMicropartCategory { Key = "Migration", Text = "Umstellung", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "Schedule", Text = "Zeitsteuerung" } } },
                },
            });

            // Schedule alone shows that Inspections, the tab of the inactive first category, was
            // left out.
            CollectionAssert.AreEqual(new[] { "Schedule" }, model.TabItems.Select(i => i.Key).ToArray());

            // The second configuration has a single category, now active. It is kept in a variable
            // so the same object can be changed and applied again.
            var requirements = new TabMicropartConfiguration { Categories = { new TabMicropartCategory { Key = "Requirements", Text = "Voraussetzungen", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "Inspections", Text = "Prüfungen" } } } } };
            // Applying the configuration replaces the earlier one completely, so categories
            // missing from it must disappear.
            model.UpdateConfiguration(requirements);
            CollectionAssert.AreEqual(new[] { "Requirements" }, model.NavigationCategories.Select(c => c.Key).ToArray());
            CollectionAssert.AreEqual(new[] { "Inspections" }, model.TabItems.Select(i => i.Key).ToArray());
            // The object that was already applied is changed and then handed over again. The view
            // model must read the new Visible value and not rely on an object it saw before.
            requirements.Categories[0].Items[0].Visible = false;
            model.UpdateConfiguration(requirements);
            // Single requires that the hidden tab is still listed, as exactly one item. Only its
            // Visible flag changes.
            Assert.IsFalse(model.TabItems.Single().Visible);
            // The items are cleared on the same object, so the next update carries an active
            // category with no tabs.
            requirements.Categories[0].Items.Clear();
            model.UpdateConfiguration(requirements);
            // An active category with no items gives an empty tab list, not the tabs from before.
            Assert.AreEqual(0, model.TabItems.Count);
        }

        /// <summary>007 (tabbed section): the page the work item shows reaches the view through its view model's
        /// PropertyChanged and its binding.</summary>
        [TestMethod]
        public void TabSectionShowsThePageItsWorkItemShows()
        {
            var tab = new WorkItem().WorkItems.AddNew<TabMicropartWorkItem>();
            var view = (TabMicropartModernView)tab.SmartPart.PlatformObject;
            // The page is a mock smart part whose PlatformObject is a plain Label. The view needs
            // nothing more than that to show it.
            var page = new Mock<Torderel.Framework.PresentationModel.SmartParts.ISmartPart>();
            page.Setup(p => p.PlatformObject).Returns(new Label { Text = "Prüfungen" });
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                // The page is shown through the work item. The view learns of it only through the
                // view model's PropertyChanged and its binding.
                tab.ShowSmartPart(page.Object);
                // Messages are pumped, so a change that the binding posts to the UI thread is
                // applied before the check.
                Application.DoEvents();

                // AreSame requires the very smart part object that was shown, not a copy or a
                // wrapper.
                Assert.AreSame(page.Object, view.ActiveSmartPart);
            }
        }

        /// <summary>007 (tabbed section): a tab the work item selects (as Next does) is raised by the navigation pane as
        /// the selection changed, so the page's work item shows it.</summary>
        [TestMethod]
        public void TabSectionRaisesTheSelectionItsWorkItemSets()
        {
            var tab = new WorkItem().WorkItems.AddNew<TabMicropartWorkItem>();
            var view = (TabMicropartModernView)tab.SmartPart.PlatformObject;
            string shown = null;
            // The handler writes the selection as "Category/Entry". For the selection below it
            // becomes "Requirements/Hints".
            tab.SelectionChanged += (sender, e) => shown = e.Data.Category + "/" + e.Data.Entry;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                // Unlike the earlier tab test, there is no DoEvents between Show and Configure.
                // The pump after Configure has to cover both.
                tab.Configure(new TabMicropartConfiguration
                {
                    Categories = { new TabMicropartCategory { Key = "Requirements", Text = "Voraussetzungen", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "Inspections", Text = "Prüfungen" }, new TabMicropartItem { Key = "Hints", Text = "Hinweise" } } } },
                });
                Application.DoEvents();

                // The work item selects the second tab directly, not by a click in the pane.
                tab.SelectTab(new PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.NavigationSelection { Category = "Requirements", Entry = "Hints" });
                Application.DoEvents();

                // The pane raised the selection it was given, so the event reached the handler
                // with both parts.
                Assert.AreEqual("Requirements/Hints", shown);
            }
        }

        /// <summary>007 (progress): the progress view model announces only its bottom hint after taking a new
        /// configuration; the bar still shows the new value and maximum.</summary>
        [TestMethod]
        public void ProgressBarShowsTheValueOfTheConfigurationItsViewModelTakes()
        {
            // The view model is created by hand and bound to the control, without any work item.
            var model = new PeldeRel.Migration.Wizard.Base.Presentation.Progress.ViewModels.ProgressViewModel();
            using (var form = new Form())
            {
                var control = new PeldeRel.Migration.Wizard.Base.Presentation.Progress.ProgressControl();
                form.Controls.Add(control);
                // Bindings are set before the form is shown, so the control is bound when it first
                // gets its window.
                control.SetBindings(model);
                form.Show();
                Application.DoEvents();

                // 16 of 20 is chosen with both values different from any default, so a bar that
                // kept its old value or maximum fails the check.
                model.SetConfiguration(new PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.ProgressBarConfiguration { TopHint = "Prüfungen", BottomHint = "Speicherplatz", CurrentValue = 16, MaxValue = 20 });
                Application.DoEvents();

                // The type is written out in full, because System.Windows.Forms also has a
                // ProgressBar. Single requires the control to contain exactly one bar.
                var bar = Find<PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar>(control).Single();
                // Value and maximum are compared as one string, so a failure shows both values. 16
                // and 20 give "16/20".
                Assert.AreEqual("16/20", bar.Value + "/" + bar.Maximum);
            }
        }

        /// <summary>007 (waiting page, action wait dialog): a configuration cleared from the state clears the text the
        /// page shows.</summary>
        [TestMethod]
        public void WaitingPagesTakeAConfigurationClearedFromTheState()
        {
            // Both controllers start with a configuration whose text is set, so a null text
            // afterwards proves that the handler changed it.
            var waiting = new PeldeRel.Migration.Wizard.Base.Presentation.Waiting.WaitingController { WaitingConfiguration = new WaitingConfiguration { WaitingText = "Bitte warten" } };
            var actionWait = new PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog.ActionWaitDialogController { ActionWaitDialogConfiguration = new ActionWaitDialogConfiguration { WaitingText = "Bitte warten" } };

            // The waiting controller's change handler is called by hand with its state key. The
            // second argument is null and the third is the configuration the controller still
            // holds. The assert below requires that this clears the text.
            waiting.OnMigrationReportChanged(null, new Torderel.Framework.StateModel.StateChangedEventArgs("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.WaitingView.Configuration", null, waiting.WaitingConfiguration));
            // The action wait dialog's controller is driven the same way through its own state key
            // and handler.
            actionWait.OnActionWaitDialogConfigurationChanged(null, new Torderel.Framework.StateModel.StateChangedEventArgs("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.ActionWaitDialogView.Configuration", null, actionWait.ActionWaitDialogConfiguration));

            // Each view model's text must be null and not the "Bitte warten" the controller
            // started with.
            Assert.IsNull(waiting.WaitingViewModel.WaitingText);
            Assert.IsNull(actionWait.ActionWaitDialogViewModel.WaitingText);
        }

        /// <summary>028: creating and upgrading the DMS data path stop at the licence check (component K0005300 is
        /// not installed here) with message DOK50012 and start no helper program.</summary>
        [TestMethod]
        public void DataPathActionsAreRefusedWhileTheLicenceComponentIsNotInstalled()
        {
            var root = new UIWorkItem();
            var messages = new Mock<IDmsMessageManager>();
            root.Services.Add(messages.Object);
            // The page is a plain WorkItemBase under the same root. The executers get the root and
            // the page separately.
            var page = root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.WorkItemBase>();
            // The path only needs to be unique. It is never created, because the licence check
            // stops both actions first.
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // Each executer is built with the root work item, whose services include the mocked
            // message manager.
            new CreateDmsDataPathActionExecuter(root).Execute(page, path);
            new UpgradeDmsDataPathActionExecuter(root).Execute(page, path);

            // Each action shows DOK50012 once, with the root as owner rather than the page. That
            // makes two calls in total.
            messages.Verify(m => m.Show(root, "DOK50012", It.IsAny<object[]>()), Times.Exactly(2));
            // VerifyNoOtherCalls rules out any further message, for example one reporting a
            // failure after the check.
            messages.VerifyNoOtherCalls();
        }

        /// <summary>The requirements check's user inspections: 078's readiness service reaches its work item,
        /// which logs in to the classic client (component K0000150) as the Windows user and probes its ACL rights.</summary>
        [TestMethod]
        public void RequirementsServiceFindsASynchronizedClassicUserWithoutAdminRights()
        {
            // A unique temp folder holds both files, so parallel or repeated runs do not share
            // them.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MigrationWizardTests." + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            // The user list holds one line: the current Windows user name followed by ";user".
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "ubiusers.txt"), Environment.UserName + ";user\n");
            // The components file lists K0000150 as installed, with its program path set to the
            // temp folder, so the service finds its user list there.
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Components.xml"),
                "<components><component id=\"K0000150\" installed=\"true\" progPath=\"" + folder + "\" /></components>");
            // PATH is saved here and restored in finally, so any change made to it while the test
            // runs does not reach later tests.
            var path = Environment.GetEnvironmentVariable("PATH");
            // The environment variable points component lookups at the temp components file for
            // this test only. It is removed in finally.
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", System.IO.Path.Combine(folder, "Components.xml"));
            try
            {
                var root = new WorkItem();
                // Loading the requirements plug-in registers the service that is fetched next from
                // the same root.
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn("PeldeRel.Migration.Requirements");
                // The service is fetched by its contract, so the test goes through the plug-in's
                // registration rather than a direct constructor.
                var requirements = root.Services.Get<PeldeRel.Migration.ServiceContracts.IMigrationRequirementsService>(true);

                // The current user is in the user list, so the user counts as synchronized.
                Assert.IsTrue(requirements.IsUserSynchronized());
                // Admin rights are expected to be absent for the same user.
                Assert.IsFalse(requirements.HasAdminRights());
            }
            finally
            {
                // The variable is reset even when an assert fails, so later tests read the normal
                // components file.
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                Environment.SetEnvironmentVariable("PATH", path);
                // The folder is deleted recursively, with both files in it.
                System.IO.Directory.Delete(folder, true);
            }
        }
    

        /// <summary>028 (wizard start): builds the wizard's communication path as MainWorkItem.Init does, with the
        /// migration service's configuration and confirmation services in place of the host.</summary>
        private static (UIWorkItem Root, Mock<PeldeRel.Migration.ServiceContracts.IMigrationConfigurationService> Configuration, Mock<PeldeRel.Migration.ServiceContracts.IConfirmationService> Confirmations, Mock<IDmsMessageManager> Messages, Mock<PeldeRel.Migration.Wizard.Interface.Workflow.INavigationStateWorkItem> Navigation) WizardWithService()
        {
            // A UIWorkItem serves as the root, since the wizard's work items are built under one.
            var root = new UIWorkItem();
            var configuration = new Mock<PeldeRel.Migration.ServiceContracts.IMigrationConfigurationService>();
            var confirmations = new Mock<PeldeRel.Migration.ServiceContracts.IConfirmationService>();
            var messages = new Mock<IDmsMessageManager>();
            var navigation = new Mock<PeldeRel.Migration.Wizard.Interface.Workflow.INavigationStateWorkItem>();
            // Each mock is added as a service of the root, so work items created below it resolve
            // the mock.
            root.Services.Add(configuration.Object);
            root.Services.Add(confirmations.Object);
            root.Services.Add(messages.Object);
            root.Services.Add(navigation.Object);
            // The messaging manager is required but not checked, so its mock is not returned.
            root.Services.Add(new Mock<PeldeRel.Migration.Wizard.Interface.Business.IMessagingManager>().Object);
            // The real communication manager is registered under its interface. Calls from the
            // communication work item therefore go through real code down to the mocked services.
            root.Services.AddNew<PeldeRel.Migration.Wizard.Business.CommunicationManager, PeldeRel.Migration.Wizard.Interface.Business.ICommunicationManager>();
            // The communication work item is registered under its key string. Tests fetch it again
            // with Get and the same key.
            root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");
            // The mocks are returned with the root, so tests can set them up and verify them after
            // the work items are built.
            return (root, configuration, confirmations, messages, navigation);
        }

        /// <summary>028 (wizard start): a client registration the service refuses (another wizard holds it) is shown
        /// with that wizard's user and machine (DOK50022), and the start goes on read-only.</summary>
        [TestMethod]
        public void RefusedClientRegistrationNamesTheUserAndMachineHoldingTheWizard()
        {
            var wizard = WizardWithService();
            // The mocked service refuses the registration for any number and names the user
            // "Admin" and the machine "DMSSERVER".
            wizard.Configuration.Setup(c => c.RegisterClient(It.IsAny<int>())).Returns(new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteClientRegistrationResult { Successful = false, TorderelUserName = "Admin", System = "DMSSERVER" });
            // The initialization work item is created after the mock is set up, under the same
            // root, so it resolves the mocked configuration service.
            var initialization = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.InitializationWorkItem>();

            // False is the refused registration. The wizard then goes on read-only.
            Assert.IsFalse(initialization.RegisterClient());
            // The message parameters must come in this order, user first and then machine, because
            // the message text fills them in by position.
            wizard.Messages.Verify(m => m.Show(initialization, "DOK50022", "Admin", "DMSSERVER"));
        }

        /// <summary>028 (wizard start): the engine's answer for a classic user without admin rights (UserNotAdmin) is the
        /// wizard's own refusal: its start check shows DOK50017 and refuses the start; the wizard then ends as a normal close
        /// does (the shell's termination of the root work item runs through without an exception).</summary>
        [TestMethod]
        public void ClassicUserWithoutAdminRightsIsRefusedWithTheWizardsOwnMessage()
        {
            var wizard = WizardWithService();
            // UserNotAdmin is the engine's answer. The wizard must turn it into its own refusal.
            wizard.Configuration.Setup(c => c.IsUserValid()).Returns(PeldeRel.Migration.ServiceContracts.BusinessObjects.UserValidResult.UserNotAdmin);
            wizard.Root.Services.Add(new Mock<PeldeRel.Migration.ServiceContracts.IMigrationControlService>().Object);
            // The initialization work item is registered as the IInitializationWorkItem service,
            // so the main work item can resolve it.
            wizard.Root.Services.Add<PeldeRel.Migration.Wizard.Interface.Workflow.IInitializationWorkItem>(wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.InitializationWorkItem>());
            // The main work item is added under its key, just as the wizard registers it.
            var main = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.MainWorkItem>("PeldeRel.Migration.WorkItemKeys.MainWorkItem");
            // Private members are reached by reflection, because the start check and its fields
            // are not public.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The communication work item is set in the private field directly, in place of the
            // assignment the wizard makes while it starts up.
            typeof(PeldeRel.Migration.Wizard.Workflow.MainWorkItem).GetField("_communicationWorkItem", flags).SetValue(main, wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem"));

            // The private start check is invoked with no arguments and its result cast to bool.
            var allowed = (bool)typeof(PeldeRel.Migration.Wizard.Workflow.MainWorkItem).GetMethod("IsStartAllowed", flags).Invoke(main, null);

            Assert.IsFalse(allowed);
            // DOK50017 is shown with the main work item as owner. Its parameters are not checked.
            wizard.Messages.Verify(m => m.Show(main, "DOK50017", It.IsAny<object[]>()));
            // The private observable is set to a mock IDisposable, so terminating the root has
            // something to dispose.
            typeof(PeldeRel.Migration.Wizard.Workflow.MainWorkItem).GetField("_observable", flags).SetValue(main, Mock.Of<IDisposable>()); // made by the wizard's run
            // Terminating the root also terminates its child work items, among them the refused
            // main work item. No exception may escape.
            wizard.Root.Terminate();
            // The status must read Terminated after the call, which a shell ending the wizard
            // relies on.
            Assert.AreEqual(WorkItemStatus.Terminated, wizard.Root.Status);
        }

        /// <summary>028 (its texts): with the plug-ins the wizard loads, its message DOK50022 reads a German sentence
        /// with the user and machine filled in, and its remaining-time text German units; 084's resource manager
        /// reads its requirements tab's text German under 084's own resource name.</summary>
        [TestMethod]
        public void WizardMessagesAndTextsReadGerman()
        {
            var root = new UIWorkItem();
            // The three plug-ins are loaded in this order, base first, so the wizard's messages
            // and texts are registered as the wizard registers them.
            foreach (var key in new[] { "PeldeRel.Base", "PeldeRel.Migration.Wizard.Base", "PeldeRel.Migration.Wizard" })
            {
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn(key);
            }

            // GetMessageObject returns the message with its text and no parameters filled in.
            var message = root.Services.Get<IDmsMessageManager>(true).GetMessageObject("DOK50022");
            // The parameters fill the two placeholders by position, user first and then machine.
            message.Parameters = new object[] { "Admin", "DMSSERVER" };

            // The whole German sentence is compared, so a changed text or a wrong parameter order
            // both fail.
            Assert.AreEqual("Der Assistent wird bereits vom Benutzer Admin am Arbeitsplatz DMSSERVER verwendet. Er wird nur zum Lesen geöffnet.", message.TextWithReplacedParameters);
            // TimeSpan(1, 2, 0, 0) is 1 day and 2 hours, which must read "1 Tag 2 Stunden".
            Assert.AreEqual("1 Tag 2 Stunden", root.Services.Get<PeldeRel.Migration.Wizard.Interface.Business.IMigrationWizardResourceManager>(true).GetTimeLeftText(new TimeSpan(1, 2, 0, 0)));
            // The export wizard's resource manager is built directly on the loaded resource data
            // manager, without loading its own plug-in. It must still find its text.
            Assert.AreEqual("Hinweise", new export::PeldeRel.Migration.Wizard.Export.Business.MigrationWizardResourceManager(root.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>(true)).Get<string>("RequirementsHintsTabText"));
        }

        /// <summary>028 (requirements hints): in read-only mode the wizard reads the service's confirmations but saves
        /// none.</summary>
        [TestMethod]
        public void ReadOnlyWizardReadsConfirmationsButSavesNone()
        {
            var wizard = WizardWithService();
            // Read-only mode is set through the mocked navigation state work item.
            wizard.Navigation.Setup(n => n.IsApplicationInReadOnlyMode).Returns(true);
            // The service reports AcceptTerms as checked. The mock returns this same object on
            // every call.
            wizard.Confirmations.Setup(c => c.GetConfirmation("AcceptTerms")).Returns(new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation { Key = "AcceptTerms", IsChecked = true });
            var communication = wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

            // Saving an unchecked state in read-only mode must not reach the service.
            communication.SaveConfirmation(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.ConfirmationState { Key = "AcceptTerms", IsChecked = false });

            // Reading afterwards still gives the service's checked state, so the unsaved change
            // did not replace what the service holds.
            Assert.IsTrue(communication.GetConfirmation("AcceptTerms").IsChecked);
            // Never() covers every key and value, so no save call of any kind is allowed.
            wizard.Confirmations.Verify(c => c.SaveConfirmation(It.IsAny<string>(), It.IsAny<bool>()), Times.Never());
        }
    

        /// <summary>The requirements check's data-path inspection (055): an active data path of the new DMS
        /// without a database holds no documents, so the check proposes to prepare it there (action UpgradeDmsDataPath,
        /// which the wizard runs behind its licence check).</summary>
        [TestMethod]
        public void EmptyDataPathInspectionProposesToUpgradeThatPath()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MigrationWizardTests." + Guid.NewGuid().ToString("N"));
            // Only the DATA folder is created and left empty. It stands for an active data path
            // that holds no documents.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "DATA"));
            // The components file names K0005100 as installed, with data category DATA active on
            // the temp DATA folder.
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Components.xml"),
                "<components><component id=\"K0005100\" installed=\"true\"><dataCategory name=\"DATA\" active=\"" + System.IO.Path.Combine(folder, "DATA") + "\" /></component></components>");
            // Component lookups read this file for the rest of the test. The variable is removed
            // in finally.
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", System.IO.Path.Combine(folder, "Components.xml"));
            try
            {
                var root = new WorkItem();
                // Two plug-ins are loaded in this order before the executer is created, so the
                // services it needs exist.
                foreach (var key in new[] { "Torderel.ConfigDB", "PeldeRel.Base" })
                {
                    root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn(key);
                }

                // The inspections manager is a bare mock. The inspection must reach its result
                // without it.
                root.Services.Add(new Mock<PeldeRel.Migration.Service.Interface.Business.IInspectionsManager>().Object);
                // The executer is added to the root's Items, so its dependencies are built from
                // the root's services.
                var executer = root.Items.AddNew<PeldeRel.Migration.Service.Workflow.Inspections.DataPathIsEmptyInspectionExecuter>();

                // The result is cast to the data-path result type. The cast fails if the executer
                // returns another result type.
                var result = (PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionDataPath)executer.Execute();

                // An empty path counts as a Warning, not a failure.
                Assert.AreEqual(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionResult.Warning, result.Result);
                // Single requires exactly one proposed action.
                var action = result.ActionConfigurations.Single();
                Assert.AreEqual("UpgradeDmsDataPath", action.Key);
                // The action's parameter is the active path read from the components file, so the
                // wizard knows which path to prepare.
                Assert.AreEqual(System.IO.Path.Combine(folder, "DATA"), action.Parameter);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                // The temp folder is deleted with its DATA subfolder and the components file.
                System.IO.Directory.Delete(folder, true);
            }
        }
    

        /// <summary>028 (inspections page): the engine's data-path result, an empty path to be prepared, reads as that
        /// result: the path is to be prepared, the engine's sentence, then the link starting the preparation of its path.</summary>
        [TestMethod]
        public void DataPathInspectionReadsTheEnginesResultAndLinksItsPreparation()
        {
            var root = new UIWorkItem();
            // The three plug-ins give the texts and resources that the inspection page reads.
            foreach (var key in new[] { "PeldeRel.Base", "PeldeRel.Migration.Wizard.Base", "PeldeRel.Migration.Wizard" })
            {
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn(key);
            }

            // The engine result is a Warning with a variable action text. That text has to appear
            // unchanged on the page.
            var engine = new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionDataPath { Key = "DmsDatapathEmpty", Result = PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionResult.Warning, VariableActionText = @"Die Prüfung hat einen leeren Datenpfad unter D:\DATA ermittelt. Die Datenpfad-Vorbereitung starten Sie hier: " };
            // A visible action named UpgradeDmsDataPath carries the same path as its parameter.
            engine.ActionConfigurations.Add(new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionActionConfiguration { Key = "UpgradeDmsDataPath", Visible = true, Parameter = @"D:\DATA" });
            // The inspection view model gets the loaded resource data manager and a navigation
            // mock.
            var page = new PeldeRel.Migration.Wizard.Presentation.Inspection.ViewModels.InspectionViewModel(root.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>(true), new Mock<PeldeRel.Migration.Wizard.Interface.Workflow.INavigationStateWorkItem>().Object);
            // The page's content comes from the loaded texts manager. It supplies the fixed
            // details text for this inspection key.
            page.SetInspectionsContent(root.Services.Get<PeldeRel.Migration.Wizard.Interface.Business.ITextsManager>(true).GetInspectionsContent());
            // The engine result is converted to the wizard's inspection state with the same
            // extension method the wizard uses.
            page.SetInspectionStates(new List<PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionState> { PeldeRel.Migration.Wizard.Workflow.Extensions.RemoteRequirementsReportExtensions.ConvertToInspectionState(engine) });

            // A Warning counts as failed, so the inspection must appear once among the failed
            // ones.
            var item = page.FailedInspections.Single();
            // Only a visible link is taken. Single fails if the action led to none or to several.
            var link = item.ActionsLinkLabel.Single(l => l.Visible);
            // Details, action text and link are joined into one string, so one comparison checks
            // all three. The link must carry the action's key and the path as its parameter.
            Assert.AreEqual(@"Der Datenpfad des DMS muss für die Umstellung vorbereitet werden. | " + engine.VariableActionText + @" | Datenpfad vorbereiten: UpgradeDmsDataPath D:\DATA",
                item.DetailsText + " | " + item.ActionText + " | " + link.Text + ": " + link.ClickEventArgs.Key + " " + link.ClickEventArgs.Parameter);
        }

        /// <summary>084: the export wizard's data-path actions stop at the same licence check (K0005300 not installed
        /// here) with DOK50012.</summary>
        [TestMethod]
        public void ExportWizardDataPathActionsAreRefusedWhileTheLicenceComponentIsNotInstalled()
        {
            var root = new UIWorkItem();
            var messages = new Mock<IDmsMessageManager>();
            root.Services.Add(messages.Object);
            // The export wizard's own page base type is used, from the assembly reached through
            // the export alias.
            var page = root.WorkItems.AddNew<export::PeldeRel.Migration.Wizard.Export.Workflow.WorkItemBase>();
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // The export wizard's executers are driven exactly as in the main wizard's test, with
            // the same root and path.
            new export::PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters.CreateDmsDataPathActionExecuter(root).Execute(page, path);
            new export::PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters.UpgradeDmsDataPathActionExecuter(root).Execute(page, path);

            // Two DOK50012 messages are expected, one for each action, again with the root as
            // owner.
            messages.Verify(m => m.Show(root, "DOK50012", It.IsAny<object[]>()), Times.Exactly(2));
            messages.VerifyNoOtherCalls();
        }
    

        /// <summary>028 (talk to the migration service): a message the service publishes on one of its LAN topics (here
        /// "initialization finished", which opens the overview) reaches the wizard's messaging manager.</summary>
        [TestMethod]
        public void ServiceMessagesOnTheMigrationTopicsReachTheWizard()
        {
            var root = new WorkItem();
            // The messaging observer is registered first, so the messaging manager can find it
            // when it is created.
            root.Services.AddNew<PeldeRel.Migration.Wizard.Base.Business.MessagingObserver, PeldeRel.Migration.Wizard.Base.Interface.Business.IMessagingObserver>();
            // The manager is created by the container and registered under its interface. Its
            // handle is kept for the event and for disposal.
            var manager = root.Services.AddNew<PeldeRel.Migration.Wizard.Business.MessagingManager, PeldeRel.Migration.Wizard.Interface.Business.IMessagingManager>();
            // A concurrent queue is used because the message may arrive on a thread other than the
            // test thread.
            var received = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // Only the topic name of each received message is kept. That is all the test compares.
            manager.MessageReceived += (sender, e) => received.Enqueue(e.Data.TopicName);

            // The message is published through the messaging service fetched from the root, on the
            // initialization-finished topic.
            root.Services.Get<Torderel.Framework.RemoteServices.Messaging.IMessagingService>(true).PublishMessage(
                Torderel.Framework.RemoteServices.Messaging.MessagingServiceFactory.CreateTableTopicMessage(
                    Torderel.Framework.RemoteServices.Messaging.MessageType.Update, "LAN:/torderel/dms/migration/service/initializationFinished", null));

            // Delivery is asynchronous, so the test waits up to one minute, checking every 100 ms.
            var until = DateTime.UtcNow.AddMinutes(1);
            while (!received.Contains("LAN:/torderel/dms/migration/service/initializationFinished") && DateTime.UtcNow < until)
            {
                Thread.Sleep(100);
            }

            // The assert runs after the loop, so a message that never arrives fails with the
            // queue's content.
            CollectionAssert.Contains(received.ToArray(), "LAN:/torderel/dms/migration/service/initializationFinished");
            ((IDisposable)manager).Dispose();
        }
    
        /// <summary>028 (migration tab): pausing and continuing a migration reach the migration service's control
        /// service; continuing goes through the service's requirements check.</summary>
        [TestMethod]
        public void PauseAndContinueReachTheMigrationControlService()
        {
            var wizard = WizardWithService();
            var control = new Mock<PeldeRel.Migration.ServiceContracts.IMigrationControlService>();
            wizard.Root.Services.Add(control.Object);
            // The communication work item that WizardWithService registered is fetched by its key.
            var communication = wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

            // Pause and continue are called in order on the same work item.
            communication.PauseMigration();
            communication.ContinueMigration();

            control.Verify(c => c.PauseMigration());
            // Continuing must use the variant with a requirements check, not a plain continue.
            control.Verify(c => c.ContinueMigrationWithRequirementsCheck());
        }

        /// <summary>028 (migration tab): the report timer's tick fetches the migration report again once the last
        /// fetch is more than a minute old.</summary>
        [TestMethod]
        public void ReportTimerRefreshesAMigrationReportFetchedMoreThanAMinuteAgo()
        {
            var wizard = WizardWithService();
            var control = new Mock<PeldeRel.Migration.ServiceContracts.IMigrationControlService>();
            // The service returns an empty report, so the fetch succeeds without any data.
            control.Setup(c => c.GetMigrationReport()).Returns(new PeldeRel.Migration.ServiceContracts.RemoteMigrationReport());
            wizard.Root.Services.Add(control.Object);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The report work item is added under its key and disposed at the end of the using
            // block, which also ends its timer.
            using (var report = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.MigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem"))
            {
                // The private last update time is set 90 seconds in the past, which is more than
                // the one-minute limit.
                typeof(PeldeRel.Migration.Wizard.Workflow.MigrationReportWorkItem).GetField("_lastReportUpdate", flags).SetValue(report, DateTime.Now.AddSeconds(-90));

                // The private tick handler is invoked directly with a null state, so no real timer
                // has to fire.
                typeof(PeldeRel.Migration.Wizard.Workflow.MigrationReportWorkItem).GetMethod("OnUpdateTimer", flags).Invoke(report, new object[] { null });
            }

            // Exactly one fetch is allowed. Creating the work item must not have fetched already,
            // and the tick fetches once because 90 s is more than 60 s.
            control.Verify(c => c.GetMigrationReport(), Times.Once());
        }

        /// <summary>028 (scheduling): a saved schedule reaches the service with its time slots.</summary>
        [TestMethod]
        public void SavedScheduleReachesTheServiceWithItsTimeSlots()
        {
            var wizard = WizardWithService();
            var control = new Mock<PeldeRel.Migration.ServiceContracts.IMigrationControlService>();
            wizard.Root.Services.Add(control.Object);
            var communication = wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");
            // The slot runs from Friday 18:00 to Monday 06:00, so it crosses the end of the week.
            // The end day comes before the start day in week order.
            var slot = new PeldeRel.Migration.Wizard.Interface.BusinessObjects.ScheduleTimeSlot { StartDay = DayOfWeek.Friday, StartTime = TimeSpan.FromHours(18), EndDay = DayOfWeek.Monday, EndTime = TimeSpan.FromHours(6) };

            // The schedule is active and holds this one slot.
            communication.SetSchedule(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.Schedule { IsActive = true, TimeSlots = new List<PeldeRel.Migration.Wizard.Interface.BusinessObjects.ScheduleTimeSlot> { slot } });

            // The remote schedule must carry IsActive and the slot's four values unchanged. A slot
            // that was dropped, split or reordered fails.
            control.Verify(c => c.SetSchedule(It.Is<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteSchedule>(r => r.IsActive
                && r.TimeSlots.Single().StartDay == DayOfWeek.Friday && r.TimeSlots.Single().StartTime == TimeSpan.FromHours(18)
                && r.TimeSlots.Single().EndDay == DayOfWeek.Monday && r.TimeSlots.Single().EndTime == TimeSpan.FromHours(6))));
        }

        /// <summary>028 (error list): excluding documents of the error list sends their classic ids to the service.</summary>
        [TestMethod]
        public void ExcludedErrorDocumentsReachTheServiceByTheirClassicIds()
        {
            var wizard = WizardWithService();
            var control = new Mock<PeldeRel.Migration.ServiceContracts.IMigrationControlService>();
            wizard.Root.Services.Add(control.Object);
            var communication = wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

            // One error, classic document 4711, is marked for exclusion.
            communication.ExcludeDocumentsFromMigration(new List<PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationError> { new PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationError { DocumentIdClassic = 4711, Action = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationAction.ExcludeFromMigration } });

            // The service gets a collection with exactly one document, which carries the classic
            // id 4711 and the matching remote action.
            control.Verify(c => c.ExcludeDocumentsFromMigration(It.Is<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteMigrationDocumentCollection>(d =>
                d.Single().Identifier.DocumentIdClassic == 4711 && d.Single().Action == PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteMigrationAction.ExcludeFromMigration)));
        }

        /// <summary>028 (activation per machine): excluding a machine asks the service not to activate it.</summary>
        [TestMethod]
        public void ExcludedMachineIsNotToBeActivated()
        {
            var wizard = WizardWithService();
            var activation = new Mock<PeldeRel.Migration.ServiceContracts.IActivationService>();
            wizard.Root.Services.Add(activation.Object);
            var communication = wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");

            // The machine name and false are passed on as given.
            communication.ChangeActivateRequested("PC7", false);

            activation.Verify(a => a.ChangeActivateRequested("PC7", false));
        }

        /// <summary>028 and 084 (reading the engine's reports): the names the migration service gives its states convert
        /// to the wizards' states (the conversion goes by name).</summary>
        [TestMethod]
        public void EngineStateNamesConvertToTheWizardsStates()
        {
            // Engine result Ok must become the wizard's Success.
            Assert.AreEqual(PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionResult.Success, PeldeRel.Migration.Wizard.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionResult, PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionResult>(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionResult.Ok));
            // Engine state AtArchive must become the wizard's CheckDokorgIsStarted.
            Assert.AreEqual(PeldeRel.Migration.Wizard.Interface.BusinessObjects.RequirementsState.CheckDokorgIsStarted, PeldeRel.Migration.Wizard.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.RemoteRequirementsState, PeldeRel.Migration.Wizard.Interface.BusinessObjects.RequirementsState>(PeldeRel.Migration.ServiceContracts.RemoteRequirementsState.AtArchive));
            // Engine state NotReady must become the wizard's None.
            Assert.AreEqual(PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState.None, PeldeRel.Migration.Wizard.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.RemoteMigrationState, PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState>(PeldeRel.Migration.ServiceContracts.RemoteMigrationState.NotReady));
            // The export wizard's own converter must turn NotStarted into its None.
            Assert.AreEqual(export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ActivationState.None, export::PeldeRel.Migration.Wizard.Export.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteActivationState, export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ActivationState>(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteActivationState.NotStarted));
        }
        /// <summary>028 and 084: the names the engine gives its area-mapping, ACL-entry and read-only states (the engine's
        /// Documents is the client-related side, its Dokument prints as Document, after activation it is read-only)
        /// reach the wizards' enums as those states.</summary>
        [TestMethod]
        public void EngineNamesOfAreaAclAndReadOnlyStatesConvertToTheWizardsStates()
        {
            // In the main wizard the engine's Documents mapping type becomes ClientRelated.
            Assert.AreEqual(PeldeRel.Migration.Wizard.Interface.BusinessObjects.AreaMappingType.ClientRelated, PeldeRel.Migration.Wizard.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.RemoteAreaMappingType, PeldeRel.Migration.Wizard.Interface.BusinessObjects.AreaMappingType>(PeldeRel.Migration.ServiceContracts.RemoteAreaMappingType.Documents));
            // In the export wizard the engine's DocumentsClientRelated becomes ClientRelated.
            Assert.AreEqual(export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.AreaMappingType.ClientRelated, export::PeldeRel.Migration.Wizard.Export.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.RemoteAreaMappingType, export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.AreaMappingType>(PeldeRel.Migration.ServiceContracts.RemoteAreaMappingType.DocumentsClientRelated));
            // An ACL list with one entry of type Document is converted through the export wizard's
            // extension.
            var acls = export::PeldeRel.Migration.Wizard.Export.Workflow.Extensions.RemoteRequirementsReportExtensions.ConvertToAclEntryList(new List<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntry> { new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntry { Name = "Lohn", Type = PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryType.Document } });
            // The engine's Document must become the export enum's Dokument.
            Assert.AreEqual(export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.AclEntryType.Dokument, acls.Single().Type);
            // ReadOnlyByEnvironment must become ButtonsDisabled.
            Assert.AreEqual(PeldeRel.Migration.Wizard.Interface.BusinessObjects.ReadOnlyMode.ButtonsDisabled, PeldeRel.Migration.Wizard.Workflow.Extensions.EnumExtensions.ConvertEnum<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteReadOnlyMode, PeldeRel.Migration.Wizard.Interface.BusinessObjects.ReadOnlyMode>(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteReadOnlyMode.ReadOnlyByEnvironment));
        }

        /// <summary>028 (error list): restarting the error list's documents when none has an action chosen shows
        /// DOK50004; the action handler gives the executer its message manager from the work item.</summary>
        [TestMethod]
        public void RestartingTheErrorListWithoutAnyChosenActionShowsItsMessage()
        {
            var wizard = WizardWithService();
            // The action handler is added under its key, which the restart action is dispatched
            // through.
            var actions = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.ActionHandlerWorkItem>("PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem");
            // The error report work item is added under its key. It holds the list that the
            // restart reads.
            var errors = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.MigrationErrorReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem");
            // The single error has no action chosen, so the restart has nothing to restart.
            errors.Report.Errors.Add(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationError { DocumentIdClassic = 4711, Action = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationAction.None });
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.WorkItemBase>();

            // RestartMigration has no parameter.
            actions.ExecuteAction(page, "RestartMigration", null);

            // DOK50004 is expected for any work item as owner. The action handler has to give the
            // executer a message manager that reaches the mock.
            wizard.Messages.Verify(m => m.Show(It.IsAny<WorkItem>(), "DOK50004", It.IsAny<object[]>()));
        }

        /// <summary>028 (pages of the main view): a page finds the main work item that Init registers under its key
        /// (the requirements tab asks it for the active smart part).</summary>
        [TestMethod]
        public void PagesFindTheMainWorkItemRegisteredByItsKey()
        {
            var wizard = WizardWithService();
            // The main work item is added under its key, as the wizard does at startup.
            var main = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.MainWorkItem>("PeldeRel.Migration.WorkItemKeys.MainWorkItem");
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.WorkItemBase>();

            // AreSame requires the page to resolve the same instance through the key, not a newly
            // created one.
            Assert.AreSame(main, page.MainWorkItem);
        }

        /// <summary>028 (area names): an area's row shows the area's type and takes the name typed into it.</summary>
        [TestMethod]
        public void AreaNamesRowShowsTheAreasTypeAndTakesTheNameTyped()
        {
            // The area is case-file related, which the row has to show as "Akten".
            var area = new PeldeRel.Migration.Wizard.Interface.BusinessObjects.AreaDms { Name = "Lohn", Enabled = true, Type = PeldeRel.Migration.Wizard.Interface.BusinessObjects.AreaMappingType.CaseFileRelated };
            using (var form = new Form())
            {
                // The row control is bound to the area through its AreaDms property before it gets
                // a window.
                var row = new PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.AreaNamesConfigurationEntryControl { AreaDms = area };
                form.Controls.Add(row);
                form.Show();
                Application.DoEvents();

                // Single requires exactly one type box in the row. Its text shows the area's type.
                Assert.AreEqual("Akten", Find<Torderel.Framework.Windows.Controls.XGridComboBox>(row).Single().Text);
                // Setting the box's Text is all that happens here. No focus change follows.
                Find<TextBox>(row).Single().Text = "Lohnakten";
                // The area's Name must already hold the typed text. The change is written back at
                // once.
                Assert.AreEqual("Lohnakten", area.Name);
            }
        }

        /// <summary>084 (area names): the area-names work item shows the area-names configuration view its smart-part
        /// key names.</summary>
        [TestMethod]
        public void ExportWizardAreaNamesWorkItemShowsItsView()
        {
            var wizard = WizardWithService();
            var areaNames = wizard.Root.WorkItems.AddNew<export::PeldeRel.Migration.Wizard.Export.Workflow.AreaNamesConfigurationWorkItem>();
            // The report is placed in the work item's state under the view's key before SmartPart
            // is read below.
            areaNames.State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AreaNamesConfigurationView.RequirementsReport"] = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.RequirementsReport();

            // The smart part's platform object must be the export wizard's area-names view.
            Assert.IsInstanceOfType(areaNames.SmartPart.PlatformObject, typeof(export::PeldeRel.Migration.Wizard.Export.Presentation.AreaConfiguration.AreaNamesConfigurationView));
        }

        /// <summary>028 (overview): when the engine reports its requirements check as Finished, the overview puts no
        /// progress part in tile 1 and the requirements tile leaves its progress part for its items.</summary>
        [TestMethod]
        public void FinishedRequirementsCheckLeadsTheOverviewTileOutOfItsProgressPart()
        {
            var wizard = WizardWithService();
            var service = new Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService>();
            // Finished is reported with both confirmations present but empty.
            service.Setup(s => s.GetRequirementsReport()).Returns(new PeldeRel.Migration.ServiceContracts.RemoteRequirementsReport { State = PeldeRel.Migration.ServiceContracts.RemoteRequirementsState.Finished, ArpImported = new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation(), DoNotShowInformationForAccessProtectionAgain = new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation() });
            wizard.Root.Services.Add(service.Object);
            var requirements = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem");
            // The other report work items are added under their keys next to the requirements one,
            // because the overview work item is created among them.
            wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.MigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem");
            wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.PostMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem");
            wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem");
            // The overview work item is created last, after all the report work items exist.
            var overview = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.OverviewWorkItem>();
            // The tile starts with a mock active smart part, so a null afterwards proves that the
            // report cleared it.
            var tile = new PeldeRel.Migration.Wizard.Presentation.Overview.RequirementsViewModel(new Mock<Torderel.Framework.ResourceDataModel.IResourceDataManager>().Object, wizard.Navigation.Object) { ActiveSmartPart = new Mock<Torderel.Framework.PresentationModel.SmartParts.ISmartPart>().Object };

            // The report is fetched from the mocked service, converted and kept on the work item
            // as Report.
            requirements.UpdateReport();
            // The same converted report is handed to the tile, as the overview would hand it on.
            tile.SetRequirementsReport(requirements.Report);

            // Tile 1's active smart part in the overview state must stay empty.
            Assert.IsNull(overview.State["PeldeRel.Migration.Wizard.Presentation.StateKeys.OverviewView.Tile1ActiveSmartPart"]);
            Assert.IsNull(tile.ActiveSmartPart);
            // Five tile items take the place of the progress part.
            Assert.AreEqual(5, tile.TileItems.Count);
        }

        /// <summary>028 (overview): a finished check with a hint still to be confirmed reads as requirements still open.</summary>
        [TestMethod]
        public void OverviewWithAHintStillUnconfirmedSaysNotEveryRequirementIsFulfilled()
        {
            var root = new UIWorkItem();
            foreach (var key in new[] { "PeldeRel.Base", "PeldeRel.Migration.Wizard.Base", "PeldeRel.Migration.Wizard" })
            {
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn(key);
            }

            var tile = new PeldeRel.Migration.Wizard.Presentation.Overview.RequirementsViewModel(root.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>(true), new Mock<PeldeRel.Migration.Wizard.Interface.Workflow.INavigationStateWorkItem>().Object);
            // The single hint has IsChecked at its default false, so one hint is still
            // unconfirmed.
            tile.SetRequirementsReport(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.RequirementsReport { ArpImported = new PeldeRel.Migration.Wizard.Interface.BusinessObjects.ExtendedConfirmationState(), Hints = { new PeldeRel.Migration.Wizard.Interface.BusinessObjects.ConfirmationState { Key = "DeactivatePeldeRelClassic" } } });

            // One unconfirmed hint is enough for the text saying that not all requirements are
            // fulfilled.
            Assert.AreEqual("Noch nicht alle Voraussetzungen sind erfüllt.", tile.Text);
        }

        /// <summary>028 (overview): the post-migration tile reads that it is available after the migration while the
        /// migration runs, and no longer once it has finished.</summary>
        [TestMethod]
        public void PostMigrationTileSaysAvailableAfterTheMigrationUntilItHasFinished()
        {
            var root = new UIWorkItem();
            foreach (var key in new[] { "PeldeRel.Base", "PeldeRel.Migration.Wizard.Base", "PeldeRel.Migration.Wizard" })
            {
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn(key);
            }

            var tile = new PeldeRel.Migration.Wizard.Presentation.Overview.PostMigrationViewModel(root.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>(true), new Mock<PeldeRel.Migration.Wizard.Interface.Workflow.INavigationStateWorkItem>().Object);
            // Running makes the tile show the "available after" text.
            tile.SetMigrationReport(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationReport { State = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState.Running });
            Assert.AreEqual("Verfügbar nach der Umstellung", tile.Text);

            tile.SetMigrationReport(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationReport { State = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState.Finished });
            // Finished removes the text entirely. It must be null, not empty.
            Assert.IsNull(tile.Text);
        }

        /// <summary>084 (hints): a hint confirmed outside the page (a served call) and reported by the next requirements
        /// report shows ticked.</summary>
        [TestMethod]
        public void ExportWizardHintConfirmedThroughAServedCallShowsTicked()
        {
            // The page is a mock UIWorkItem that also implements IActionHandler through As,
            // because the hints controller is handed this work item.
            var page = new Mock<UIWorkItem>();
            page.As<PeldeRel.Migration.Wizard.Base.Interface.Workflow.IActionHandler>();
            var view = new export::PeldeRel.Migration.Wizard.Export.Presentation.Hints.HintsView();
            // The controller's dependencies are set by hand, each as a mock or a new work item.
            view.Controller = new export::PeldeRel.Migration.Wizard.Export.Presentation.Hints.HintsController { WorkItem = page.Object, ResourceDataManager = new Mock<Torderel.Framework.ResourceDataModel.IResourceDataManager>().Object, NavigationStateWorkItem = new Mock<export::PeldeRel.Migration.Wizard.Export.Interface.Workflow.INavigationStateWorkItem>().Object, UiWorkItem = new UIWorkItem() };
            var content = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.HintsContent();
            // One headline without a type is enough for the single hint to be laid out.
            content.HintTypeHeadlines.Add(new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.HintTypeHeadline { Caption = "Nach der Umstellung" });
            content.Hints.Add(new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.HintsItem { Key = "DeactivatePeldeRelClassic", Caption = "DMS classic deaktivieren" });
            // The report factory builds a report with the single hint checked or not. That lets
            // the same hint be reported twice with different values.
            Func<bool, export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.RequirementsReport> report = isChecked => new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.RequirementsReport { Hints = { new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ConfirmationState { Key = "DeactivatePeldeRelClassic", IsChecked = isChecked } } };
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                // The content is set after Show, so the controller builds its controls on a view
                // that has a window.
                view.Controller.HintsContent = content;
                // The first report has the hint unchecked, which is what the page shows at first.
                view.Controller.RequirementsReport = report(false);
                Application.DoEvents();

                // The next report comes from outside the page with the hint checked. The page must
                // update the box it already shows.
                view.Controller.RequirementsReport = report(true);
                Application.DoEvents();

                // Single requires one hint control. Its box must now be ticked.
                Assert.IsTrue(Find<export::PeldeRel.Migration.Wizard.Export.Presentation.Hints.HintItemControl>(view).Single().CheckBoxChecked);
            }
        }

        /// <summary>084 (access protection): with the lawyer-file confirmation asked, the page's sections stand in their
        /// order, client, ARP, documents, lawyer files, then the export transfer folder.</summary>
        [TestMethod]
        public void ExportWizardAccessProtectionSectionsStandInTheirOrder()
        {
            var root = new UIWorkItem();
            foreach (var key in new[] { "PeldeRel.Base", "PeldeRel.Migration.Wizard.Base", "PeldeRel.Migration.Wizard" })
            {
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn(key);
            }

            // The communication mock supplies the data path and the export path that the page
            // shows.
            var communication = new Mock<export::PeldeRel.Migration.Wizard.Export.Interface.Workflow.ICommunicationWorkItem>();
            communication.Setup(c => c.GetActiveDataPath()).Returns(@"D:\DATA");
            communication.Setup(c => c.GetExportPath()).Returns(@"D:\DATA\import");
            var view = new export::PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection.AccessProtectionView();
            // The controller gets the export resource manager built on the loaded resources, so
            // the section texts exist.
            view.Controller = new export::PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection.AccessProtectionController { ResourceDataManager = new export::PeldeRel.Migration.Wizard.Export.Business.MigrationWizardResourceManager(root.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>(true)), NavigationStateWorkItem = new Mock<export::PeldeRel.Migration.Wizard.Export.Interface.Workflow.INavigationStateWorkItem>().Object, CommunicationWorkItem = communication.Object };
            var report = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.RequirementsReport();
            // All five confirmations are added unchecked under their keys, so every section,
            // lawyer files included, is asked.
            foreach (var key in new[] { "IsClientProtectionConfigured", "IsAccessProtectionConfigured", "IsDocumentProtectionConfigured", "IsLawyerFileProtectionConfigured", "IsExportTransferFolderProtectionConfigured" })
            {
                report.AccessProtectionConfirmations.Add(new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ConfirmationState { Key = key });
            }

            // 1000 pixels of height leaves room for every section without scrolling, so their Top
            // values reflect their order.
            using (var form = new Form { ClientSize = new System.Drawing.Size(800, 1000) })
            {
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                // The report is set before Show, so the layout is built with all sections present.
                view.Controller.RequirementsReport = report;
                form.Show();
                Application.DoEvents();

                // The fifth section keeps the designer's default panel name. It is still matched
                // by name.
                var sections = new[] { "_tableLayoutPanelClientProtection", "_tableLayoutPanelArpProtection", "_tableLayoutPanelDocumentProtection", "_tableLayoutPanelLawyerFileProtection", "tableLayoutPanel1" };
                // Only panels with these names are kept. Find returns them in tree order, not in
                // order on screen.
                var panels = Find<TableLayoutPanel>(view).Where(p => sections.Contains(p.Name)).ToList();
                // The panels are sorted by Top and their names joined, so the comparison checks
                // the order from top to bottom.
                Assert.AreEqual(string.Join(", ", sections), string.Join(", ", panels.OrderBy(p => p.Top).Select(p => p.Name)));
            }
        }

        /// <summary>084 (inspections): the inspections an engine report hands over off the UI thread (the wizard's start
        /// and its reports run on pool threads) stand on the page, each in its row and the disk space with its bars, once
        /// the hand-over returns.</summary>
        [TestMethod]
        public void ExportWizardInspectionsHandedOverOffTheUiThreadAllShowOnceHandedOver()
        {
            var view = new export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionView();
            view.Controller = new export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionController { ResourceDataManager = new Mock<Torderel.Framework.ResourceDataModel.IResourceDataManager>().Object, NavigationStateWorkItem = new Mock<export::PeldeRel.Migration.Wizard.Export.Interface.Workflow.INavigationStateWorkItem>().Object };
            // Five inspections are checked. DiskSpace is the only one that needs its own row type
            // with bars.
            var keys = new[] { "DmsVersion", "IsUserSynchronized", "DmsClassicAdminRights", "MediaAccess", "DiskSpace" };
            var content = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionsContent();
            var states = new List<export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionState>();
            foreach (var key in keys)
            {
                // Each success caption is the key followed by " erfüllt", so the rows' captions
                // show which inspections appeared.
                var success = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionItemSuccess { Caption = key + " erfüllt" };
                // The DiskSpace content item carries the label and pattern texts its bars need.
                // The others are plain items.
                content.Inspections.Add(key == "DiskSpace"
                    ? new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionDiskSpaceItem { Key = key, Success = success, LabelDiskName = "Laufwerk {0}", CurrentText = "Aktuell belegt", FinishedText = "Nach der Umstellung belegt", PatternSufficientSpace = "{0} von {1}" }
                    : new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionItem { Key = key, Success = success });
                // The DiskSpace state has 40 used now and 50 used after the run, out of 100. The
                // others are plain Success states.
                states.Add(key == "DiskSpace"
                    ? new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionDiskSpaceState { Key = key, Result = export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionResult.Success, DiskName = "/", CurrentUsedDiskSpace = 40, FinishedUsedDiskSpace = 50, TotalDiskSpace = 100 }
                    : new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionState { Key = key, Result = export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionResult.Success });
            }

            using (var form = new Form { ClientSize = new System.Drawing.Size(800, 600) })
            {
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                view.Controller.InspectionsContent = content;
                // Two states are shown first on the UI thread, so the page already has rows when
                // the full list arrives.
                view.Controller.InspectionStates = states.Take(2).ToList();
                Application.DoEvents();

                string shown = null;
                // A separate thread hands over all five states, as an engine report would off the
                // UI thread.
                var report = new Thread(() =>
                {
                    // The setter is called from the worker thread. The controller has to bring the
                    // change to the UI thread and have it shown before it returns.
                    view.Controller.InspectionStates = states;
                    // The rows are read on the same worker thread straight after the setter
                    // returns, so only what is already shown counts.
                    var rows = Find<export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionSuccessfulControl>(view).ToList();
                    // The result holds the captions in tree order and the number of disk-space
                    // controls.
                    shown = string.Join(", ", rows.Select(r => r.Caption)) + " / bars " + Find<export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionDiskSpaceControl>(view).Count();
                });
                // The worker starts only after the first two states have been shown.
                report.Start();
                var deadline = DateTime.UtcNow.AddSeconds(20);
                // The UI thread keeps pumping while the worker runs, so any call the controller
                // sends to the UI thread can be handled. Without the pump such a call would wait
                // until the 20 second deadline.
                while (report.IsAlive && DateTime.UtcNow < deadline)
                {
                    Application.DoEvents();
                }

                // All five captions must appear in key order together with one bar control. For
                // DiskSpace that is the 40/50/100 state.
                Assert.AreEqual(string.Join(", ", keys.Select(k => k + " erfüllt")) + " / bars 1", shown);
            }
        }

        /// <summary>084 (inspections): the passed inspections an engine sends after a finished run (no disk space, no
        /// media) stand one below the other on a page of full height, with no blank before the last.</summary>
        [TestMethod]
        public void ExportWizardInspectionsAfterAFinishedRunStandOneBelowTheOther()
        {
            var view = new export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionView();
            view.Controller = new export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionController { ResourceDataManager = new Mock<Torderel.Framework.ResourceDataModel.IResourceDataManager>().Object, NavigationStateWorkItem = new Mock<export::PeldeRel.Migration.Wizard.Export.Interface.Workflow.INavigationStateWorkItem>().Object };
            // Three plain inspections are used, with no disk space or media.
            var keys = new[] { "DmsVersion", "IsUserSynchronized", "DmsClassicAdminRights" };
            var content = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionsContent();
            foreach (var key in keys)
            {
                content.Inspections.Add(new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionItem { Key = key, Success = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionItemSuccess { Caption = key + " erfüllt" } });
            }

            // The page gets 700 pixels of height, so it is taller than its three rows need.
            using (var form = new Form { ClientSize = new System.Drawing.Size(800, 700) })
            {
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                view.Controller.InspectionsContent = content;
                // All three states are Success, so every inspection gets a success row.
                view.Controller.InspectionStates = keys.Select(k => new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionState { Key = k, Result = export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.InspectionResult.Success }).ToList();
                Application.DoEvents();

                var rows = Find<export::PeldeRel.Migration.Wizard.Export.Presentation.Inspection.InspectionSuccessfulControl>(view).ToList();
                // Exactly three rows are required, one for each state.
                Assert.AreEqual(3, rows.Count);
                // The captions must come in key order, one below the other.
                Assert.AreEqual(string.Join(", ", keys.Select(k => k + " erfüllt")), string.Join(", ", rows.Select(r => r.Caption)));
                // The last row must be no taller than the one before it, so the extra height of
                // the page is not given to it.
                Assert.AreEqual(rows[1].Height, rows[2].Height, "the last row is as high as the others");
            }
        }

        /// <summary>055 (ready check): a fresh engine (no run in its migration log) becomes ReadyToStart once the
        /// requirements check is Ok with every requirement fulfilled, which enables the wizards' way to the migration
        /// (export) page.</summary>
        [TestMethod]
        public void FreshEngineIsReadyToStartOnceEveryRequirementIsFulfilled()
        {
            var root = new WorkItem();
            // The requirements report work item reports Ok with every requirement fulfilled.
            var requirements = new Mock<PeldeRel.Migration.Service.Interface.Workflow.IRequirementsReportWorkItem>();
            requirements.Setup(r => r.GetRequirementsReport()).Returns(new PeldeRel.Migration.ServiceContracts.RemoteRequirementsReport { State = PeldeRel.Migration.ServiceContracts.RemoteRequirementsState.Ok, AllRequirementsFulfilled = true });
            var engine = new Mock<PeldeRel.Migration.Service.Interface.Workflow.IInitializationWorkItem>();
            // The engine's adapter reports ReadyToStart. Moq builds the adapter mock for the
            // nested property itself.
            engine.Setup(e => e.MigrationWorkItemAdapter.MigrationState).Returns(PeldeRel.Migration.ServiceContracts.RemoteMigrationState.ReadyToStart);
            var log = new Mock<PeldeRel.Migration.Service.Interface.Business.IMigrationLogManager>();
            // The log's last state is NotStarted, which is what an engine with no earlier run
            // reports.
            log.Setup(l => l.GetLastMigrationState()).Returns(PeldeRel.Migration.ServiceContracts.RemoteMigrationState.NotStarted);
            root.Services.Add(requirements.Object);
            root.Services.Add(engine.Object);
            root.Services.Add(log.Object);
            var report = root.WorkItems.AddNew<PeldeRel.Migration.Service.Workflow.MigrationReportWorkItem>();

            // The state is initialized first from the log, then updated from the requirements.
            // This order gives the engine's start state.
            report.InitializeMigrationState();
            // The false argument is passed on as given.
            report.UpdateMigrationReadyState(false);

            // With an Ok check, every requirement fulfilled and no earlier run, the state must be
            // ReadyToStart.
            Assert.AreEqual(PeldeRel.Migration.ServiceContracts.RemoteMigrationState.ReadyToStart, report.MigrationState);
        }

        /// <summary>007 (tabbed section): a page its work item shows that is no entry of the pane (the progress view of a
        /// running export) is not raised as a selection, which no page's work item knows.</summary>
        [TestMethod]
        public void TabSectionRaisesNoSelectionOfAPageThatIsNoEntry()
        {
            var tab = new WorkItem().WorkItems.AddNew<TabMicropartWorkItem>();
            var view = (TabMicropartModernView)tab.SmartPart.PlatformObject;
            string shown = null;
            tab.SelectionChanged += (sender, e) => shown = e.Data.Category + "/" + e.Data.Entry;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                // The only tab is MigrationStateView. The progress view is no entry of the pane.
                tab.Configure(new TabMicropartConfiguration
                {
                    Categories = { new TabMicropartCategory { Key = "MigrationCategory", Text = "Export", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "MigrationStateView", Text = "Stand" } } } },
                });
                Application.DoEvents();

                // The selected entry names a page that is not among the configured items.
                tab.SelectTab(new PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.NavigationSelection { Category = "MigrationCategory", Entry = "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView" });
                Application.DoEvents();

                // No selection event may be raised for an entry the pane does not have.
                Assert.IsNull(shown);
            }
        }

        /// <summary>007 (tabbed section): a page's work item that, on its status entry, shows another page (no entry of
        /// the pane: the summary after a finished run) and keeps the status entry marked, as both wizards' migration tabs
        /// do, gets that selection once.</summary>
        [TestMethod]
        public void TabSectionRaisesOnceTheEntryItsWorkItemKeepsMarkedWhileShowingAnotherPage()
        {
            var tab = new WorkItem().WorkItems.AddNew<TabMicropartWorkItem>();
            var view = (TabMicropartModernView)tab.SmartPart.PlatformObject;
            var raised = 0;
            // On the first selection the handler does what a migration tab does: it shows the
            // summary page and then marks the status entry again.
            tab.SelectionChanged += (sender, e) =>
            {
                // The count is checked inside the handler, so a second raise fails at once with
                // this message.
                Assert.AreEqual(1, ++raised, "the pane raised the kept entry again");
                // The summary view is no entry of the pane. Selecting it must not raise anything.
                tab.SelectTab(new PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.NavigationSelection { Category = "MigrationCategory", Entry = "MigrationSummaryView" });
                // Selecting the status entry again, which is already marked, must not raise the
                // event a second time.
                tab.SelectTab(new PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.NavigationSelection { Category = "MigrationCategory", Entry = "MigrationStateView" });
            };
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                tab.Configure(new TabMicropartConfiguration
                {
                    Categories = { new TabMicropartCategory { Key = "MigrationCategory", Text = "Export", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "ConfigureMigrationView", Text = "Einstellungen" }, new TabMicropartItem { Key = "MigrationStateView", Text = "Stand" } } } },
                });
                Application.DoEvents();

                // The pane's tabs are plain WinForms buttons. The click on "Stand" raises the
                // first selection.
                Find<Button>(view).Single(b => b.Text == "Stand").PerformClick();

                // After the handler's two extra selections the count must still be 1.
                Assert.AreEqual(1, raised);
            }
        }

        /// <summary>084 (list of a not taken over document's error): the action chosen in the dialog's box applies to the
        /// row the dialog selects by default.</summary>
        [TestMethod]
        public void ErrorListDialogAppliesTheChosenActionToTheRowItSelectsByDefault()
        {
            var list = new UIWorkItem().WorkItems.AddNew<export::PeldeRel.Migration.Wizard.Export.Workflow.ListMicropartWorkItem>();
            // One column is enough for the single data row.
            var configuration = new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ListMicropartConfiguration { Columns = { new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ListMicropartColumn { Text = "Dokument-ID" } } };
            // The actions are added in order None, then Migrate, so index 1 in the box stands for
            // Migrate.
            foreach (var action in new[] { export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationAction.None, export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationAction.Migrate })
            {
                // Each action's text is its enum name. The key is the action itself.
                configuration.Actions.Add(new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ListMicropartActionEntry { Key = action, Text = action.ToString() });
            }

            list.SetConfiguration(configuration);
            // One data entry with key "104" holds one row value. It is the row the dialog selects
            // by default.
            list.SetDataEntries(new List<export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ListMicropartDataEntry> { new export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.ListMicropartDataEntry { Key = "104", RowData = new object[] { 104 } } });
            var view = (Control)list.SmartPart.PlatformObject;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                // Single requires one action box in the view. Selecting index 1 picks the second
                // action added, Migrate.
                Find<Torderel.Framework.Windows.Controls.ExtendedComboBox>(view).Single().SelectedIndex = 1;

                // Because the row is selected by default, the choice applies to it without a click
                // on the row.
                Assert.AreEqual(export::PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationAction.Migrate, list.DataEntries.Single().Action);
            }
        }

        /// <summary>028 (requirements pages): the engine's report through the requirements report work item, with its
        /// classic areas 7 and 8 held on the new DMS's areas 61 and 62 and six hints.</summary>
        private static PeldeRel.Migration.Wizard.Workflow.RequirementsReportWorkItem RequirementsOfTheEngine((UIWorkItem Root, Mock<PeldeRel.Migration.ServiceContracts.IMigrationConfigurationService> Configuration, Mock<PeldeRel.Migration.ServiceContracts.IConfirmationService> Confirmations, Mock<IDmsMessageManager> Messages, Mock<PeldeRel.Migration.Wizard.Interface.Workflow.INavigationStateWorkItem> Navigation) wizard, Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService> service)
        {
            // The report is Finished, with both confirmations present but empty.
            var report = new PeldeRel.Migration.ServiceContracts.RemoteRequirementsReport { State = PeldeRel.Migration.ServiceContracts.RemoteRequirementsState.Finished, ArpImported = new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation(), DoNotShowInformationForAccessProtectionAgain = new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation() };
            // Three areas of the new side are added: 1 is the standard area, 61 and 62 the targets
            // of the mappings.
            foreach (var area in new[] { (Id: 1, Name: "Mandanten"), (Id: 61, Name: "Vertraege"), (Id: 62, Name: "Personal") })
            {
                // All three are enabled. IsStandardArea is set only for id 1.
                report.AreaMappingConfiguration.AreasDms.Add(new PeldeRel.Migration.ServiceContracts.RemoteAreaDms { Id = area.Id, Name = area.Name, IsStandardArea = area.Id == 1, Enabled = true });
            }

            // Classic areas 7 and 8 map to 61 and 62 and share their names with those targets.
            foreach (var area in new[] { (Id: 7, Name: "Vertraege", Dms: 61), (Id: 8, Name: "Personal", Dms: 62) })
            {
                // Each classic area gets a new guid. The guid links the area to its mapping and to
                // both of the mapping's choices.
                var guid = Guid.NewGuid();
                report.AreaMappingConfiguration.AreasDmsClassic.Add(new PeldeRel.Migration.ServiceContracts.RemoteAreaClassic { Id = area.Id, Name = area.Name, Guid = guid, IsValid = true });
                // The client-related choice points at the mapped area and is enabled and visible.
                // The case-file choice only carries its type.
                report.AreaMappingConfiguration.AreaMappings.Add(new PeldeRel.Migration.ServiceContracts.RemoteAreaMapping
                {
                    AreaDmsClassic = guid, AreaDmsClassicId = area.Id,
                    DocumentsClientRelated = new PeldeRel.Migration.ServiceContracts.RemoteAreaMappingChoice { AreaDmsClassic = guid, AreaDms = area.Dms, Enabled = true, Visible = true },
                    DocumentsCaseFileRelated = new PeldeRel.Migration.ServiceContracts.RemoteAreaMappingChoice { AreaDmsClassic = guid, Type = PeldeRel.Migration.ServiceContracts.RemoteAreaMappingType.CaseFileRelated },
                });
            }

            // Six hints Hint1 to Hint6 are added, all checked.
            for (var hint = 1; hint <= 6; hint++)
            {
                report.Hints.Add(new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation { Key = "Hint" + hint, IsChecked = true });
            }

            // Returns hands back this same report object on every call. Later changes to it reach
            // the next fetch.
            service.Setup(s => s.GetRequirementsReport()).Returns(report);
            wizard.Root.Services.Add(service.Object);
            // The requirements report work item is added under its key, so the pages under the
            // same root find it.
            return wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem");
        }

        /// <summary>028 (area mapping): a further report of the engine reaching the area-mapping page, whose area lists it
        /// updates in place, leaves rows 7 and 8 on the areas the engine holds (61, 62) and sends no area choice back
        /// (each choice sent makes the engine report again, and the access-protection page followed those reports).</summary>
        [TestMethod]
        public void AreaMappingPageKeepsTheEnginesAreasAndSendsNoChoiceOnAFurtherReport()
        {
            var wizard = WizardWithService();
            var service = new Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService>();
            var requirements = RequirementsOfTheEngine(wizard, service);
            // The first fetch happens before the page exists, so the page starts with a report it
            // can show.
            requirements.UpdateReport();
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.AreaMappingWorkItem>();
            var view = (PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.AreaMappingView)page.SmartPart.PlatformObject;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                var pushed = false;
                // The flag turns true when IsCaseFileColumnVisible is raised. That is a sign that
                // the further report has reached the view model.
                view.Controller.AreaMappingViewModel.PropertyChanged += (sender, e) => pushed |= e.PropertyName == "IsCaseFileColumnVisible";

                // The further report is identical. The page must update its lists in place and
                // keep the choices it shows.
                requirements.UpdateReport();
                // The selected values of the visible type boxes are read in tree order, one for
                // each row.
                Func<object[]> areas = () => Find<Torderel.Framework.Windows.Controls.XGridComboBox>(view).Where(c => c.Visible).Select(c => c.SelectedValue).ToArray();
                var until = DateTime.UtcNow.AddMinutes(1);
                // Messages are pumped until the report has arrived and both rows show 61 and 62,
                // or for at most one minute.
                while ((!pushed || !areas().SequenceEqual(new object[] { 61, 62 })) && DateTime.UtcNow < until)
                {
                    Application.DoEvents();
                }

                // Rows 7 and 8 must show 61 and 62, the areas the engine holds.
                CollectionAssert.AreEqual(new object[] { 61, 62 }, areas());
                // No choice may be sent back. Each choice sent makes the engine report again.
                service.Verify(s => s.UpdateAreaMappingChoice(It.IsAny<PeldeRel.Migration.ServiceContracts.RemoteAreaMappingChoice>()), Times.Never());
            }
        }

        /// <summary>028 (area mapping): a further report of the engine without classic area 7 leaves one row on the
        /// area-mapping page, that of area 8 ("Personal") on the area the engine holds (62).</summary>
        [TestMethod]
        public void AreaMappingPageShowsOnlyTheRemainingAreaWhenAReportDropsOne()
        {
            var wizard = WizardWithService();
            var service = new Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService>();
            var requirements = RequirementsOfTheEngine(wizard, service);
            requirements.UpdateReport();
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.AreaMappingWorkItem>();
            var view = (PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.AreaMappingView)page.SmartPart.PlatformObject;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                var pushed = false;
                view.Controller.AreaMappingViewModel.PropertyChanged += (sender, e) => pushed |= e.PropertyName == "IsCaseFileColumnVisible";

                // The mock returns the shared report object, so changing it changes what the next
                // fetch returns.
                var report = service.Object.GetRequirementsReport();
                // Index 0 is classic area 7 and its mapping, the first pair added. Both are
                // removed together.
                report.AreaMappingConfiguration.AreasDmsClassic.RemoveAt(0);
                report.AreaMappingConfiguration.AreaMappings.RemoveAt(0);
                // The further report now has only area 8.
                requirements.UpdateReport();
                var until = DateTime.UtcNow.AddMinutes(1);
                // Messages are pumped until the report has reached the view model, for at most one
                // minute.
                while (!pushed && DateTime.UtcNow < until)
                {
                    Application.DoEvents();
                }

                // One more pump lets the rows rebuilt after the notice finish their layout.
                Application.DoEvents();
                // Single requires one list control on the page.
                var list = Find<PeldeRel.Migration.Wizard.Presentation.AreaConfiguration.AreaMappingListControl>(view).Single();
                // Only visible labels are collected, so a row that is only hidden still counts as
                // gone.
                var labels = Find<PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel>(list).Where(l => l.Visible).Select(l => l.Text).ToArray();
                CollectionAssert.Contains(labels, "Personal");
                CollectionAssert.DoesNotContain(labels, "Vertraege");
                // One visible type box must remain, on area 62.
                CollectionAssert.AreEqual(new object[] { 62 }, Find<Torderel.Framework.Windows.Controls.XGridComboBox>(list).Where(c => c.Visible).Select(c => c.SelectedValue).ToArray());
            }
        }

        /// <summary>028 (hints): the hints page shows the six hints the engine reports, ticked, in a panel that scrolls
        /// to those below the page's height.</summary>
        [TestMethod]
        public void HintsPageShowsTheReportedHintsTickedAndScrollsToTheLast()
        {
            var wizard = WizardWithService();
            var requirements = RequirementsOfTheEngine(wizard, new Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService>());
            // The report with six checked hints is fetched before the page exists.
            requirements.UpdateReport();
            var content = new PeldeRel.Migration.Wizard.Interface.BusinessObjects.HintsContent { TopHint = "Bitte lesen und bestätigen Sie die folgenden Hinweise." };
            // One headline of the requirements type groups all six hints.
            content.HintTypeHeadlines.Add(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.HintTypeHeadline { Type = PeldeRel.Migration.Wizard.Workflow.HintType.Requirements, Caption = "Voraussetzungen" });
            for (var hint = 1; hint <= 6; hint++)
            {
                // Each content item uses the same key as a hint in the report, so the page can
                // pair it with its checked state.
                content.Hints.Add(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.HintsItem { Key = "Hint" + hint, Caption = "Hinweis " + hint, CheckBoxText = "Gelesen", InstructionText = "Text " + hint, DetailsText = "Details " + hint });
            }

            var texts = new Mock<PeldeRel.Migration.Wizard.Interface.Business.ITextsManager>();
            // The texts manager mock supplies this content to the hints work item.
            texts.Setup(t => t.GetHintsContent()).Returns(content);
            wizard.Root.Services.Add(texts.Object);
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.HintsWorkItem>();
            // The page's view comes from the work item's smart part.
            var view = (Control)page.SmartPart.PlatformObject;
            view.Dock = DockStyle.Fill; // as the requirements tab's workspace shows its page
            // 400 pixels of height is too little for six hints, so the last one starts below the
            // visible area.
            using (var form = new Form { ClientSize = new System.Drawing.Size(800, 400) })
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                var boxes = Find<PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl>(view).ToList();
                // All six boxes must be ticked, as the report says.
                Assert.AreEqual(6, boxes.Count(b => b.Checked));
                // The first TableLayoutPanel in tree order is the outer panel that scrolls.
                var outer = Find<TableLayoutPanel>(view).First();
                // A scroll position as large as the whole content height goes as far down as the
                // panel allows.
                outer.AutoScrollPosition = new System.Drawing.Point(0, outer.DisplayRectangle.Height); // the user scrolls to the end
                Application.DoEvents();
                // After scrolling, the bottom of the last box, taken in the panel's coordinates,
                // must lie inside its client area. So the panel can scroll far enough to show it.
                Assert.IsTrue(outer.RectangleToClient(boxes.Last().RectangleToScreen(boxes.Last().ClientRectangle)).Bottom <= outer.ClientSize.Height, "the last hint lies below the page");
            }
        }

        /// <summary>028 (post-migration work): the classic queries the page's "Öffnen" lists close with the dialog's
        /// button (its bindings write their empty image, tag and selection back as null).</summary>
        [TestMethod]
        public void ClassicQueriesListOfThePostMigrationPageClosesWithItsButton()
        {
            var wizard = WizardWithService();
            // The query has one condition. The list shows its name and description.
            var query = new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDmsClassicQuery { Name = "Offene Belege", Description = "je Mandant" };
            query.QueryParts.Add(new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDmsClassicQueryCondition { Field = "Mandant", Condition = "gleich", Value = "10001" });
            var service = new Mock<PeldeRel.Migration.ServiceContracts.IPostMigrationService>();
            // The post-migration report holds only this query collection. Every other argument is
            // false or null.
            service.Setup(s => s.GetPostMigrationReport()).Returns(new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemotePostMigrationReport(false, null, null, null, null, new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDmsClassicQueryCollection { query }, false, false, false));
            wizard.Root.Services.Add(service.Object);
            // The post-migration report work item is added under its key. The action that opens
            // the list reads its report.
            wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.PostMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem");
            var actions = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.ActionHandlerWorkItem>("PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem");
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.WorkItemBase>();
            var clicks = 0;
            // A plain timer is used instead of Poll, because it has to count its clicks.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The list's window is the open form that contains a button flow control. List is
                // null while no such form is open.
                var list = Application.OpenForms.Cast<Form>().FirstOrDefault(f => Find<PeldeRel.Migration.Wizard.Base.Presentation.Common.RoundedButtonFlowControl>(f).Any());
                // Each tick with the list open clicks once and counts it. With a working close
                // button, the second tick finds no list and stops.
                if (list != null && clicks++ < 20)
                {
                    // The first rounded button in the flow control is the close button.
                    Find<PeldeRel.Migration.Wizard.Base.Presentation.Common.RoundedButtonFlowControl>(list).SelectMany(Find<RoundedButton>).First().PerformClick();
                }
                else
                {
                    // a list left open ends its modal loop hidden
                    timer.Stop();
                    // If the list is still open after 20 clicks, hiding it ends its modal loop, so
                    // the action returns. Clicks then stands at 21.
                    list?.Hide();
                }
            };

            using (timer)
            {
                timer.Start();
                // The action opens the list as a modal dialog. The call blocks while the timer
                // ticks inside its loop.
                actions.ExecuteAction(page, "OpenDmsClassicQuery", null);
            }

            // One click means the first click closed the list. Any other count shows it stayed
            // open.
            Assert.AreEqual(1, clicks, "the list did not close");
        }

        /// <summary>028 (access protection): the client rules list, opened while the wizard still holds an older
        /// requirements report, lists the rule types of the engine's current report (no longer Mittelstand: the client's
        /// rule, not the company's).</summary>
        [TestMethod]
        public void ClientAclListShowsTheRulesOfTheRefreshedReport()
        {
            var wizard = WizardWithService();
            var service = new Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService>();
            // The first report says Mittelstand. The same object is later changed to show a
            // refreshed report.
            var report = new PeldeRel.Migration.ServiceContracts.RemoteRequirementsReport { IsMittelstand = true, ArpImported = new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation(), DoNotShowInformationForAccessProtectionAgain = new PeldeRel.Migration.ServiceContracts.RemoteExtendedConfirmation() };
            service.Setup(s => s.GetRequirementsReport()).Returns(report);
            var rules = new System.IO.MemoryStream();
            // The rule list is serialized with BinaryFormatter into a GZip stream. Disposing the
            // GZip stream writes its last bytes into the memory stream.
            using (var zip = new System.IO.Compression.GZipStream(rules, System.IO.Compression.CompressionMode.Compress))
            {
                // Two rules are written, one client rule and one company rule.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(zip, new List<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryTransfer>
                {
                    new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryTransfer { Name = "Mandant 10001", Type = PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryType.Mandant },
                    new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryTransfer { Name = "Unternehmen 1", Type = PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryType.Unternehmen },
                });
            }

            // The ACL inspection returns the compressed bytes. The bytes are taken from the memory
            // stream only after the GZip stream has been disposed.
            service.Setup(s => s.GetInspection("AclRights")).Returns(new PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteInspectionAclRights { Key = "AclRights", CompressedBytesData = rules.ToArray() });
            wizard.Root.Services.Add(service.Object);
            var requirements = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem");
            // The wizard fetches and keeps the report while it still says Mittelstand.
            requirements.UpdateReport();
            // The engine's report object is changed after that fetch. Only a new fetch sees the
            // change.
            report.IsMittelstand = false;
            var page = wizard.Root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.WorkItemBase>();
            string[] listed = null;

            using (Poll(() =>
            {
                // The list work item is searched among the page's child work items. It exists only
                // once the action has created it.
                var list = page.WorkItems.FindByType<PeldeRel.Migration.Wizard.Workflow.ListMicropartWorkItem>().FirstOrDefault();
                // Polling also waits for a visible form containing the flow control, so the list
                // is shown before it is read.
                if (list == null || !Application.OpenForms.Cast<Form>().Any(f => f.Visible && Find<PeldeRel.Migration.Wizard.Base.Presentation.Common.RoundedButtonFlowControl>(f).Any()))
                {
                    return false;
                }

                // The first column of each row is the rule name.
                listed = list.DataEntries.Select(e => (string)e.RowData[0]).ToArray();
                // The list is closed through its own action, which ends the modal dialog.
                list.ExecuteAction("CloseDialog", null);
                return true;
            }))
            {
                // The executer gets its resource manager directly and opens the list under the
                // page. The call blocks while Poll reads and closes it.
                new OpenClientAclListActionExecuter { ResourceDataManager = new Mock<Torderel.Framework.ResourceDataModel.IResourceDataManager>().Object }.Execute(page, false);
            }

            // Only the client rule is listed. The list must use the refreshed report without
            // Mittelstand and not the one the wizard held.
            CollectionAssert.AreEqual(new[] { "Mandant 10001" }, listed);
        }

        /// <summary>028 (activation page): a machine whose activation is under way is counted in one row, though its
        /// state has several names (the engine's among them).</summary>
        [TestMethod]
        public void ActivationPageCountsAMachineUnderWayInOneRow()
        {
            var texts = new Mock<Torderel.Framework.ResourceDataModel.IResourceDataManager>();
            // Every text lookup returns "{0}", so any formatting of a state name keeps a
            // placeholder to fill and never fails.
            texts.Setup(r => r.Get<string>(It.IsAny<string>(), It.IsAny<string>())).Returns("{0}");
            var model = new PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel.ViewModels.ActivatePeldeRelViewModel(texts.Object);
            var report = new PeldeRel.Migration.Wizard.Interface.BusinessObjects.ActivationReport();
            // One machine in state Activating is enough to check the grouping.
            report.MachineActivationStates.Add(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.MachineActivationState { Name = "PC7", State = PeldeRel.Migration.Wizard.Interface.BusinessObjects.ActivationState.Activating });

            model.SetConfiguration(new PeldeRel.Migration.Wizard.Interface.BusinessObjects.ActivatePeldeRelConfiguration { Report = report });

            // The machine must fall into exactly one group.
            Assert.AreEqual(1, model.MachineStateGroups.Count);
        }

        /// <summary>028 and 084 (activation): the check summary asked for again while its dialog is still open closes
        /// once with that dialog, and its workspace goes.</summary>
        [TestMethod]
        public void CheckMigrationSummaryShownAgainWhileOpenClosesOnce()
        {
            // The same steps run for the main wizard and then for the export wizard. The flag
            // picks the types.
            foreach (var export in new[] { false, true })
            {
                // A plain SynchronizationContext is set as the main context, so work posted to the
                // main context goes to the thread pool and nothing waits for a message loop.
                var root = new UIWorkItem { MainSynchronizationContext = new SynchronizationContext() };
                var workspace = new Mock<Torderel.Framework.PresentationModel.Workspaces.IWorkspace>();
                var workspaces = new Mock<Torderel.Framework.PresentationModel.Workspaces.IWorkspaceManager>();
                // Every new workspace is the same mock, so both show calls get the same workspace
                // back.
                workspaces.Setup(w => w.AddNewWorkspace(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<WorkItem>())).Returns(workspace.Object);
                root.Services.Add(workspaces.Object);
                // Show is bound to the wizard's ShowDialog of the chosen kind.
                Action show;
                if (export)
                {
                    root.Services.Add(new Mock<export::PeldeRel.Migration.Wizard.Export.Interface.Business.IMessagingManager>().Object);
                    // The activation report work item is added under its key, which the summary
                    // work item refers to.
                    root.WorkItems.AddNew<export::PeldeRel.Migration.Wizard.Export.Workflow.ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem");
                    show = root.WorkItems.AddNew<export::PeldeRel.Migration.Wizard.Export.Workflow.CheckMigrationSummaryWorkItem>().ShowDialog;
                }
                else
                {
                    root.Services.Add(new Mock<PeldeRel.Migration.Wizard.Interface.Business.IMessagingManager>().Object);
                    root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem");
                    show = root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.CheckMigrationSummaryWorkItem>().ShowDialog;
                }

                show();
                // The second call comes while the first dialog is still open.
                show();
                // The workspace reports its smart part as closed, with null event arguments, as
                // when the dialog closes.
                workspace.Raise(w => w.SmartPartClosed += null, new Torderel.Framework.PresentationModel.Workspaces.WorkspaceEventArgs(null));

                // The workspace must be removed exactly once. The message names the wizard that
                // failed.
                workspaces.Verify(w => w.RemoveWorkspace(workspace.Object, It.IsAny<WorkItem>()), Times.Once(), export ? "084" : "028");
            }
        }

        /// <summary>028 (activation page): starting the activation has the DMS's classic export program, as it lies in
        /// the DMS's program folder (ExportXmlMetaData.exe), write the activating user's file into the import folder,
        /// then starts the activation.</summary>
        [TestMethod]
        public void ActivationStartHasTheClassicExportProgramWriteTheActivatingUser()
        {
            // The import subfolder is created inside a unique temp folder. Parent.FullName then
            // gives that temp folder.
            var folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MigrationWizardTests." + Guid.NewGuid().ToString("N"), "import")).Parent.FullName;
            // in the export program's place a script that writes its mode into the file it is given
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "ExportXmlMetaData.exe"), "#!/bin/sh\necho \"$1\" > \"$2\"\n");
            // The script needs execute permission. WaitForExit makes sure chmod has finished
            // before the wizard runs it.
            System.Diagnostics.Process.Start("chmod", "+x " + System.IO.Path.Combine(folder, "ExportXmlMetaData.exe")).WaitForExit();
            var wizard = WizardWithService();
            var environment = new Mock<Torderel.Framework.Environment.IEnvironmentManager>();
            // The component's program path is the temp folder, so the program is looked for there.
            // Moq builds the nested component mock.
            environment.Setup(e => e.GetComponent("K0005100").ProgPath).Returns(folder);
            var requirements = new Mock<PeldeRel.Migration.ServiceContracts.IRequirementsService>();
            // The active data path is the same folder, so the user file goes into its import
            // subfolder.
            requirements.Setup(r => r.GetActiveDataPath()).Returns(folder);
            var activation = new Mock<PeldeRel.Migration.ServiceContracts.IActivationService>();
            wizard.Root.Services.Add(environment.Object);
            wizard.Root.Services.Add(requirements.Object);
            wizard.Root.Services.Add(activation.Object);

            // The activation is started through the communication work item that WizardWithService
            // registered.
            wizard.Root.WorkItems.Get<PeldeRel.Migration.Wizard.Workflow.CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem").ActivatePeldeRel();

            // The file holds "SynchronizedUser", so the program was called with that mode first
            // and this file's path second.
            Assert.AreEqual("SynchronizedUser", System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "import", "ActivationUser.xml")).Trim());
            // The activation start reaches the activation service after the file has been written.
            activation.Verify(a => a.StartPeldeRelActivation());
        }
    }
}
