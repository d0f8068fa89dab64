/*
 * Base of the multi-index field handlers whose values are found by browsing: how many records of a DTO type the data
 * model holds, and one record picked in the browse dialog of that type (017's data-browse manager, context named
 * after the type, e.g. IEmployee → Employee) when there are more than the given threshold (100 unless given); the
 * filtered forms count and browse the records of one client (their Client of the same Identifier).
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
    using System;
    using System.Linq;
    using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    public abstract class DmsBrowseBaseFieldHandler : DmsBaseFieldHandler
    {
        protected int GetCountForDto<TDto>()
            where TDto : class, IDmsBaseDto
            => this.Access<TDto>().ReadMultiple().ResultSet.Count();

        protected int GetCountForDtoWithFilter<TDto>(IClient client)
            where TDto : class, IDmsBaseDto
        {
            var clientProperty = typeof(TDto).GetProperty("Client");
            return this.Access<TDto>().ReadMultiple().ResultSet
                .Count(dto => client != null && (clientProperty?.GetValue(dto) as IClient)?.Identifier == client.Identifier);
        }

        protected object GetDtoByBrowsingWithFilter(Type dtoType, object filterDto) => this.GetDtoByBrowsing(dtoType, 100, filterDto);

        protected object GetDtoByBrowsing(Type dtoType, int countThreshold = 100, object filterDto = null)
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
            var contextInfo = new BrowseDialogContextInfo { SearchContext = context, CountThreshold = countThreshold, FilterDtoType = dtoType, FilterDto = filterDto };
            browseManager.StartBrowsing(ref contextInfo);
            return contextInfo.ResultDto;
        }

        private IDmsDataModelAccess<TDto> Access<TDto>()
            where TDto : class, IDmsBaseDto
            => this.DataAccessService?.AsDataModelAccess<TDto>() ?? throw new InvalidOperationException("NO data-model access for " + typeof(TDto).Name);
    }
}
