/*
 * Business rules for building the mapping list: which classic fields are still unmapped, which DMS
 * fields may pair with a chosen classic field, and how pairs are added or removed. Inputs are
 * never changed; add and remove return new lazy sequences that callers must keep. Saving and the
 * saved check are passed straight to the mapping controller.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using PeldeRel.Migration.CustomFieldMapper.Interface.Business;
using PeldeRel.Migration.CustomFieldMapper.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.CustomFieldMapper.Business
{
    /// <summary>
    /// Represents a manager that provides functionality for handling field mappings.
    /// </summary>
    [Service(typeof(IMappingManager))]
    public class MappingManager : IMappingManager
    {
        #region Fields

        private readonly IMappingController _mappingController;

        #endregion

        #region Constructors

        [InjectionConstructor]
        public MappingManager([ServiceDependency] IMappingController mappingController)
        {
            _mappingController = mappingController;
        }

        #endregion

        #region Methods

        #region IMappingManager Members

        /// <summary>
        /// Except drops classic fields already used in a mapping, and also removes duplicates from
        /// the input, using ClassicField equality.
        /// </summary>
        public IEnumerable<ClassicField> GetAvailableClassicFields(IEnumerable<ClassicField> classicFields, IEnumerable<FieldMapping> mappedFields)
        {
            Guard.ArgumentNotNull(classicFields, nameof(classicFields));
            Guard.ArgumentNotNull(mappedFields, nameof(mappedFields));

            var inUseClassicFields = mappedFields.Select(mappedField => mappedField.ClassicField);
            return classicFields.Except(inUseClassicFields);
        }

        public IEnumerable<DmsField> GetAvailableDmsFields(ClassicField classicField, IEnumerable<DmsField> dmsFields, IEnumerable<FieldMapping> mappedFields)
        {
            // No selected classic field means nothing can be paired, so an empty list is returned
            // before the arguments are checked.
            if (classicField == null)
            {
                return Enumerable.Empty<DmsField>();
            }

            Guard.ArgumentNotNull(dmsFields, nameof(dmsFields));
            Guard.ArgumentNotNull(mappedFields, nameof(mappedFields));

            // A DMS field qualifies when its compatible types include the classic type. For
            // example, classic type 3 keeps a field listing {1, 3} and drops one listing {2}.
            var compatibleDmsFields = dmsFields.Where(dmsField => dmsField.CompatibleSaperionTypes.Any(type => type == classicField.SaperionType));
            // Non-lookup classic fields may not target lookup DMS fields; lookup classic fields
            // may target both kinds.
            if (!classicField.IsLookupField)
            {
                compatibleDmsFields = compatibleDmsFields.Where(dmsField => !dmsField.IsLookupField);
            }

            // Multi-value DMS fields stay available even when already mapped, so several classic
            // fields can share one.
            var inUseDmsFields = mappedFields.Select(mappedField => mappedField.DmsField)
                                             .Where(dmsField => !dmsField.IsMultiValueField);
            return compatibleDmsFields.Except(inUseDmsFields);
        }

        public IEnumerable<FieldMapping> AddFieldMapping(FieldMapping fieldMapping, IEnumerable<FieldMapping> mappedFields)
        {
            if (fieldMapping == null)
            {
                return mappedFields;
            }

            Guard.ArgumentNotNull(mappedFields, nameof(mappedFields));

            // Removing an equal mapping before appending moves it to the end instead of
            // duplicating it; a null mapping returns the input unchanged, even when it is null.
            return mappedFields.Except(new[] { fieldMapping }).Append(fieldMapping);
        }

        public IEnumerable<FieldMapping> RemoveFieldMapping(FieldMapping fieldMapping, IEnumerable<FieldMapping> mappedFields)
        {
            if (fieldMapping == null)
            {
                return mappedFields;
            }

            Guard.ArgumentNotNull(mappedFields, nameof(mappedFields));
            // Equality decides which entries are removed; an absent mapping leaves the sequence as
            // it was, minus any duplicates.
            return mappedFields.Except(new[] { fieldMapping });
        }

        public bool AreFieldMappingsAlreadySaved()
        {
            return _mappingController.AreFieldMappingsAlreadySaved();
        }

        public void SaveFieldMappings(IEnumerable<FieldMapping> mappedFields)
        {
            // The controller keys the saved file by classic field name, so two mappings for the
            // same classic field make this save throw.
            _mappingController.SaveFieldMappings(mappedFields);
        }

        #endregion

        #endregion
    }
}
