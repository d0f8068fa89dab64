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
    /// <summary>The migration wizards (issue 16): the wizard base's dialogs and tabbed pages (WinForms, run under xvfb).</summary>
    [TestClass]
    public class MigrationWizardTests
    {
        private static IEnumerable<T> Find<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Find<T>(c)));

        /// <summary>Runs the action while the message loop runs, and closes any window left open after 20 s.</summary>
        private static System.Windows.Forms.Timer Poll(Func<bool> step)
        {
            var started = DateTime.UtcNow;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                if (step() || DateTime.UtcNow - started > TimeSpan.FromSeconds(20))
                {
                    timer.Stop();
                    if (DateTime.UtcNow - started > TimeSpan.FromSeconds(20))
                    {
                        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            form.Dispose();
                        }
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [TestMethod]
        public void DecisionDialogReturnsTheKeyOfTheClickedButton()
        {
            var dialog = new WorkItem().WorkItems.AddNew<DecisionDialogWorkItem>();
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

            using (Poll(() =>
            {
                var button = Application.OpenForms.Cast<Form>().SelectMany(Find<RoundedButton>).FirstOrDefault(b => b.Text == "Abbrechen");
                button?.PerformClick();
                return button != null;
            }))
            {
                Assert.AreEqual("Cancel", dialog.ShowDialog(configuration));
            }
        }

        [TestMethod]
        public void ActionWaitDialogRunsTheActionOffTheUiThreadAndClosesWhenItIsDone()
        {
            var dialog = new WorkItem().WorkItems.AddNew<ActionWaitDialogWorkItem>();
            var actionThread = 0;
            var started = DateTime.UtcNow;
            var openForms = Application.OpenForms.Count;

            dialog.ShowDialog(new ActionWaitDialogConfiguration
            {
                WaitingText = "Bitte warten",
                Action = () =>
                {
                    Thread.Sleep(500);
                    actionThread = Thread.CurrentThread.ManagedThreadId;
                },
            });

            Assert.AreNotEqual(0, actionThread, "the dialog returned before its action ran");
            Assert.AreNotEqual(Thread.CurrentThread.ManagedThreadId, actionThread);
            Assert.IsTrue(DateTime.UtcNow - started < TimeSpan.FromSeconds(15), "the dialog did not close when its action was done");
            Assert.AreEqual(openForms, Application.OpenForms.Count);
        }

        [TestMethod]
        public void TabSectionShowsItsConfigurationAndHandsButtonClicksToItsWorkItem()
        {
            var tab = new WorkItem().WorkItems.AddNew<TabMicropartWorkItem>();
            var view = (TabMicropartModernView)tab.SmartPart.PlatformObject;
            string clicked = null;
            tab.ButtonClicked += (sender, e) => clicked = e.Data;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                tab.Configure(new TabMicropartConfiguration
                {
                    Categories =
                    {
                        new TabMicropartCategory { Key = "Requirements", Text = "Voraussetzungen", IsActive = true, Items = new List<TabMicropartItem> { new TabMicropartItem { Key = "Inspections", Text = "Prüfungen" }, new TabMicropartItem { Key = "Hints", Text = "Hinweise" } } },
                        new TabMicropartCategory { Key = "Migration", Text = "Migration" },
                    },
                    ButtonsRight = { new TabMicropartItem { Key = "Next", Text = "Weiter" } },
                });
                Application.DoEvents();

                var model = view.Controller.TabMicropartViewModel;
                CollectionAssert.AreEqual(new[] { "Requirements", "Migration" }, model.NavigationCategories.Select(c => c.Key).ToArray());
                CollectionAssert.AreEqual(new[] { "Inspections", "Hints" }, model.TabItems.Select(i => i.Key).ToArray());

                Find<RoundedButton>(view).Single(b => b.Text == "Weiter").PerformClick();
                Assert.AreEqual("Next", clicked);
            }
        }

        /// <summary>028: creating and upgrading the DMS data path stop at the licence check (component K0005300 is
        /// not installed here) with message DOK50012 and start no helper program.</summary>
        [TestMethod]
        public void DataPathActionsAreRefusedWhileTheLicenceComponentIsNotInstalled()
        {
            var root = new UIWorkItem();
            var messages = new Mock<IDmsMessageManager>();
            root.Services.Add(messages.Object);
            var page = root.WorkItems.AddNew<PeldeRel.Migration.Wizard.Workflow.WorkItemBase>();
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            new CreateDmsDataPathActionExecuter(root).Execute(page, path);
            new UpgradeDmsDataPathActionExecuter(root).Execute(page, path);

            messages.Verify(m => m.Show(root, "DOK50012", It.IsAny<object[]>()), Times.Exactly(2));
            messages.VerifyNoOtherCalls();
        }

        /// <summary>The requirements check's user inspections (issue 15): 078's readiness service reaches its work item,
        /// which logs in to the classic client (component K0000150) as the Windows user and probes its ACL rights.</summary>
        [TestMethod]
        public void RequirementsServiceFindsASynchronizedClassicUserWithoutAdminRights()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MigrationWizardTests." + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "ubiusers.txt"), Environment.UserName + ";user\n");
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Components.xml"),
                "<components><component id=\"K0000150\" installed=\"true\" progPath=\"" + folder + "\" /></components>");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", System.IO.Path.Combine(folder, "Components.xml"));
            try
            {
                var root = new WorkItem();
                root.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn("PeldeRel.Migration.Requirements");
                var requirements = root.Services.Get<PeldeRel.Migration.ServiceContracts.IMigrationRequirementsService>(true);

                Assert.IsTrue(requirements.IsUserSynchronized());
                Assert.IsFalse(requirements.HasAdminRights());
            }
            finally
            {
                Environment.SetEnvironmentVariable("Torderel.Framework.ComponentsFile", null);
                Environment.SetEnvironmentVariable("PATH", path);
                System.IO.Directory.Delete(folder, true);
            }
        }
    }
}
