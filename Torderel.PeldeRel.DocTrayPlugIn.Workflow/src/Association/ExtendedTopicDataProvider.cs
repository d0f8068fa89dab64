/*
 * Keeps a bindable, filtered view of the topic rules read from IDmsDataAccess, narrowed by the ids
 * passed to RefreshTopicRulesFiltered. The BindingList behind TopicRulesFiltered is created once
 * and afterwards only edited in place, so anything bound to it keeps the same list object.
 * RefreshTopicRulesFiltered picks the entries to keep from TopicRules and syncs them into that
 * list. Setting SelectedTopicRule appends the chosen rule back if the current filter has dropped
 * it. TopicRulesFilter records the last applied key, so repeated calls with the same ids do
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

using Torderel.PeldeRel.DocTrayPlugIn.Data;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association
{
    public class ExtendedTopicDataProvider
    {
        #region Constructor

        private ExtendedTopicDataProvider() { }

        public ExtendedTopicDataProvider(IDmsDataAccess dmsDataAccess)
        {
            DmsDataAccess = dmsDataAccess;
        }

        #endregion

        #region Services

        private IDmsDataAccess DmsDataAccess { get; }

        #endregion

        #region Properties

        /// <summary>
        /// When true, RefreshTopicRulesFiltered returns at once and leaves both the list and
        /// TopicRulesFilter untouched.
        /// </summary>
        public bool SuspendFilterTopicRules { get; set; }

        /// <summary>
        /// Null until the first RefreshTopicRulesFiltered call that gets past the suspend check;
        /// after that the same instance is returned every time.
        /// </summary>
        public BindingList<IBetreffKnigge> TopicRulesFiltered => _topicRulesFiltered;

        /// <summary>
        /// Holds the last applied key in the form
        /// selectedBereichId|selectedOrdnerId|selectedRegisterId. The start value contains no
        /// separator, while every built key contains two, so the first real refresh always filters.
        /// </summary>
        public string TopicRulesFilter { get; set; } = "not filtered";

        public string SelectedTopicRule
        {
            get => _selectedTopicRule;
            // Only a changed value triggers the check, so setting the same id again does not touch
            // the list.
            set
            {
                if (_selectedTopicRule != value)
                {
                    _selectedTopicRule = value;
                    EnsureSelectedTopicRuleInFilteredList(_selectedTopicRule);
                }
            }
        }

        /// <summary>
        /// Read from DmsDataAccess on first access and cached. A null result is not cached, so the
        /// next access reads again.
        /// </summary>
        public IList<IBetreffKnigge> TopicRules
        {
            get { return _topicRules ??
                    (_topicRules = DmsDataAccess.ReadBetreffKnigge()); }
        }
        private BindingList<IBetreffKnigge> _topicRulesFiltered;
        private IList<IBetreffKnigge> _topicRules;
        private string _selectedTopicRule;

        #endregion

        #region Methods

        /// <summary>
        /// An entry with a blank ID, or with the selected ID, is always kept. Otherwise each level
        /// (area, then folder, then register) passes as a wildcard when the selected id or the
        /// entry's id is blank or "0". If it does not pass as a wildcard, it must equal the
        /// selected id ignoring case, and a mismatch drops the entry. Example with selected ids 3,
        /// 7, 5: Area_ID 4 is dropped; Area 3 with Folder 0 is kept; Area 3, Folder 7, Register 2
        /// is dropped; Area 3, Folder 7, Register 0 is kept.
        /// </summary>
        public void RefreshTopicRulesFiltered(AssociationMaskPresentation maskPresentation, bool suspendWhileRefreshingIndexData, string selectedBereichId, string selectedOrdnerId, string selectedRegisterId)
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, maskPresentation, suspendWhileRefreshingIndexData, selectedBereichId, selectedOrdnerId, selectedRegisterId))
            {
                if (SuspendFilterTopicRules)
                {
                    return;
                }

                var suspendBecauseWaitingForData = suspendWhileRefreshingIndexData;
                // TopicRulesFilter is not updated on this path, so the first call without
                // suspension still runs the full filter.
                if (suspendBecauseWaitingForData)
                {
                    // nur einmalig bei Maskenstart die Liste aller Themen filtern, da wahrscheinlich noch keine Indexdaten vorhanden sind.
                    if (_topicRulesFiltered == null)
                    {
                        if (TopicRules == null)
                        {
                            _topicRulesFiltered =
                                new BindingList<IBetreffKnigge>();
                        }
                        else
                        {
                            IList<IBetreffKnigge> initialEntries =
                                new List<IBetreffKnigge>(TopicRules);
                            _topicRulesFiltered =
                                new BindingList<IBetreffKnigge>(initialEntries);
                        }
                    }

                    return;
                }

                // For ids "3", "" and "5" the key is "3||5". The compare ignores case, as the
                // per-entry id checks do.
                var topicRulesFilter = selectedBereichId + "|" + selectedOrdnerId + "|" + selectedRegisterId;
                if (string.Compare(TopicRulesFilter, topicRulesFilter, System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Tracer.Verbose(Namespace.TraceCategory, $"{nameof(RefreshTopicRulesFiltered)}: not filtered filter:{topicRulesFilter}");
                    return;
                }

                var allEntries = TopicRules ?? new List<IBetreffKnigge>(0);

                var selectedTopic = SelectedTopicRule;
                IBetreffKnigge selectedTopicItem = null;

                var filteredEntries =
                    new List<IBetreffKnigge>(allEntries.Count);
                foreach (var entry in allEntries)
                {
                    if (string.IsNullOrWhiteSpace(entry.ID))
                    {
                        filteredEntries.Add(entry);
                        continue;
                    }

                    // This match is ordinal and case-sensitive. It also remembers the item, so the
                    // change notice further down fires only when the selection survives the
                    // filter.
                    if (string.CompareOrdinal(entry.ID, selectedTopic) == 0)
                    {
                        filteredEntries.Add(entry);
                        selectedTopicItem = entry;
                        continue;
                    }

                    var areaId = entry.Area_ID;
                    if (string.IsNullOrWhiteSpace(selectedBereichId) ||
                        string.IsNullOrWhiteSpace(areaId) ||
                        string.Compare(areaId, "0", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        filteredEntries.Add(entry);
                        continue;
                    }

                    if (string.Compare(areaId, selectedBereichId, System.StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        continue;
                    }

                    var folderId = entry.Folder_ID;
                    if (string.IsNullOrWhiteSpace(selectedOrdnerId) ||
                        string.IsNullOrWhiteSpace(folderId) ||
                        string.Compare(folderId, "0", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        filteredEntries.Add(entry);
                        continue;
                    }

                    if (string.Compare(folderId, selectedOrdnerId, System.StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        continue;
                    }

                    var registerId = entry.Register_ID;
                    if (string.IsNullOrWhiteSpace(selectedRegisterId) ||
                        string.IsNullOrWhiteSpace(registerId) ||
                        string.Compare(registerId, "0", System.StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(registerId, selectedRegisterId, System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        filteredEntries.Add(entry);
                    }
                }

                // Achtung: Die Masken darf nur ein einziges Mal an die SelectedTopicRule gebunden sein, da es zu Fehler im Winforms Laufzeitsystem führt.

                // hier wird nicht mehr new BindingList(filteredEntries) gemacht, da sonst alle steuernden Masken neu gebunden werden müssen!
                if (_topicRulesFiltered == null)
                {
                    // On the first run the list is built straight from the kept entries. Events
                    // stay off while the selection is checked, and one reset then announces the
                    // whole list to bound controls.
                    _topicRulesFiltered = new BindingList<IBetreffKnigge>(filteredEntries);
                    _topicRulesFiltered.RaiseListChangedEvents = false;
                    // The loop always keeps the entry whose ID equals the selection, so this
                    // clears the mask's selection only when the selected id matches no rule at
                    // all.
                    if (maskPresentation != null &&
                        selectedTopic != null &&
                        _topicRulesFiltered.All(r => r.ID != selectedTopic))
                    {
                        maskPresentation.SelectedTopicRule = null;
                        Tracer.Warning(Namespace.TraceCategory,
                            $"{nameof(RefreshTopicRulesFiltered)}: selectedTopic not in filtered list.");
                    }

                    _topicRulesFiltered.RaiseListChangedEvents = true;
                    _topicRulesFiltered.ResetBindings();
                    Tracer.Verbose(Namespace.TraceCategory,
                        $"{nameof(RefreshTopicRulesFiltered)}: New list created.");
                }
                else
                {
                    // On later runs the existing list is edited instead: items whose ID is no
                    // longer kept are removed, then kept entries not yet present are appended.
                    // Kept items stay where they were and new ones go to the end, so the order can
                    // differ from TopicRules. Events are off during the edits, and a single
                    // ResetBindings follows.
                    _topicRulesFiltered.RaiseListChangedEvents = false;

                    // The hash is keyed by ID. It is filled first from the new entries to find
                    // what to remove, then rebuilt from what remains to find what to add.
                    var filteredEntryHash = new HashSet<string>();
                    foreach (var entry in filteredEntries)
                    {
                        filteredEntryHash.Add(entry.ID);
                    }

                    // ToList takes a snapshot, because removing items from the list while
                    // enumerating it would break the enumeration.
                    foreach (var existingItem in _topicRulesFiltered.Where(existingItem => !filteredEntryHash.Contains(existingItem.ID)).ToList())
                    {
                        _topicRulesFiltered.Remove(existingItem);
                    }

                    filteredEntryHash.Clear();
                    foreach (var entry in _topicRulesFiltered)
                    {
                        filteredEntryHash.Add(entry.ID);
                    }

                    foreach (var newEntry in filteredEntries.Where(newEntry => !filteredEntryHash.Contains(newEntry.ID)))
                    {
                        _topicRulesFiltered.Add(newEntry);
                    }

                    if (maskPresentation != null &&
                        selectedTopic != null &&
                        _topicRulesFiltered.All(r => r.ID != selectedTopic))
                    {
                        maskPresentation.SelectedTopicRule = null;
                        Tracer.Warning(Namespace.TraceCategory,
                            $"{nameof(RefreshTopicRulesFiltered)}: selectedTopic not in filtered list.");
                    }

                    _topicRulesFiltered.RaiseListChangedEvents = true;
                    _topicRulesFiltered.ResetBindings();
                    // Raised after the reset, and only when the selected rule is in the new list.
                    if (selectedTopicItem != null && maskPresentation != null)
                    {
                        maskPresentation.RefreshSelectedTopicRuleFirePropertyChanged();
                    }
                    Tracer.Verbose(Namespace.TraceCategory,
                        $"{nameof(RefreshTopicRulesFiltered)}: Existing list filtered.");
                }

                // Stored only after a completed filter. The early returns leave the old key in
                // place.
                TopicRulesFilter = topicRulesFilter;
                Tracer.Verbose(Namespace.TraceCategory, $"{nameof(RefreshTopicRulesFiltered)}: Set new filter:{topicRulesFilter}.");
            }
        }

        /// <summary>
        /// Called from the SelectedTopicRule setter. It does nothing for an empty id, when no rules
        /// are loaded, or before the filtered list exists. Otherwise, if no item with that id
        /// (ignoring case) is in the filtered list, it appends the first matching rule from
        /// TopicRules, and it logs a warning if none exists. Events are not suspended here, so
        /// bound controls see the added item.
        /// </summary>
        private void EnsureSelectedTopicRuleInFilteredList(string selectedTopicRule)
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, selectedTopicRule))
            {
                if (string.IsNullOrEmpty(selectedTopicRule))
                {
                    return;
                }

                if (TopicRules == null)
                {
                    return;
                }

                if (_topicRulesFiltered == null)
                {
                    return;
                }

                var foundIndex = false;
                foreach (var item in _topicRulesFiltered)
                {
                    if (string.Compare(item.ID, selectedTopicRule, System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        foundIndex = true;
                        break;
                    }
                }

                if (foundIndex)
                {
                    return;
                }

                var foundTopic = false;
                foreach (var item in TopicRules)
                {
                    if (string.Compare(item.ID, selectedTopicRule, System.StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        continue;
                    }

                    _topicRulesFiltered.Add(item);
                    Tracer.Verbose(Namespace.TraceCategory, $"{nameof(EnsureSelectedTopicRuleInFilteredList)}: Add {nameof(selectedTopicRule)} to filtered list: {selectedTopicRule}.");
                    foundTopic = true;
                    break;
                }

                if (!foundTopic)
                {
                    Tracer.Warning(Namespace.TraceCategory, $"{nameof(EnsureSelectedTopicRuleInFilteredList)}: {nameof(SelectedTopicRule)} not found in list of all topics: {selectedTopicRule}.");
                }
            }
        }

        #endregion
    }
}
