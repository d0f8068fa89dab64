/*
 * Contract for a handler that works on one multi-index value field or its editing info; every call
 * also gets the full set of value fields keyed by string, so the handler can look at related
 * fields.
 */
using System.Collections.Generic;

using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public interface IMultiIndexFieldHandler
    {
        void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields);

        MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields);
    }
}
