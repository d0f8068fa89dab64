/*
 * Holds what the multi-index dialog works on: the request it was opened for (archive, selected documents, counts) and
 * the value-field groups entered so far, also as one dictionary of value fields by physical name; Reset drops them.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IDmsMultiIndexStateHandler
    {
        MultiIndexRequestData RequestData { get; set; }

        IReadOnlyCollection<MultiIndexValueFieldGroup> ValueFieldGroups { get; }

        IReadOnlyDictionary<string, MultiIndexValueField> ValueFieldDictionary { get; }

        void AddMultiIndexValueFieldGroup(MultiIndexValueFieldGroup valueFieldGroup);

        bool RemoveValueField(MultiIndexValueField valueField);

        string GetGroupNameForField(MultiIndexValueField valueField);

        void Reset();
    }
}
