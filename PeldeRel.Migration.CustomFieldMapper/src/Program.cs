/*
 * Start of the custom field mapper (written here, its own is missing): registers this program's
 * services and the DMS message manager, then runs the main work item, which shows the mapping
 * view, or the error view where the field lists can't be read.
 */
using System;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.CustomFieldMapper.Workflow;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.CustomFieldMapper
{
    public class Program : Application<UIWorkItem>
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            new Program { ConfigurationProfile = new AppConfigProfile(), Arguments = args }.Run();
        }

        protected override void Start()
        {
            RootWorkItem.Services.AddNew<DmsMessageManager, IDmsMessageManager>();
            RootWorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn(typeof(Program).Assembly.GetName().Name);
            RootWorkItem.WorkItems.AddNew<MainWorkItem>().Run();
        }
    }
}
