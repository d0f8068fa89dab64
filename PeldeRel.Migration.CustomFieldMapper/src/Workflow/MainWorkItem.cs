/*
 * Main work item of the custom field mapper (written here, its own is missing): puts the custom
 * classic and DMS field lists into State and shows the mapping view in a window; where reading
 * them fails, the error is put into State and the error view is shown instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Migration.CustomFieldMapper.Interface;
using PeldeRel.Migration.CustomFieldMapper.Interface.Business;
using PeldeRel.Migration.CustomFieldMapper.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.CustomFieldMapper.Workflow
{
    public class MainWorkItem : UIWorkItem
    {
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            Control view;
            try
            {
                State[StateKeys.ClassicFields] = Services.Get<IClassicFieldManager>(true).GetCustomClassicFields().ToList();
                State[StateKeys.DmsFields] = Services.Get<IDmsFieldManager>(true).GetCustomDmsFields().ToList();
                view = Items.AddNew<MappingView>();
            }
            catch (Exception ex) when (ex.IsCatchingAllowed())
            {
                State[StateKeys.Error] = ex;
                view = Items.AddNew<ErrorView>();
            }

            new WindowWorkspace().Show(view, new WindowSmartPartInfo { Title = Services.Get<IResourceDataManager>(true).Get<string>(ResourceKeys.ApplicationName) });
            Application.Run(view.FindForm());
        }
    }
}
