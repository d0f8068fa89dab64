/*
 * Contract for resolving how DTO types and their properties map to database tables and columns,
 * looked up by type or by property name. It also covers columns reached through a chain of parent
 * properties and mapping details for relations.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using System.Collections.Generic;
    using System.Reflection;

    using Interfaces.DomainModel;
    using Interfaces.Services;
    using System;

    public interface IDmsDataMappingInfoService
    {
        string GetColumnNameForProperty(PropertyInfo propertyInfo);
        string GetParentColumnNameForProperty(PropertyInfo[] parentChain, PropertyInfo propertyInfo);
        PropertyInfo GetPropertyFromName(Type typeOfDto, string propertyName);
        IEnumerable<DataMappingInfo> GetMappingInfos(Type typeOfDto);
        IEnumerable<DataMappingInfoForRelations> GetMappingInfosForRelations(Type typeOfDto);
        string GetTableNameFromDtoType(Type typeOfDto);
    }
} //ns
