/*
 * The migration assistant's start: the framework shell program the wizard's main work item is
 * written for. It creates the shell, runs the wizard's MainWorkItem (registered as the shell work
 * item) in the shell workspace and shows the shell window until it closes.
 */
using System;
using PeldeRel.Migration.Wizard.Business;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Workflow;
using Torderel.Framework.Collections;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;

namespace PeldeRel.Migration.Wizard
{
    public class Program : ShellApplication<UIWorkItem>
    {
        [STAThread]
        public static void Main(string[] args)
        {
            new Program { Arguments = args }.Run();
        }

        protected override void Start()
        {
            RootWorkItem.Services.Get<ITypeCatalog>(true).Register(TokenProviders.WizardTokenProvider, typeof(WizardTokenProvider));
            IShellWorkItem shellWorkItem = RootWorkItem.WorkItems.AddNew<MainWorkItem>();
            shellWorkItem.Run(RootWorkItem.Services.Get<IShellWorkspace>());
        }
    }
}
