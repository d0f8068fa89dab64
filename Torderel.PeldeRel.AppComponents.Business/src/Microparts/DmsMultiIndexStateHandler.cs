/*
 * Holds the multi-index dialog's request and the value-field groups entered so far as a service registered under
 * IDmsMultiIndexStateHandler, so the dialog's controller, the work item and the field handlers read the same values.
 * A group whose fields are already held (same physical name) replaces the groups holding them; the dictionary maps
 * each held field's physical name to the field. Reset drops them.
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.PlugInModel;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using PrivateMicroparts = Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    /// <summary>
    /// Held values last as long as this service instance, and only Reset clears them, so a new use
    /// of the dialog sees what the last one left unless Reset runs first.
    /// </summary>
    [Service(typeof(PrivateMicroparts.IDmsMultiIndexStateHandler))]
    public sealed class DmsMultiIndexStateHandler : DmsBaseMicropartService, PrivateMicroparts.IDmsMultiIndexStateHandler
    {
        /// <summary>
        /// Kept in insertion order; a replacing group is appended at the end after the groups it
        /// displaces are removed.
        /// </summary>
        private readonly List<MultiIndexValueFieldGroup> _valueFieldGroups = new List<MultiIndexValueFieldGroup>();

        public MultiIndexRequestData RequestData { get; set; }

        public IReadOnlyCollection<MultiIndexValueFieldGroup> ValueFieldGroups => this._valueFieldGroups.AsReadOnly();

        public IReadOnlyDictionary<string, MultiIndexValueField> ValueFieldDictionary
        {
            get
            {
                // Built anew on each read, so callers get a snapshot that later changes do not
                // touch; if two groups hold a field of the same name, the later group wins.
                var result = new Dictionary<string, MultiIndexValueField>(StringComparer.Ordinal);
                foreach (var valueField in this.ValueFields())
                {
                    result[valueField.PhysicalName] = valueField;
                }

                return result;
            }
        }

        public void AddMultiIndexValueFieldGroup(MultiIndexValueFieldGroup valueFieldGroup)
        {
            if (valueFieldGroup == null)
            {
                throw new ArgumentNullException(nameof(valueFieldGroup));
            }

            // Physical names of the incoming fields, compared ordinally; null ValueFields count as
            // holding none.
            var names = new HashSet<string>((valueFieldGroup.ValueFields ?? new MultiIndexValueField[0]).Select(field => field.PhysicalName), StringComparer.Ordinal);
            // A held group is dropped whole if it shares any field name with the new group, or,
            // when ReplaceExistingGroup is set, if both carry the same non-empty name. Example:
            // with A{f1,f2} and B{f3} held, adding C{f2} drops A, so f1 goes too, and keeps B.
            this._valueFieldGroups.RemoveAll(group => (valueFieldGroup.ReplaceExistingGroup && !string.IsNullOrEmpty(group.GroupName)
                                                       && string.Equals(group.GroupName, valueFieldGroup.GroupName, StringComparison.Ordinal))
                                                      || (group.ValueFields != null && group.ValueFields.Any(field => names.Contains(field.PhysicalName))));
            this._valueFieldGroups.Add(valueFieldGroup);
        }

        public bool RemoveValueField(MultiIndexValueField valueField)
        {
            var group = this.GroupOf(valueField);
            if (group == null)
            {
                return false;
            }

            // Every field of that name leaves the group, and the group gets a new list instead of
            // having its own list changed; an emptied group is dropped. The method returns false
            // only when the field is null or no group holds its name.
            var rest = group.ValueFields.Where(field => !string.Equals(field.PhysicalName, valueField.PhysicalName, StringComparison.Ordinal)).ToList();
            if (rest.Count == 0)
            {
                this._valueFieldGroups.Remove(group);
            }
            else
            {
                group.ValueFields = rest;
            }

            return true;
        }

        /// <summary>
        /// Null when no group holds the field or the holding group has no name.
        /// </summary>
        public string GetGroupNameForField(MultiIndexValueField valueField) => this.GroupOf(valueField)?.GroupName;

        public void Reset()
        {
            this.RequestData = null;
            this._valueFieldGroups.Clear();
        }

        private IEnumerable<MultiIndexValueField> ValueFields()
            => this._valueFieldGroups.Where(group => group.ValueFields != null).SelectMany(group => group.ValueFields).Where(field => !string.IsNullOrEmpty(field?.PhysicalName));

        /// <summary>
        /// Matches by physical name, not by reference, and takes the first group in list order.
        /// </summary>
        private MultiIndexValueFieldGroup GroupOf(MultiIndexValueField valueField)
            => valueField == null ? null : this._valueFieldGroups.FirstOrDefault(group => group.ValueFields != null
                                                 && group.ValueFields.Any(field => string.Equals(field.PhysicalName, valueField.PhysicalName, StringComparison.Ordinal)));
    }
}
