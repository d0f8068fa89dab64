/*
 * Shows a settings tab in which each mapping is edited through its own mapping control, placed
 * inside a group box for its document type group, with the groups in ascending SortOrder. The view
 * listens to the controller's PropertyChanged notifications. Once both assignment types and
 * service types are present, it builds the group containers and mapping controls, hides the
 * loading notice and applies the edit state. A later AssignmentMappings change only pushes new
 * values into the existing controls, found by control name. Edits flow back from each control
 * through AssignmentChanged to the controller, and the reset button asks the controller to reset
 * all mappings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Skinning;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	using Globals = PeldeRel.Pea.Client.Base.InternalInterface.Globals;
	/// <summary>
	/// Describes the logic behind the assignment mapping tab where local doc type assignments can be set
	/// </summary>
	[SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaAssignmentMappingView")]
	public class SettingsPeaAssignmentMappingView : UserControl, ISmartPartInfoProvider
	{
		private readonly IResourceDataManager resourceDataManager;
		private readonly ISkinningManager skinningManager;
		/// <summary>
		/// Group containers keyed by document type group id. AddDocumentTypeGroups fills it, and
		/// AddDocumentTypes uses it to place each mapping control. Dispose disposes the controls it
		/// holds. It stays null until the list is first built.
		/// </summary>
		private Dictionary<int, ExtendedTableLayoutPanel> docTypeGroups;
		
		/// <summary>
		/// Makes Dispose run its release steps only once; later calls return at once.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Size handlers attached to the parent tab page, detached when the list is rebuilt or
		/// the view is disposed.
		/// </summary>
		private readonly List<KeyValuePair<TabPage, EventHandler>> tabPageSizeHandlers = new List<KeyValuePair<TabPage, EventHandler>>();

		private IContainer components;
		private BindingSource bindingSourceAssignmentMappings;
		private TabSmartPartInfo tabSmartPartInfoAssignmentMapping;
		private SmartPartInfoProvider smartPartInfoProvider1;
		private ExtendedTableLayoutPanel extendedTableLayoutPanelMappings;
		private FlowLayoutPanel flowLayoutPanelLoading;
		private PictureBox pictureBoxLoading;
		private Label labelLoading;
		private Label labelGlobalSettings;
		private ExtendedTableLayoutPanel extendedTableLayoutPanel2;
		private Label labelDescription;
		private FlowLayoutPanel flowLayoutPanelNukoRights;
		private PictureBox pictureBoxNoNukoRights;
		private Label labelNoNukoRights;
		private ExtendedTableLayoutPanel extendedTableLayoutPanel1;
		private Button buttonResetMapping;
		private ExtendedLabel labelLegend;
		/// <summary>
		/// Holds the tab info that GetSmartPartInfo hands out; its title is set from resources in
		/// InitializeResourceStrings.
		/// </summary>
		private SmartPartInfoProvider infoProvider;

		/// <summary>
		/// Initializes a new instance of the AssignmentMappingView.
		/// </summary>
        [InjectionConstructor]
        public SettingsPeaAssignmentMappingView([ServiceDependency] IResourceDataManager resourceDataManager, [ServiceDependency] ISkinningManager skinningManager)
        {
            this.resourceDataManager = resourceDataManager;
            this.skinningManager = skinningManager;
            // Resource texts are applied after InitializeComponent because they are written into
            // controls that it creates.
            this.InitializeComponent();            
            this.InitializeResourceStrings();
        }

		/// <summary>
		/// The referenced controller
		/// </summary>
		[CreateNew]
		public SettingsPeaAssignmentMappingController Controller { get; set; }

		/// <summary>
		/// Set to 152 whenever the list is built. Each mapping control gets a BindingSource whose
		/// data source is this view, so public properties such as this one are reachable from their
		/// bindings.
		/// </summary>
		public int Column1Width { get; private set; }	

		protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

			// Place the message handler here 
			// to ensure this component will receive notice only after it has been added to a form somewhere
			this.Controller.PropertyChanged -= this.ControllerPropertyChanged;
			// Removing before adding keeps exactly one subscription if OnLoad runs more than once,
			// so each controller change is handled once.
			this.Controller.PropertyChanged += this.ControllerPropertyChanged;
			BackColor = Globals.Colors.Background;
        }

		/// <summary>
		/// Releases the unmanaged resources used by the System.Windows.Forms.Control and its
		/// child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false
		/// to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
            if (this.disposed)
            {
                return;
            }
            if (disposing)
			{
               	// Detaching first stops the controller from calling back into a view that is being
               	// disposed.
               	Controller.PropertyChanged -= this.ControllerPropertyChanged;
               	this.DetachTabPageSizeHandlers();
				if (docTypeGroups != null)
				{
					// The mapping controls created at runtime are disposed group by group. The
					// components container only holds the designer-made binding source.
					foreach (TableLayoutPanel container in docTypeGroups.Values)
					{
						foreach (Control c in container.Controls.OfType<Control>())
						{
							c.Dispose();
						}
					}
				}
				if (components != null) components.Dispose();
			}
            this.disposed = true;

            base.Dispose(disposing);
		}

		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// Delegates to infoProvider, which holds the tab info with the localized title.
			return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
		}

		/// <summary>
		/// Occurs when a smart part info must be refreshed.
		/// </summary>
		public event EventHandler RefreshSmartPartInfo;
		
		private void FireRefreshSmartPartInfo()
		{
			// Raises RefreshSmartPartInfo with this view as sender, and does nothing when no
			// handler is attached.
			if (this.RefreshSmartPartInfo != null)
			{
				this.RefreshSmartPartInfo(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Handler attached to every mapping control. The changed pair (mapping key and mapping) is
		/// written to the controller first, and then the controller is marked as changed.
		/// </summary>
		public void AssignmentChanged(object sender, DataEventArgs<KeyValuePair<int, AssignmentMapping>> eventArgs)
		{
			this.Controller.UpdateAssignmentMapping(eventArgs.Data);
			this.Controller.SetChanged();
		}

		private void InitializeResourceStrings()
		{
			// All texts and images come from the same common resource set.
			this.tabSmartPartInfoAssignmentMapping.Title = resourceDataManager.Get<string>("SettingsAssignmentMappingView_Title", "PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelGlobalSettings.Text = resourceDataManager.Get<string>("SettingsPeaView_GlobalSettings", "PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelDescription.Text = resourceDataManager.Get<string>("SettingsAssignmentMappingView_Description", "PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelNoNukoRights.Text = resourceDataManager.Get<string>("SettingsPeaView_NoWritingRights", "PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelLoading.Text = resourceDataManager.Get<string>("SettingsAssignmentMappingView_Loading", "PeldeRel.Pea.Client.Base.Resources.Common");
            var icon = resourceDataManager.Get<Icon>("SI_Warnung_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
            // The warning icon is scaled to the 13 by 13 picture box and is left unset when the
            // lookup returns null.
            if (icon != null)
            {
                var image = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(13, 13));
                this.pictureBoxNoNukoRights.Image = image;
            }

			this.pictureBoxLoading.Image = resourceDataManager.Get<Image>("Uhr_klein_animation", "PeldeRel.Pea.Client.Base.Resources.Common");
			this.buttonResetMapping.Text = resourceDataManager.Get<string>("SettingsAssignmentMappingView_AutoMapping", "PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelLegend.Text = resourceDataManager.Get<string>("SettingsAssignmentMappingView_Legend", "PeldeRel.Pea.Client.Base.Resources.Common");
		}

		private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The list is built only when both type lists are present, so whichever of the two
			// notifications comes second triggers it. If AssignmentTypes arrives while
			// ServiceTypes is still null, nothing is built and the loading notice stays visible.
			// Once both are set, every later notification of either one builds the list again.
			if (e.PropertyName == "AssignmentTypes" && this.Controller.ServiceTypes != null)
			{
				this.InitializeDocTypeList();
				this.flowLayoutPanelLoading.Visible = this.Controller.DocumentTypeGroups == null || this.Controller.AssignmentMappings == null;
			}

			if (e.PropertyName == "ServiceTypes" && this.Controller.AssignmentTypes != null)
			{
				this.InitializeDocTypeList();
				this.flowLayoutPanelLoading.Visible = this.Controller.DocumentTypeGroups == null || this.Controller.AssignmentMappings == null;
			}

			// A mappings change only refreshes the values of the existing controls; it does not
			// build new ones.
			if (e.PropertyName == "AssignmentMappings")
			{
				this.UpdateSelectedMappingValues();
			}
			// Update repaints any invalidated areas at once instead of waiting for the next paint
			// message.
			Update();
		}

		/// <summary>
		/// Sets up the form for displaying the assignment mapping
		/// </summary>
		private void InitializeDocTypeList()
		{
			// The table is reset to one auto-sized row before the null checks. Row 0 keeps the
			// loading notice, and group rows are appended after it.
			this.extendedTableLayoutPanelMappings.SuspendLayout();
			this.DetachTabPageSizeHandlers();
			foreach (var oldGroup in this.extendedTableLayoutPanelMappings.Controls.OfType<ExtendedGroupBox>().ToList())
			{
				oldGroup.Dispose();
			}
			this.extendedTableLayoutPanelMappings.RowStyles.Clear();
			this.extendedTableLayoutPanelMappings.RowCount = 1;
			this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.AutoSize));

			if (this.Controller.DocumentTypeGroups == null || this.Controller.AssignmentMappings == null || this.Controller.AssignmentTypes == null)
			{
				this.extendedTableLayoutPanelMappings.ResumeLayout(true);
				return;
			}

			// Document type keys

			this.docTypeGroups = this.AddDocumentTypeGroups();
			// The order matters: groups must exist before AddDocumentTypes looks them up by id,
			// and the edit state is applied only after all controls exist.
			Dictionary<AssignmentMappingType, string> typeChoice = this.CreateTypeChoices();
			this.Column1Width = 152;
			this.AddDocumentTypes(this.docTypeGroups, typeChoice);
			this.SetEditStateOfMappings();
			this.extendedTableLayoutPanelMappings.ResumeLayout(true);  
			extendedTableLayoutPanelMappings.Padding = new Padding(0,0, DpiDrawUtil.GetScaledValue(10), 0);
		}

		/// <summary>
		/// Mappings whose DocTypeGroupId has no container are skipped, so their document types are
		/// not shown. Within a group, controls appear in the order in which AssignmentMappings
		/// enumerates them, because each one is appended below the last.
		/// </summary>
		private void AddDocumentTypes(Dictionary<int, ExtendedTableLayoutPanel> documentTypeGroups, Dictionary<AssignmentMappingType, string> typeChoice)
		{
			// Add the type assignment maps for each document type to the coresponding container
			foreach (KeyValuePair<int, AssignmentMapping> mapping in this.Controller.AssignmentMappings)
			{
				if (documentTypeGroups.ContainsKey(mapping.Value.DocTypeGroupId))
				{
					this.AddDoctypeAssignmentMappingControl(documentTypeGroups[mapping.Value.DocTypeGroupId], 0, mapping, typeChoice);
				}
			}
		}

		private void SetEditStateOfMappings()
		{
			// Without edit rights, the warning is shown and the reset button is disabled. Each
			// mapping control receives the same flag through EnableInteraction when it is created.
			if (this.Controller.AreAssignmentMappingsEditable)
			{
				this.flowLayoutPanelNukoRights.Visible = false;
				this.buttonResetMapping.Enabled = true;
			}
			else
			{
				this.flowLayoutPanelNukoRights.Visible = true;
				this.buttonResetMapping.Enabled = false;
			}
		}

		private Dictionary<AssignmentMappingType, string> CreateTypeChoices()
		{
			// Display texts for the two mapping kinds. Each control uses them as the data source
			// of its source type choice.
			return new Dictionary<AssignmentMappingType, string>
			{
				{ AssignmentMappingType.Assignment, resourceDataManager.Get<string>("SettingsAssignmentMappingType_Assignment", "PeldeRel.Pea.Client.Base.Resources.Common") },
				{ AssignmentMappingType.ServiceType, resourceDataManager.Get<string>("SettingsAssignmentMappingType_Service", "PeldeRel.Pea.Client.Base.Resources.Common") }
			};
		}

		/// <summary>
		/// Places one group per row, rows 1 to n, in ascending SortOrder. For example, three groups
		/// raise RowCount from 1 to 4, and the trailing zero-height row makes it 5. A duplicate
		/// group id overwrites the earlier entry, so only the last container for that id receives
		/// mapping controls.
		/// </summary>
		private Dictionary<int, ExtendedTableLayoutPanel> AddDocumentTypeGroups()
		{
			var row = 0;
			Dictionary<int, ExtendedTableLayoutPanel> documentTypeGroups = new Dictionary<int, ExtendedTableLayoutPanel>();

			foreach (var documentTypeGroup in this.Controller.DocumentTypeGroups.OrderBy(val => val.SortOrder))
			{
				row++;
				documentTypeGroups[documentTypeGroup.Id] = this.CreateDocumentGroupContainer(this.extendedTableLayoutPanelMappings, row, 0, documentTypeGroup.Description);
				this.extendedTableLayoutPanelMappings.RowCount += 1;
				this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			}

			//add an "empty row" at the end, the group panels will be added to row 1..documentTypeGroup.Count 
			this.extendedTableLayoutPanelMappings.RowCount += 1;
			this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
			return documentTypeGroups;
		}

		private void AddDoctypeAssignmentMappingControl(ExtendedTableLayoutPanel tableLayoutPanel, int column, KeyValuePair<int, AssignmentMapping> mapping, Dictionary<AssignmentMappingType, string> typeChoice)
		{
			// The control name carries the mapping key. UpdateSelectedMappingValues later finds
			// the control again by this name.
			var control = new DoctypeAssignmentMappingControl(resourceDataManager, skinningManager) { Name = "mappingControl_" + mapping.Key, AccessibleName = mapping.Value.DocTypeDescription };

			// All binding sources are set and the bindings initialized before the mapping is
			// assigned. If any step throws, the control is disposed and the exception rethrown,
			// and it is added to the table only after setup succeeds.
			try
			{
				control.BindingSource = new BindingSource { DataSource = this };
				control.BindingSourceAssignmentEntries = new BindingSource { DataSource = this.Controller.AssignmentTypes };
				control.BindingSourceServiceTypeEntries = new BindingSource { DataSource = Controller.ServiceTypes };
				control.BindingSourceSourceTypes = new BindingSource { DataSource = typeChoice };
				control.InitializeBindings();
				control.AssignmentMapping = mapping;
				// Removing first keeps a single subscription, so one edit triggers one controller
				// update.
				control.AssignmentChanged -= this.AssignmentChanged;
				control.AssignmentChanged += this.AssignmentChanged;
				control.EnableInteraction(Controller.AreAssignmentMappingsEditable);
			}
			catch (Exception)
			{
				control.Dispose();
				throw;
			}
			
			// Each control gets a new auto-sized row at the bottom. For example, with RowCount 2
			// the count becomes 3 and the control goes into row 2.
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel.RowCount += 1;
			tableLayoutPanel.Controls.Add(control, column, tableLayoutPanel.RowCount - 1);
        }

		/// <summary>
		/// Wraps a one-column inner table in a group box titled with the group description, and
		/// puts the box at (column, row) of containerTable. The inner table is returned so that
		/// mapping controls can be added to it.
		/// </summary>
		private ExtendedTableLayoutPanel CreateDocumentGroupContainer(ExtendedTableLayoutPanel containerTable, int row, int column, string text)
		{
			var baseDocTypeLists = new ExtendedTableLayoutPanel
			{
				AutoSize = true,
				AutoSizeMode = AutoSizeMode.GrowAndShrink,
				Location = new Point(0, DpiDrawUtil.GetScaledValue(23)),
				RowCount = 0,
				Dock = DockStyle.Fill,
				ColumnCount = 1,
				Padding = new Padding(DpiDrawUtil.GetScaledValue(11), DpiDrawUtil.GetScaledValue(5), 0, DpiDrawUtil.GetScaledValue(10)),
				Margin = new Padding(0)
			};
            this.skinningManager.ApplySkin(baseDocTypeLists);
			baseDocTypeLists.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

			var group = new ExtendedGroupBox();

			try
			{
				group.AutoSize = true;
				group.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				group.Dock = DockStyle.Fill;
				group.Name = "groupBox" + row;
				group.Text = text;
				group.Margin = new Padding(0, 0, 0, 0);
				group.TabStop = false;
				group.Controls.Add(baseDocTypeLists);
				group.Parent = containerTable;
				baseDocTypeLists.Parent = group;
				containerTable.Controls.Add(group, column, row);
                this.skinningManager.ApplySkin(group);
			}
			catch (Exception)
			{
				// On failure the group box, with the inner table already inside it, is disposed
				// before the exception is rethrown.
				group.Dispose();
				throw;
			}
			// Only when the view sits directly on a TabPage: on every resize, the inner table
			// takes the tab's width, and the combo boxes in the first child of each mapping
			// control are set to AutoSize. Suspend and resume around this let layout run once.
			if (this.Parent is TabPage parent)
			{
				EventHandler sizeHandler = (a, e) =>
					                      {
						                      baseDocTypeLists.SuspendLayout();
						                      baseDocTypeLists.Width = parent.Width;
						                      foreach (var control in baseDocTypeLists.Controls)
                                              {
                                                  if (control is DoctypeAssignmentMappingControl updateControl && updateControl.Controls.Count >= 1)
                                                  {
                                                      foreach (var comboBox in updateControl.Controls[0].Controls.OfType<ExtendedGridComboBox>())
                                                      {
                                                          comboBox.AutoSize = true;
                                                      }
                                                  }
                                              }
						                      baseDocTypeLists.ResumeLayout();
					                      };
				parent.SizeChanged += sizeHandler;
				this.tabPageSizeHandlers.Add(new KeyValuePair<TabPage, EventHandler>(parent, sizeHandler));
			}
            
            return baseDocTypeLists;
		}

		private void DetachTabPageSizeHandlers()
		{
			foreach (var entry in this.tabPageSizeHandlers)
			{
				entry.Key.SizeChanged -= entry.Value;
			}
			this.tabPageSizeHandlers.Clear();
		}

        private void UpdateSelectedMappingValues()
		{
			// Returns without change while mappings or assignment types are missing, matching the
			// null checks used when the list is built.
			if (this.Controller.AssignmentMappings == null || this.Controller.AssignmentTypes == null)
			{
				return;
			}

            // The mappings are copied into a new AssignmentMappingDictionary before they are
            // handed to the controls.
            AssignmentMappingDictionary localSettings = new AssignmentMappingDictionary();
			foreach (var mapping in this.Controller.AssignmentMappings)
			{
				localSettings.Add(mapping.Key, mapping.Value);
			}

            IDictionary<string, DoctypeAssignmentMappingControl> doctypeControls = this.GetDoctypeAssignmentMappingControls(this.extendedTableLayoutPanelMappings);
			foreach (var setting in localSettings)
			{
				DoctypeAssignmentMappingControl mappingControl;
				// TryGetValue leaves mappingControl null when no control has this name, for
				// example for a mapping whose group has no container, and the check below skips
				// it.
				doctypeControls.TryGetValue("mappingControl_" + setting.Key, out mappingControl);
				if (mappingControl != null)
				{
					mappingControl.AssignmentMapping = setting;
				}
			}
		}

		private void ButtonResetMappingClick(object sender, EventArgs e)
		{
			// The view itself changes only if the controller then raises an AssignmentMappings
			// notification, which is handled by UpdateSelectedMappingValues.
			this.Controller.ResetMappings();
		}

		/// <summary>
		/// Searches the control hierarchie for the container holding all doctype assignment mapping controls and returns a collection containing them
		/// </summary>
		/// <returns>A collection of all doctype assignment mapping controls</returns>
		private IDictionary<string, DoctypeAssignmentMappingControl> GetDoctypeAssignmentMappingControls(Control parentControl)
		{
			// Walks the child tree depth first, merges each child's result, and adds parentControl
			// keyed by its Name when it is a mapping control.
			IDictionary<string, DoctypeAssignmentMappingControl> assignmentMappingControls = new Dictionary<string, DoctypeAssignmentMappingControl>();

			foreach (Control childControl in parentControl.Controls)
			{
				if (childControl.HasChildren)
				{
					foreach (KeyValuePair<string, DoctypeAssignmentMappingControl> childControls in this.GetDoctypeAssignmentMappingControls(childControl))
					{
						assignmentMappingControls.Add(childControls);
					}
				}

				if (parentControl is DoctypeAssignmentMappingControl)
				{
					DoctypeAssignmentMappingControl doctypeAssignmentMappingControl = parentControl as DoctypeAssignmentMappingControl;
					assignmentMappingControls.Add(doctypeAssignmentMappingControl.Name, doctypeAssignmentMappingControl);
				}
			}

			return assignmentMappingControls;
		}

		/// <summary>
		/// Builds the fixed layout. An outer table holds the description in row 1 and the no-rights
		/// warning in row 2, hidden until SetEditStateOfMappings. Row 4 holds the scrolling
		/// mappings table, which takes the remaining height and shows the loading notice in its row
		/// 0. The legend is in row 5, the reset button in row 6 and the global settings label in
		/// row 7.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.tabSmartPartInfoAssignmentMapping = new TabSmartPartInfo();
			this.smartPartInfoProvider1 = new SmartPartInfoProvider();
			this.extendedTableLayoutPanelMappings = new ExtendedTableLayoutPanel();
			this.flowLayoutPanelLoading = new FlowLayoutPanel();
			this.pictureBoxLoading = new PictureBox();
			this.labelLoading = new Label();
			this.labelGlobalSettings = new Label();
			this.extendedTableLayoutPanel2 = new ExtendedTableLayoutPanel();
			this.labelLegend = new ExtendedLabel();
			this.extendedTableLayoutPanel1 = new ExtendedTableLayoutPanel();
			this.buttonResetMapping = new Button();
			this.labelDescription = new Label();
			this.flowLayoutPanelNukoRights = new FlowLayoutPanel();
			this.pictureBoxNoNukoRights = new PictureBox();
			this.labelNoNukoRights = new Label();
			this.bindingSourceAssignmentMappings = new BindingSource(this.components);
			this.infoProvider = new SmartPartInfoProvider();
			this.extendedTableLayoutPanelMappings.SuspendLayout();
			this.flowLayoutPanelLoading.SuspendLayout();
			((ISupportInitialize)this.pictureBoxLoading).BeginInit();
			this.extendedTableLayoutPanel2.SuspendLayout();
			this.extendedTableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanelNukoRights.SuspendLayout();
			((ISupportInitialize)this.pictureBoxNoNukoRights).BeginInit();
			((ISupportInitialize)this.bindingSourceAssignmentMappings).BeginInit();
			this.SuspendLayout();
			// 
			// tabSmartPartInfoAssignmentMapping
			// 
			this.tabSmartPartInfoAssignmentMapping.Description = "";
			this.tabSmartPartInfoAssignmentMapping.Title = "";
			this.infoProvider.Items.Add(this.tabSmartPartInfoAssignmentMapping);
			// 
			// extendedTableLayoutPanelMappings
			// 
			this.extendedTableLayoutPanelMappings.AutoScroll = true;
			this.extendedTableLayoutPanelMappings.AutoSize = true;
			this.extendedTableLayoutPanelMappings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.extendedTableLayoutPanelMappings.ColumnCount = 1;
			this.extendedTableLayoutPanelMappings.ColumnStyles.Add(new ColumnStyle());
			this.extendedTableLayoutPanelMappings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.extendedTableLayoutPanelMappings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.extendedTableLayoutPanelMappings.Controls.Add(this.flowLayoutPanelLoading, 0, 0);
			this.extendedTableLayoutPanelMappings.Dock = DockStyle.Fill;
			this.extendedTableLayoutPanelMappings.Location = new Point(3, 51);
			this.extendedTableLayoutPanelMappings.Name = "extendedTableLayoutPanelMappings";
			this.extendedTableLayoutPanelMappings.RowCount = 1;
			this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.extendedTableLayoutPanelMappings.Size = new Size(474, 187);
			this.extendedTableLayoutPanelMappings.TabIndex = 0;
			// 
			// flowLayoutPanelLoading
			// 
			this.flowLayoutPanelLoading.AutoSize = true;
			this.flowLayoutPanelLoading.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelLoading.Controls.Add(this.pictureBoxLoading);
			this.flowLayoutPanelLoading.Controls.Add(this.labelLoading);
			this.flowLayoutPanelLoading.Dock = DockStyle.Fill;
			this.flowLayoutPanelLoading.Location = new Point(3, 3);
			this.flowLayoutPanelLoading.Name = "flowLayoutPanelLoading";
			this.flowLayoutPanelLoading.Size = new Size(468, 181);
			this.flowLayoutPanelLoading.TabIndex = 1;
			// 
			// pictureBoxLoading
			// 
			this.pictureBoxLoading.Location = new Point(3, 3);
			this.pictureBoxLoading.Margin = new Padding(3, 3, 5, 3);
			this.pictureBoxLoading.Name = "pictureBoxLoading";
			this.pictureBoxLoading.Size = new Size(16, 16);
			this.pictureBoxLoading.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBoxLoading.TabIndex = 1;
			this.pictureBoxLoading.TabStop = false;
			// 
			// labelLoading
			// 
			this.labelLoading.AutoSize = true;
			this.labelLoading.Dock = DockStyle.Fill;
			this.labelLoading.Location = new Point(24, 0);
			this.labelLoading.Margin = new Padding(0, 0, 3, 0);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new Size(67, 22);
			this.labelLoading.TabIndex = 0;
			this.labelLoading.Text = "labelLoading";
			this.labelLoading.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelGlobalSettings
			// 
			this.labelGlobalSettings.Dock = DockStyle.Bottom;
			this.labelGlobalSettings.Location = new Point(3, 303);
			this.labelGlobalSettings.Name = "labelGlobalSettings";
			this.labelGlobalSettings.Size = new Size(474, 17);
			this.labelGlobalSettings.TabIndex = 8;
			this.labelGlobalSettings.Text = "labelGlobalSettings";
			this.labelGlobalSettings.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// extendedTableLayoutPanel2
			// 
			this.extendedTableLayoutPanel2.AutoSize = true;
			this.extendedTableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.extendedTableLayoutPanel2.ColumnCount = 1;
			this.extendedTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.extendedTableLayoutPanel2.Controls.Add(this.labelLegend, 0, 5);
			this.extendedTableLayoutPanel2.Controls.Add(this.extendedTableLayoutPanel1, 0, 6);
			this.extendedTableLayoutPanel2.Controls.Add(this.labelGlobalSettings, 0, 7);
			this.extendedTableLayoutPanel2.Controls.Add(this.extendedTableLayoutPanelMappings, 0, 4);
			this.extendedTableLayoutPanel2.Controls.Add(this.labelDescription, 0, 1);
			this.extendedTableLayoutPanel2.Controls.Add(this.flowLayoutPanelNukoRights, 0, 2);
			this.extendedTableLayoutPanel2.Dock = DockStyle.Fill;
			this.extendedTableLayoutPanel2.Location = new Point(0, 0);
			this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
			this.extendedTableLayoutPanel2.RowCount = 8;
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel2.Size = new Size(480, 320);
			this.extendedTableLayoutPanel2.TabIndex = 2;
			// 
			// labelLegend
			// 
			this.labelLegend.AutoSize = true;
			this.labelLegend.Dock = DockStyle.Fill;
			this.labelLegend.ForeColor = Color.FromArgb(15, 15, 15);
			this.labelLegend.Location = new Point(4, 251);
			this.labelLegend.Margin = new Padding(4, 10, 3, 3);
			this.labelLegend.Name = "labelLegend";
			this.labelLegend.Size = new Size(65, 13);
			this.labelLegend.TabIndex = 13;
			this.labelLegend.Text = "labelLegend";
			// 
			// extendedTableLayoutPanel1
			// 
			this.extendedTableLayoutPanel1.ColumnCount = 4;
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.extendedTableLayoutPanel1.Controls.Add(this.buttonResetMapping, 0, 0);
			this.extendedTableLayoutPanel1.Dock = DockStyle.Fill;
			this.extendedTableLayoutPanel1.Location = new Point(3, 270);
			this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
			this.extendedTableLayoutPanel1.RowCount = 1;
			this.extendedTableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.extendedTableLayoutPanel1.Size = new Size(474, 30);
			this.extendedTableLayoutPanel1.TabIndex = 11;
			// 
			// buttonResetMapping
			// 
			this.buttonResetMapping.AutoSize = true;
			this.buttonResetMapping.Dock = DockStyle.Fill;
			this.buttonResetMapping.Location = new Point(2, 3);
			this.buttonResetMapping.Margin = new Padding(2, 3, 3, 3);
			this.buttonResetMapping.Name = "buttonResetMapping";
			this.buttonResetMapping.Size = new Size(122, 25);
			this.buttonResetMapping.TabIndex = 1;
			this.buttonResetMapping.Text = "buttonResetMapping";
			this.buttonResetMapping.UseVisualStyleBackColor = true;
			this.buttonResetMapping.Click += new EventHandler(this.ButtonResetMappingClick);
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Dock = DockStyle.Fill;
			this.labelDescription.Location = new Point(3, 5);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new Size(474, 13);
			this.labelDescription.TabIndex = 9;
			this.labelDescription.Text = "labelDescription";
			this.labelDescription.TextAlign = ContentAlignment.BottomLeft;
			// 
			// flowLayoutPanelNukoRights
			// 
			this.flowLayoutPanelNukoRights.AutoSize = true;
			this.flowLayoutPanelNukoRights.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelNukoRights.Controls.Add(this.pictureBoxNoNukoRights);
			this.flowLayoutPanelNukoRights.Controls.Add(this.labelNoNukoRights);
			this.flowLayoutPanelNukoRights.Dock = DockStyle.Fill;
			this.flowLayoutPanelNukoRights.Location = new Point(3, 21);
			this.flowLayoutPanelNukoRights.Name = "flowLayoutPanelNukoRights";
			this.flowLayoutPanelNukoRights.Size = new Size(474, 19);
			this.flowLayoutPanelNukoRights.TabIndex = 10;
			this.flowLayoutPanelNukoRights.Visible = false;
			// 
			// pictureBoxNoNukoRights
			// 
			this.pictureBoxNoNukoRights.Location = new Point(3, 3);
			this.pictureBoxNoNukoRights.Margin = new Padding(3, 3, 5, 3);
			this.pictureBoxNoNukoRights.Name = "pictureBoxNoNukoRights";
			this.pictureBoxNoNukoRights.Size = new Size(13, 13);
			this.pictureBoxNoNukoRights.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBoxNoNukoRights.TabIndex = 0;
			this.pictureBoxNoNukoRights.TabStop = false;
			// 
			// labelNoNukoRights
			// 
			this.labelNoNukoRights.AutoSize = true;
			this.labelNoNukoRights.Dock = DockStyle.Fill;
			this.labelNoNukoRights.Location = new Point(21, 0);
			this.labelNoNukoRights.Margin = new Padding(0, 0, 3, 0);
			this.labelNoNukoRights.Name = "labelNoNukoRights";
			this.labelNoNukoRights.Size = new Size(99, 19);
			this.labelNoNukoRights.TabIndex = 1;
			this.labelNoNukoRights.Text = "labelNoNukoRights";
			this.labelNoNukoRights.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// SettingsPeaAssignmentMappingView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.extendedTableLayoutPanel2);
			this.Name = "SettingsPeaAssignmentMappingView";
			this.Size = new Size(480, 320);
			this.Padding = new Padding(0, 8, 0, 6);
			this.extendedTableLayoutPanelMappings.ResumeLayout(false);
			this.extendedTableLayoutPanelMappings.PerformLayout();
			this.flowLayoutPanelLoading.ResumeLayout(false);
			this.flowLayoutPanelLoading.PerformLayout();
			((ISupportInitialize)this.pictureBoxLoading).EndInit();
			this.extendedTableLayoutPanel2.ResumeLayout(false);
			this.extendedTableLayoutPanel2.PerformLayout();
			this.extendedTableLayoutPanel1.ResumeLayout(false);
			this.extendedTableLayoutPanel1.PerformLayout();
			this.flowLayoutPanelNukoRights.ResumeLayout(false);
			this.flowLayoutPanelNukoRights.PerformLayout();
			((ISupportInitialize)this.pictureBoxNoNukoRights).EndInit();
			((ISupportInitialize)this.bindingSourceAssignmentMappings).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
