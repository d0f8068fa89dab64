/*
 * Turns a TabMicropartConfiguration into the bindable lists and values that the tab page view
 * shows: navigation categories with their tab items, the left and right button rows, the
 * navigation selection and the active smart part. UpdateConfiguration reconciles the existing
 * lists in place instead of rebuilding them. Categories and tabs are matched by position, only
 * the entries that differ are replaced and those beyond the configured ones are removed, while a
 * button row is rebuilt as a whole once any button differs by key or content. The list
 * properties always return the same instances, so bindings made once by the view keep seeing
 * every later update.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart.ViewModels
{
    /// <summary>
    /// Represents a view model class for a <see cref="TabMicropartController"/>.
    /// </summary>
    public class TabMicropartViewModel
        : ViewModelBase
    {
        #region fields

        /// <summary>
        /// Backing field for <see cref="NavigationCategories"/>.
        /// </summary>
        private BindingList<NavigationCategory> _navigationCategories;

        /// <summary>
        /// Backing field for <see cref="TabItems"/>.
        /// </summary>
        private BindingList<NavigationItem> _tabItems;

        /// <summary>
        /// Backing field for <see cref="ActiveSmartPart"/>.
        /// </summary>
        private ISmartPart _activeSmartPart;

        /// <summary>
        /// Backing field for <see cref="NavigationSelection"/>.
        /// </summary>
        private Interface.BusinessObjects.NavigationSelection _navigationSelection;

        /// <summary>
        /// Backing field for <see cref="UiNavigationSelection"/>.
        /// </summary>
        private HelperLibrary.Controls.Winforms.Presentation.Navigation.NavigationSelection _uiNavigationSelection;

        /// <summary>
        /// Backing field for <see cref="ButtonsLeft"/>.
        /// </summary>
        private BindingList<ButtonsFlowControlItem> _buttonsLeft;

        /// <summary>
        /// Backing field for <see cref="ButtonsRight"/>.
        /// </summary>
        private BindingList<ButtonsFlowControlItem> _buttonsRight;

        #endregion

        #region properties

        /// <summary>
        /// Gets the <see cref="TabMicropartConfiguration"/> of the <see cref="TabMicropartViewModel"/>.
        /// </summary>
        /// <value>The <see cref="TabMicropartConfiguration"/> of the <see cref="TabMicropartViewModel"/>.</value>
        public TabMicropartConfiguration Configuration { get; private set; }

        /// <summary>
        /// Gets the <see cref="NavigationCategory"/>s of the <see cref="TabMicropartConfiguration"/>.
        /// </summary>
        /// <value>The <see cref="NavigationCategory"/>s of the <see cref="TabMicropartConfiguration"/>.</value>
        public BindingList<NavigationCategory> NavigationCategories
        {
            // Created on first access and then kept, because the view binds to this instance once
            // when it loads.
            get { return _navigationCategories ?? (_navigationCategories = new BindingList<NavigationCategory>()); }
        }

        /// <summary>
        /// Gets the <see cref="NavigationCategory.Items"/> of the first
        /// <see cref="NavigationCategory"/> of <see cref="NavigationCategories"/>.
        /// </summary>
        /// <value>
        /// The <see cref="NavigationCategory.Items"/> of the first <see cref="NavigationCategory"/> of
        /// <see cref="NavigationCategories"/>.
        /// </value>
        public BindingList<NavigationItem> TabItems
        {
            // Only one tab list exists, and it is handed to whichever category is active when that
            // category's navigation entry is created.
            get { return _tabItems ?? (_tabItems = new BindingList<NavigationItem>()); }
        }

        /// <summary>
        /// Gets or sets the active <see cref="ISmartPart"/> at runtime.
        /// </summary>
        /// <value>The active <see cref="ISmartPart"/> at runtime.</value>
        public ISmartPart ActiveSmartPart
        {
            get { return _activeSmartPart; }
            set
            {
                // PropertyChanged is raised even when the value is unchanged; the view's setter
                // ignores a repeat of the part already shown.
                _activeSmartPart = value;

                FirePropertyChanged(nameof(ActiveSmartPart));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="NavigationSelection"/> at runtime.
        /// </summary>
        /// <value>The <see cref="NavigationSelection"/> at runtime.</value>
        public Interface.BusinessObjects.NavigationSelection NavigationSelection
        {
            get { return _navigationSelection; }
            set
            {
                // A null selection is rejected before anything is stored.
                Guard.ArgumentNotNull(value, nameof(value));

                _navigationSelection = value;

                // A fresh UI selection object that copies Category and Entry is built, so the
                // navigation control always receives a new Selection value through
                // UiNavigationSelection.
                UiNavigationSelection = new HelperLibrary.Controls.Winforms.Presentation.Navigation.NavigationSelection
                {
                    Category = value.Category,
                    Entry = value.Entry
                };
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="NavigationSelection"/> of the <see cref="NavigationControl"/>.
        /// </summary>
        /// <value>The <see cref="NavigationSelection"/> of the <see cref="NavigationControl"/>.</value>
        public HelperLibrary.Controls.Winforms.Presentation.Navigation.NavigationSelection UiNavigationSelection
        {
            get
            {
                return _uiNavigationSelection;
            }
            set
            {
                _uiNavigationSelection = value;
                // PropertyChanged is raised on every assignment, with no equality check.
                FirePropertyChanged(nameof(UiNavigationSelection));
            }
        }

        /// <summary>
        /// Gets the items shown in the left <see cref="Common.RoundedButtonFlowControl"/>.
        /// </summary>
        /// <value>
        /// The items shown in the left <see cref="Common.RoundedButtonFlowControl"/>.
        /// </value>
        public BindingList<ButtonsFlowControlItem> ButtonsLeft
        {
            get { return _buttonsLeft ?? (_buttonsLeft = new BindingList<ButtonsFlowControlItem>()); }
        }

        /// <summary>
        /// Gets the items shown in the right <see cref="Common.RoundedButtonFlowControl"/>.
        /// </summary>
        /// <value>
        /// The items shown in the right <see cref="Common.RoundedButtonFlowControl"/>.
        /// </value>
        public BindingList<ButtonsFlowControlItem> ButtonsRight
        {
            get { return _buttonsRight ?? (_buttonsRight = new BindingList<ButtonsFlowControlItem>()); }
        }

        #endregion

        #region methods

        /// <summary>
        /// Updates the configuration of the <see cref="TabMicropartViewModel"/>.
        /// </summary>
        /// <param name="configuration">The <see cref="TabMicropartConfiguration"/> to apply.</param>
        public void UpdateConfiguration(TabMicropartConfiguration configuration)
        {
            // The configuration is stored even when it is null, and in that case the lists keep
            // their previous contents.
            Configuration = configuration;

            if (configuration == null)
            {
                return;
            }

            UpdateCategories(configuration);

            UpdateButtons(configuration);
        }

        /// <summary>
        /// Updates the categories of the <see cref="TabMicropartConfiguration"/>
        /// </summary>
        /// <param name="configuration">The <see cref="TabMicropartConfiguration"/> containing the data to update.</param>
        private void UpdateCategories(TabMicropartConfiguration configuration)
        {
            // Categories are matched to existing entries by position. For example, the third
            // configured category is compared with NavigationCategories[2].
            for (int i = 0; i < configuration.Categories.Count; i++)
            {
                TabMicropartCategory tabMicropartCategory = configuration.Categories[i];

                NavigationCategory navigationCategory = NavigationCategories.Count > i ? NavigationCategories[i] : null;

                if (navigationCategory is null)
                {
                    // An active category gets the shared TabItems list, and an inactive one gets
                    // null Items.
                    navigationCategory = CreateNavigationCategory(tabMicropartCategory, tabMicropartCategory.IsActive
                        ? TabItems
                        : null);

                    NavigationCategories.Add(navigationCategory);
                }
                else if (navigationCategory.Enabled != tabMicropartCategory.Enabled
                    || navigationCategory.Text != tabMicropartCategory.Text
                    || navigationCategory.IsActive != tabMicropartCategory.IsActive
                    || navigationCategory.Key != tabMicropartCategory.Key
                    || !Equals(navigationCategory.Image, tabMicropartCategory.Image))
                {
                    // An entry is replaced when any shown property differs: Enabled, Text,
                    // IsActive, Key or Image.
                    NavigationCategories[i] = CreateNavigationCategory(tabMicropartCategory, tabMicropartCategory.IsActive
                        ? TabItems
                        : null);
                }

                UpdateTabs(NavigationCategories[i].Items, tabMicropartCategory);
            }

            while (NavigationCategories.Count > configuration.Categories.Count)
            {
                NavigationCategories.RemoveAt(NavigationCategories.Count - 1);
            }
        }

        private void UpdateTabs(BindingList<NavigationItem> tabItems, TabMicropartCategory tabMicropartCategory)
        {
            // A null category, a category without items or an entry without a tab list (an
            // inactive category) leaves the tab list untouched.
            if (tabItems is null || tabMicropartCategory?.Items is null)
            {
                return;
            }

            // Tabs are matched by position, and an entry is replaced when Enabled, Text, Image,
            // Visible or Key differ. For example, a new image for the second item replaces
            // tabItems[1] alone. Tabs beyond the configured ones are removed.
            for (int i = 0; i < tabMicropartCategory.Items.Count; i++)
            {
                TabMicropartItem tabMicropartItem = tabMicropartCategory.Items[i];

                NavigationItem tabItem = tabItems.Count > i ? tabItems[i] : null;

                if (tabItem is null)
                {
                    tabItems.Add(CreateTabItem(tabMicropartItem));
                }
                else if (tabItem.Enabled != tabMicropartItem.Enabled || tabItem.Text != tabMicropartItem.Text
                    || !Equals(tabItem.Image, tabMicropartItem.Image) || tabItem.Visible != tabMicropartItem.Visible
                    || tabItem.Key != tabMicropartItem.Key)
                {
                    tabItems[i] = CreateTabItem(tabMicropartItem);
                }
            }

            while (tabItems.Count > tabMicropartCategory.Items.Count)
            {
                tabItems.RemoveAt(tabItems.Count - 1);
            }
        }

        private void UpdateButtons(TabMicropartConfiguration configuration)
        {
            // The left and right rows are reconciled independently, so a change to one row never
            // rebuilds the other.
            UpdateButtons(ButtonsLeft, configuration.ButtonsLeft);

            UpdateButtons(ButtonsRight, configuration.ButtonsRight);
        }

        private void UpdateButtons(BindingList<ButtonsFlowControlItem> buttons,
            IList<TabMicropartItem> buttonConfigurations)
        {
            // When nothing differs, the existing button objects are kept and the bound row is not
            // redrawn.
            if (!ButtonsChanged(buttons, buttonConfigurations))
            {
                return;
            }

            // Clearing and refilling makes the row match the configuration exactly, in the
            // configured order.
            buttons.Clear();

            foreach (var buttonConfiguration in buttonConfigurations)
            {
                buttons.Add(CreateButton(buttonConfiguration));
            }
        }

        /// <summary>
        /// Gets a value, indicating whether at least one <see cref="ButtonsFlowControlItem"/> in <paramref name="buttons"/>
        /// has changed in relation to <paramref name="buttonConfigurations"/>.
        /// </summary>
        /// <param name="buttons">The <see cref="ButtonsFlowControlItem"/>s to check.</param>
        /// <param name="buttonConfigurations">The <see cref="TabMicropartItem"/>s to check.</param>
        /// <returns>
        /// <see langword="true"/>, if at least one <see cref="ButtonsFlowControlItem"/> in <paramref name="buttons"/>
        /// has changed in relation to <paramref name="buttonConfigurations"/>; otherwise <see langword="false"/>.
        /// </returns>
        private static bool ButtonsChanged(BindingList<ButtonsFlowControlItem> buttons,
            IList<TabMicropartItem> buttonConfigurations)
        {
            // Dictionary.Add throws if two configured buttons share a key or a key is null.
            var buttonsDictionary = GetButtonDictionaryFromList(buttonConfigurations);

            // A count difference decides the result at once. Otherwise each shown button is looked
            // up by key, so the comparison ignores order. For example, shown [A, C] against
            // configured [A, B] finds no C and returns true, while shown [B, A] against [A, B]
            // with equal properties returns false.
            return buttons.Count != buttonConfigurations.Count
                || buttons.Any(x => ButtonChanged(x,
                    buttonsDictionary.TryGetValue(x.Key, out var buttonConfiguration) ? buttonConfiguration : null));
        }

        /// <summary>
        /// Creates a <see cref="Dictionary{TKey,TValue}"/> of a <paramref name="buttonConfigurations"/>, using their
        /// <see cref="TabMicropartItem.Key"/> as the dictionary keys.
        /// </summary>
        /// <param name="buttonConfigurations">The <see cref="TabMicropartItem"/>s to add to the dictionary.</param>
        /// <returns>
        /// The created <see cref="Dictionary{TKey,TValue}"/> of the <paramref name="buttonConfigurations"/>.
        /// </returns>
        private static Dictionary<string, TabMicropartItem> GetButtonDictionaryFromList(
            IList<TabMicropartItem> buttonConfigurations)
        {
            var dictionary = new Dictionary<string, TabMicropartItem>();

            foreach (var tabMicropartItem in buttonConfigurations)
            {
                dictionary.Add(tabMicropartItem.Key, tabMicropartItem);
            }

            return dictionary;
        }

        /// <summary>
        /// Gets a value, indicating whether <paramref name="button"/> has changed
        /// in relation to the <paramref name="tabMicropartItem"/>.
        /// </summary>
        /// <param name="button">The <see cref="ButtonsFlowControlItem"/>.</param>
        /// <param name="tabMicropartItem">The <see cref="TabMicropartItem"/>.</param>
        /// <returns>
        /// <see langword="true"/>, if <paramref name="button"/> has changed
        /// in relation to the <paramref name="tabMicropartItem"/>; otherwise <see langword="false"/>.
        /// </returns>
        private static bool ButtonChanged(ButtonsFlowControlItem button, TabMicropartItem tabMicropartItem)
        {
            // A null item means no configured button has this key, which counts as a change.
            if (tabMicropartItem == null)
            {
                return true;
            }

            // Image is compared with Equals, which for images that do not override it means
            // reference equality, so a new image object with the same pixels counts as a change.
            return button.Enabled != tabMicropartItem.Enabled || button.Visible != tabMicropartItem.Visible
                || button.Text != tabMicropartItem.Text || !Equals(button.Image, tabMicropartItem.Image);
        }

        private NavigationCategory CreateNavigationCategory(TabMicropartCategory tabMicropartCategory,
            BindingList<NavigationItem> navigationItems)
        {
            // Items is taken as passed in, which is either the shared TabItems list or null.
            return new NavigationCategory
            {
                Enabled = tabMicropartCategory.Enabled,
                IsActive = tabMicropartCategory.IsActive,
                Key = tabMicropartCategory.Key,
                Text = tabMicropartCategory.Text,
                Image = tabMicropartCategory.Image,
                Items = navigationItems
            };
        }

        private NavigationItem CreateTabItem(TabMicropartItem tabMicropartItem)
        {
            // Copies the five properties that UpdateTabs compares.
            return new NavigationItem
            {
                Text = tabMicropartItem.Text,
                Key = tabMicropartItem.Key,
                Enabled = tabMicropartItem.Enabled,
                Image = tabMicropartItem.Image,
                Visible = tabMicropartItem.Visible
            };
        }

        private ButtonsFlowControlItem CreateButton(TabMicropartItem tabMicropartItem)
        {
            // Copies the same five properties that ButtonChanged compares, so a freshly built
            // button compares as unchanged against the item it came from.
            return new ButtonsFlowControlItem
            {
                Key = tabMicropartItem.Key,
                Text = tabMicropartItem.Text,
                Image = tabMicropartItem.Image,
                Enabled = tabMicropartItem.Enabled,
                Visible = tabMicropartItem.Visible
            };
        }

        #endregion
    }
}
