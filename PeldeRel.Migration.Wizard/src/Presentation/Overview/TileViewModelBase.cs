    /*
     * Base for overview tiles. It holds the bindable tile state (active smart part, enabled flag,
     * caption, text, text image, font and item list) and passes the resource manager and
     * navigation work item on to subclasses. Each setter stores its value and raises a property
     * change. The report setters do nothing here, so a subclass overrides only the reports its
     * tile shows.
     */
    using System.ComponentModel;
    using System.Drawing;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Workflow;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.PresentationModel.SmartParts;

    namespace PeldeRel.Migration.Wizard.Presentation.Overview
    {
        public class TileViewModelBase : ViewModelBase
        {
            private ISmartPart _activeSmartPart;
            private bool _enabled;
            private string _caption;
            private string _text;
            private Image _textImage;
            private Font _textFont;

            protected IResourceDataManager ResourceDataManager { get; }

            protected INavigationStateWorkItem NavigationStateWorkItem { get; }

            public ISmartPart ActiveSmartPart
            {
                get => _activeSmartPart;
                // The change notification is raised on every assignment, even when the new value
                // equals the old one; the other setters below follow the same pattern.
                set
                {
                    _activeSmartPart = value;
                    FirePropertyChanged(nameof(ActiveSmartPart));
                }
            }

            public virtual bool Enabled
            {
                get => _enabled;
                set
                {
                    _enabled = value;
                    FirePropertyChanged(nameof(Enabled));
                }
            }

            public virtual string Caption
            {
                get => _caption;
                set
                {
                    _caption = value;
                    FirePropertyChanged(nameof(Caption));
                }
            }

            public virtual string Text
            {
                get => _text;
                set
                {
                    _text = value;
                    FirePropertyChanged(nameof(Text));
                }
            }

            public virtual Image TextImage
            {
                get => _textImage;
                set
                {
                    _textImage = value;
                    FirePropertyChanged(nameof(TextImage));
                }
            }

            public virtual Font TextFont
            {
                get => _textFont;
                set
                {
                    _textFont = value;
                    FirePropertyChanged(nameof(TextFont));
                }
            }

            /// <summary>
            /// The list is created once and never replaced, so bindings keep the same list.
            /// Subclasses change its contents with Clear, Add and indexed assignment, and the
            /// binding list reports each of these as a list change.
            /// </summary>
            public virtual BindingList<TileItem> TileItems { get; } = new BindingList<TileItem>();

            /// <summary>
            /// RequirementsViewModel reads ResourceDataManager in its own constructor, which works
            /// because these properties are assigned before the derived constructor body runs.
            /// </summary>
            protected TileViewModelBase(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
            {
                ResourceDataManager = resourceDataManager;
                NavigationStateWorkItem = navigationStateWorkItem;
            }

            public virtual void SetRequirementsReport(RequirementsReport requirementsReport)
            {
            }

            public virtual void SetMigrationReport(MigrationReport migrationReport)
            {
            }

            public virtual void SetPostMigrationReport(PostMigrationReport postMigrationReport)
            {
            }

            public virtual void SetActivationReport(ActivationReport activationReport)
            {
            }

            /// <summary>
            /// Empty here; a tile that does not override this method keeps its enabled state
            /// unchanged.
            /// </summary>
            public virtual void UpdateEnabledState()
            {
            }
        }
    }
