/*
 * Holds the state of the field-mapping screen and turns view actions into calls on the mapping
 * manager. Initalize reads both field lists from the work item State and must run before any
 * action or bound property, because the Available lists and FieldMappings are null until then.
 * ExecuteAction dispatches by string key. Each handler updates the selection or the mapping list,
 * recomputes the derived lists through MappingManager, and raises PropertyChanged so that bound
 * controls re-read the flags. FieldMappings is replaced with the manager's result on each add or
 * remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.CustomFieldMapper.Interface.Business;
using PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    public class MappingViewController : Controller, INotifyPropertyChanged
    {
        private IMappingManager _mappingManager;

        private IDmsMessageManager _messageManager;

        /// <summary>
        /// Resolved from the work item's services on first read and cached in the field afterwards;
        /// MessageManager uses the same lazy lookup.
        /// </summary>
        private IMappingManager MappingManager => _mappingManager ?? (_mappingManager = WorkItem.Services.Get<IMappingManager>(true));

        private IDmsMessageManager MessageManager => _messageManager ?? (_messageManager = WorkItem.Services.Get<IDmsMessageManager>(true));

        private IEnumerable<ClassicField> ClassicFields { get; set; }

        private IEnumerable<DmsField> DmsFields { get; set; }

        private IEnumerable<FieldMapping> FieldMappings { get; set; }

        public ClassicField SelectedClassicField { get; private set; }

        public DmsField SelectedDmsField { get; private set; }

        public string TitleField { get; private set; }

        public IList<ClassicField> AvailableClassicFields { get; private set; }

        public IList<DmsField> AvailableDmsFields { get; private set; }

        public IBindingList FieldMappingsBindingList
        {
            get
            {
                // Builds a new BindingList from a snapshot of FieldMappings on every read, so
                // changes made through the returned list are not written back. The view must
                // re-read it after the FieldMappingsBindingList notification.
                return new BindingList<FieldMapping>(this.FieldMappings.ToList());
            }
        }

        public bool IsAddMappingAllowed => GetIsAddMappingAllowed();

        /// <summary>
        /// False while no mapping has been added, so saving an empty set is not offered.
        /// </summary>
        public bool IsSaveMappingAllowed => FieldMappings.Any();

        /// <summary>
        /// A title is asked for only when the chosen DMS field takes multiple values; with no DMS
        /// field selected this yields false.
        /// </summary>
        public bool IsTitleFieldEnabled => SelectedDmsField?.IsMultiValueField ?? false;

        public bool IsTitleFieldError
        {
            get
            {
                // Example: a multi-value DMS field with TitleField "  " is an error and blocks
                // adding, while a single-value field never is, whatever the text.
                return IsTitleFieldEnabled && string.IsNullOrWhiteSpace(TitleField);
            }
        }

        public bool IsClassicFieldEnabled => AvailableClassicFields.Any();

        public bool IsDmsFieldEnabled => AvailableDmsFields.Any();

        /// <summary>
        /// Resets every selection and the mapping list, then derives the available lists, so
        /// GetAvailableDmsFields runs with SelectedClassicField null. The State entries are read
        /// with as-casts, so a missing or wrongly typed entry leaves the source list null.
        /// </summary>
        public void Initalize()
        {
            ClassicFields = State["PeldeRel.Migration.CustomFieldMapper.StateKeys.ClassicFields"] as IEnumerable<ClassicField>;
            DmsFields = State["PeldeRel.Migration.CustomFieldMapper.StateKeys.DmsFields"] as IEnumerable<DmsField>;
            SelectedClassicField = null;
            SelectedDmsField = null;
            TitleField = string.Empty;
            FieldMappings = Enumerable.Empty<FieldMapping>();
            AvailableClassicFields = GetAvailableClassicFields();
            AvailableDmsFields = GetAvailableDmsFields();
        }

        /// <summary>
        /// Keys are checked by independent ifs, so an unknown key does nothing. The parameter is
        /// cast with as, so a wrong type arrives as null; the select handlers treat null as "take
        /// the first available entry", and the add and remove handlers ignore it.
        /// </summary>
        public void ExecuteAction(string actionKey, object parameter)
        {
            if (actionKey == "SelectClassicField")
            {
                SelectClassicField(parameter as ClassicField);
            }

            if (actionKey == "SelectedDmsField")
            {
                SelectDmsField(parameter as DmsField);
            }

            if (actionKey == "SetTitleField")
            {
                SetTitleField(parameter as string);
            }

            if (actionKey == "AddMapping")
            {
                AddFieldMapping(parameter as FieldMapping);
            }

            if (actionKey == "RemoveMapping")
            {
                RemoveFieldMapping(parameter as FieldMapping);
            }

            if (actionKey == "SaveMappings")
            {
                SaveFieldMappings();
            }
        }

        private IList<ClassicField> GetAvailableClassicFields()
        {
            // Asks the manager which classic fields are still offered given the current mappings,
            // and materializes the result once for IsClassicFieldEnabled and FirstOrDefault.
            return MappingManager.GetAvailableClassicFields(ClassicFields, FieldMappings).ToList();
        }

        private IList<DmsField> GetAvailableDmsFields()
        {
            // Depends on SelectedClassicField, so it must be recomputed after every change to that
            // selection.
            return MappingManager
                .GetAvailableDmsFields(SelectedClassicField, DmsFields, FieldMappings)
                .ToList();
        }

        private void SelectClassicField(ClassicField classicField)
        {
            // A null argument falls back to the first available classic field, or stays null when
            // none remain. The DMS list is then rebuilt for that field, and its selection is reset
            // the same way.
            SelectedClassicField = classicField ?? AvailableClassicFields.FirstOrDefault();
            AvailableDmsFields = GetAvailableDmsFields();

            // Passing null selects the first compatible DMS field and clears TitleField, so a
            // previous description never carries over to a new pairing.
            SelectDmsField(null);

            this.FirePropertyChanged(nameof(SelectedClassicField));
            this.FirePropertyChanged(nameof(AvailableDmsFields));
            this.FirePropertyChanged(nameof(IsAddMappingAllowed));
            this.FirePropertyChanged(nameof(IsClassicFieldEnabled));
        }

        private void SelectDmsField(DmsField dmsField)
        {
            this.SelectedDmsField = dmsField ?? this.AvailableDmsFields.FirstOrDefault();
            // Clearing on every DMS change means a multi-value target starts out with
            // IsTitleFieldError true until text is entered.
            this.TitleField = string.Empty;

            this.FirePropertyChanged(nameof(SelectedDmsField));
            this.FirePropertyChanged(nameof(TitleField));
            this.FirePropertyChanged(nameof(IsAddMappingAllowed));
            this.FirePropertyChanged(nameof(IsDmsFieldEnabled));
        }

        private void SetTitleField(string multiValue)
        {
            this.TitleField = multiValue;

            this.FirePropertyChanged(nameof(TitleField));
            // Typing can switch the title error on or off, which changes whether adding is
            // allowed.
            this.FirePropertyChanged(nameof(IsAddMappingAllowed));
        }

        private void AddFieldMapping(FieldMapping fieldMapping)
        {
            // Null arrives when the parameter wasn't a FieldMapping; nothing changes then.
            if (fieldMapping == null)
            {
                return;
            }

            FieldMappings = MappingManager.AddFieldMapping(fieldMapping, FieldMappings);

            // The classic list is rebuilt before SelectClassicField because the selection falls
            // back to the first entry of the new list. A field the manager leaves out therefore
            // cannot be picked again.
            AvailableClassicFields = GetAvailableClassicFields();
            SelectClassicField(null);

            this.FirePropertyChanged(nameof(FieldMappingsBindingList));
            this.FirePropertyChanged(nameof(IsSaveMappingAllowed));
            this.FirePropertyChanged(nameof(AvailableClassicFields));
        }

        private void RemoveFieldMapping(FieldMapping fieldMapping)
        {
            if (fieldMapping == null)
            {
                return;
            }

            FieldMappings = MappingManager.RemoveFieldMapping(fieldMapping, FieldMappings);

            // Unlike adding, removing leaves the current selections and the DMS list as they were;
            // only the classic list is rebuilt.
            AvailableClassicFields = GetAvailableClassicFields();

            this.FirePropertyChanged(nameof(FieldMappingsBindingList));
            this.FirePropertyChanged(nameof(IsSaveMappingAllowed));
            this.FirePropertyChanged(nameof(AvailableClassicFields));
        }

        private void SaveFieldMappings()
        {
            // Because of the short-circuit, the CFM1001 prompt appears only when mappings were
            // saved before, and any answer other than Yes aborts the save.
            if (MappingManager.AreFieldMappingsAlreadySaved() &&
                this.MessageManager.Show<MessageResult>(this.WorkItem, "CFM1001") !=
                MessageResult.Yes)
            {
                return;
            }

            // CFM1000 is shown only when the save returns without throwing. Only exceptions for
            // which IsCatchingAllowed returns true are caught and reported through CFM1002 with
            // their message; others propagate to the caller.
            try
            {
                this.MappingManager.SaveFieldMappings(this.FieldMappings);
                this.MessageManager.Show(this.WorkItem, "CFM1000");
            }
            catch (Exception exception) when (exception.IsCatchingAllowed())
            {
                this.MessageManager.Show(this.WorkItem, "CFM1002", exception.Message);
            }
        }

        /// <summary>
        /// Example: with a classic field and a multi-value DMS field chosen and TitleField empty,
        /// this returns false; entering any non-blank text makes it true. Both available lists must
        /// also be non-empty.
        /// </summary>
        private bool GetIsAddMappingAllowed()
        {
            if (SelectedClassicField == null || SelectedDmsField == null)
            {
                return false;
            }

            if (!IsClassicFieldEnabled || !IsDmsFieldEnabled)
            {
                return false;
            }

            return !IsTitleFieldError;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is passed. Every call
        /// here names the property explicitly, because the callers are handlers, not the properties
        /// themselves.
        /// </summary>
        protected virtual void FirePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
