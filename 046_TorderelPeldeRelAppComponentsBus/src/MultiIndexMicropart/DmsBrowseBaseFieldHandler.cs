/*
 * Base of the multi-index field handlers whose values are found by browsing: how many records of a DTO type the data
 * model holds, and one record picked in the browse dialog of that type (017's data-browse manager, context named
 * after the type, e.g. IEmployee → Employee) when there are more than the given threshold.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
    using System;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public abstract class DmsBrowseBaseFieldHandler : DmsBaseFieldHandler
    {
        protected int GetCountForDto<TDto>()
            where TDto : class, IDmsBaseDto
        {
            var access = this.DataAccessService?.AsDataModelAccess<TDto>()
                         ?? throw new InvalidOperationException("NO data-model access for " + typeof(TDto).Name);
            return access.ReadMultiple().ResultSet.Count();
        }

        protected object GetDtoByBrowsing(Type dtoType, int countThreshold)
        {
            if (dtoType == null)
            {
                throw new ArgumentNullException(nameof(dtoType));
            }

            AllowedContexts context;
            var contextName = dtoType.IsInterface && dtoType.Name.StartsWith("I", StringComparison.Ordinal) ? dtoType.Name.Substring(1) : dtoType.Name;
            if (!Enum.TryParse(contextName, out context))
            {
                throw new ArgumentException("NO browse context for " + dtoType.Name, nameof(dtoType));
            }

            var browseManager = this.WorkItem.Services.Get<IDataBrowseManager>()
                                ?? throw new InvalidOperationException("NO data-browse manager");
            var contextInfo = new BrowseDialogContextInfo { SearchContext = context, CountThreshold = countThreshold, FilterDtoType = dtoType };
            browseManager.StartBrowsing(ref contextInfo);
            return contextInfo.ResultDto;
        }
    }
}
