/*
 * Builds and maintains a panel where each document type, grouped by its document type group, gets
 * a drop-down of subject entries. On load the view subscribes to the controller's PropertyChanged.
 * When subject entries arrive, it rebuilds every group box, label and combo box from the
 * controller's mappings, groups and entries, and hides the loading indicator. When only the
 * mappings change, it just re-selects values in the existing combo boxes, which it finds by name
 * in a lookup dictionary. A user's selection is written into the shared mapping object, which is
 * marked manual and reported to the controller. Resize handlers added to labels and the parent tab
 * page are recorded so that a rebuild or disposal can detach exactly those delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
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
	/// View, which shows several <see cref="SubjectMapping"/> items of a <see cref="SettingsPeaSubjectMappingController">controller</see> as a user control with help capabilities.
	/// </summary>
	[SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaSubjectMappingView")]
    public partial class SettingsPeaSubjectMappingView : UserControl, ISmartPartInfoProvider
    {
		/// <summary>
		/// Every string and icon lookup in this view reads from this resource assembly.
		/// </summary>
		private const string CommonStringResourceAssemblyName = "PeldeRel.Pea.Client.Base.Resources.Common";

		private readonly IResourceDataManager resourceDataManager;
		private readonly IHelpManager helpManager;
	    private readonly ISkinningManager skinningManager;
		/// <summary>
		/// Lookup from combo box name ("comboBox " plus the mapping key) to its combo box, used to
		/// re-select values without rebuilding the grid.
		/// </summary>
		IDictionary<string, ExtendedGridComboBox> mappingComboBoxes;
		DataSet dataSetSubjectEntries;
		DataTable dataTableSubjectEntries;
		/// <summary>
		/// Set only when a group container is built while the view sits on a TabPage;
		/// ClearTabPagesEventHandlers detaches its handlers from it.
		/// </summary>
		TabPage parentTabPage;
		private bool disposed;
	    /// <summary>
	    /// Pairs each document type label with the exact resize delegate attached to it, because an
	    /// anonymous handler can only be removed with the same instance.
	    /// </summary>
	    readonly Dictionary<ExtendedLabel, EventHandler> docTypeLabels = new Dictionary<ExtendedLabel, EventHandler>();
	    readonly IList<EventHandler> tabPageResizeEventHandlers = new List<EventHandler>();
		/// <summary>
		/// Cleared while a reset runs, so that the combo box changes caused by the reset are not
		/// traced as manual choices.
		/// </summary>
		private bool traceInteractions = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="resourceDataManager">Resource data manager to use</param>
		/// <param name="helpManager">Help manager to use</param>
		/// <param name="skinningManager">Skinning manager to use</param>
		[InjectionConstructor]
        public SettingsPeaSubjectMappingView([ServiceDependency]IResourceDataManager resourceDataManager, [ServiceDependency]IHelpManager helpManager, [ServiceDependency]ISkinningManager skinningManager)
        {
	        this.resourceDataManager = resourceDataManager;
	        this.helpManager = helpManager;
	        this.skinningManager = skinningManager;

	        // The designer controls must exist before InitializeResourceStrings assigns their
	        // texts and images.
	        InitializeComponent();
	        InitializeResourceStrings();
        }
        
        /// <summary>
        /// Controller for the smart part.
        /// </summary>
        [CreateNew]
        public SettingsPeaSubjectMappingController Controller { get; set; }

        /// <summary>
        /// Called when the <see cref="OnLoad"/> event is fired.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Controller is injected through the property, not the constructor, so it must be set
            // before the control loads, or this subscription throws.
            this.helpManager.AttachHelp(this);

	        // Initialize Controller
	        this.Controller.PropertyChanged += this.ControllerPropertyChanged;
			
	        this.BackColor = Globals.Colors.Background;
		}

		private IDictionary<string, ExtendedGridComboBox> MappingComboBoxes
		{
			// Created on first access, so assigning null acts as a reset: the next read starts
			// from an empty dictionary.
			get { return mappingComboBoxes ?? (mappingComboBoxes = new Dictionary<string, ExtendedGridComboBox>()); }
			set { mappingComboBoxes = value; }
		}

	    /// <summary>
	    /// Releases unmanaged and optionally - managed resources
	    /// </summary>
	    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
	    protected override void Dispose(bool disposing)
	    {
		    // Guards against a second Dispose call detaching handlers and disposing the data
		    // objects twice.
		    if (disposed)
		    {
			    return;
		    }

		    if (disposing)
		    {
                // Handlers are detached before the data objects are disposed, so no resize
                // callback can run against a half-torn-down view.
                ClearEventHandlerDictionary(this.docTypeLabels);
				this.ClearTabPagesEventHandlers();

			    this.dataTableSubjectEntries?.Dispose();
			    this.dataSetSubjectEntries?.Dispose();

			    this.components?.Dispose();
		    }

		    disposed = true;
		    base.Dispose(disposing);
	    }

		#region ISmartPartInfoProvider Members

	    /// <summary>
	    /// Gets the <see cref="ISmartPartInfo"/> of the specified type for this smart part.
	    /// </summary>
	    /// <param name="smartPartInfoType">The smart part info type to find.</param>
	    /// <returns>The matching smart part info.</returns>
	    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
	    {
		    return infoProvider.GetSmartPartInfo(smartPartInfoType);
	    }

	    /// <summary>
	    /// Fires when the <see cref="ISmartPartInfoProvider"/> would like to have its info refreshed.
	    /// </summary>
	    public event EventHandler RefreshSmartPartInfo;

		#endregion

		private void InitializeResourceStrings()
		{
			this.smartPartInfoSubjectMapping.Title = this.resourceDataManager.Get<string>("SettingsSubjectMappingView_Title", CommonStringResourceAssemblyName);
			this.buttonAutoMapping.Text = resourceDataManager.Get<string>("SettingsSubjectMappingView_AutoMapping", CommonStringResourceAssemblyName);
			this.buttonResetMappings.Text = resourceDataManager.Get<string>("SettingsSubjectMappingView_ResetMapping", CommonStringResourceAssemblyName);
			this.labelGlobalSettings.Text = resourceDataManager.Get<string>("SettingsPeaView_GlobalSettings", CommonStringResourceAssemblyName);
			this.labelDescription.Text = resourceDataManager.Get<string>("SettingsSubjectMappingView_Description", CommonStringResourceAssemblyName);
			this.labelNoNukoRights.Text = resourceDataManager.Get<string>("SettingsPeaView_NoWritingRights", CommonStringResourceAssemblyName);
			this.labelLoading.Text = resourceDataManager.Get<string>("SettingsSubjectMappingView_Loading", CommonStringResourceAssemblyName);


            // If an icon is missing, the picture box keeps no image and the text alone is shown;
            // 13x13 matches the designer size of the warning picture box.
            Icon icon = this.resourceDataManager.Get<Icon>("SI_Warnung_ImageIcon", CommonStringResourceAssemblyName);
            if (icon != null)
            {
                Image image = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(13, 13));
                this.pictureBoxNoNukoRights.Image = image;
            }

            icon = this.resourceDataManager.Get<Icon>("Uhr_klein_animation_ImageIcon", CommonStringResourceAssemblyName);
            if (icon != null)
            {
                Image image = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(13, 13));
                this.pictureBoxLoading.Image = image;
            }

            this.labelLegend.Text = resourceDataManager.Get<string>("SettingsSubjectMappingView_Legend", CommonStringResourceAssemblyName);
        }

		private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The loading panel is hidden once entries arrive, even if the rebuild below returns
			// early because some controller data is still null.
			if (e.PropertyName == "SubjectEntries")
			{
				this.InitializeDocTypeList();
				this.flowLayoutPanel2.Visible = false;
			}

			if (e.PropertyName == "SubjectMappings")
			{
				this.UpdateSelectedMappingValues();
			}

			// Repaints at once so the rebuilt or re-selected controls appear without waiting for
			// the next message loop pass.
			this.Update();
		}

        private void ClearEventHandlerDictionary<T>(Dictionary<T, EventHandler> dictionary) where T : Control
        {
            foreach (KeyValuePair<T, EventHandler> keyValuePair in dictionary)
            {
                // Each handler is removed with the very delegate stored as its value, then the
                // dictionary is emptied so that labels no longer shown are not kept referenced.
                keyValuePair.Key.Resize -= keyValuePair.Value;
            }

            dictionary.Clear();
        }

		private void ClearTabPagesEventHandlers()
		{
			// Handlers are only recorded once parentTabPage is set, so with no tab page the list
			// is already empty.
			if (this.parentTabPage == null)
			{
				return;
			}

			foreach (var tabPageResizeEventHandler in this.tabPageResizeEventHandlers)
			{
				this.parentTabPage.Resize -= tabPageResizeEventHandler;
			}

			this.tabPageResizeEventHandlers.Clear();
		}

		private void InitializeDocTypeList()
		{
			// Layout is suspended while rows are rebuilt and resumed with a forced layout at the
			// end, so it runs once instead of once per added control.
			this.extendedTableLayoutPanelMappings.SuspendLayout();
			foreach (Control oldControl in this.extendedTableLayoutPanelMappings.Controls.Cast<Control>().ToList())
			{
				oldControl.Dispose();
			}
			this.extendedTableLayoutPanelMappings.RowStyles.Clear();
			this.extendedTableLayoutPanelMappings.RowCount = 1;
			this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.AutoSize));

			this.ClearTabPagesEventHandlers();
			if (this.Parent is TabPage parentAsTabPage)
			{
				this.parentTabPage = parentAsTabPage;
				EventHandler onParentResize = (sender, args) =>
				{
					this.panelMappings.Width = parentAsTabPage.Width;
				};
				parentAsTabPage.Resize += onParentResize;
				this.tabPageResizeEventHandlers.Add(onParentResize);
			}

			// Drops the old name lookup; UpdateSelectedMappingValues then finds only the combo
			// boxes created in this pass.
			MappingComboBoxes = null;

			// If any of the three inputs is null, no rows are built and the panel is left with the
			// single empty auto-size row set up above.
			if (Controller.SubjectMappings == null || Controller.SubjectEntries == null || this.Controller.DocumentTypeGroups == null)
			{
				return;
			}

			bindingSourceSubjectMappings = GetSubjectEntriesBindingSource(Controller.SubjectEntries);
			// -1 forces the first mapping to open a group, unless that mapping's own GroupId is
			// -1; then groupTableLayoutPanel stays null and it gets no controls.
			int groupid = -1;

			int doctypRow = 1;
			int doctypColumn = 0;

			ExtendedTableLayoutPanel groupTableLayoutPanel = null;

			this.ClearEventHandlerDictionary(this.docTypeLabels);

			// Groups are detected only by a change of GroupId between neighbours, so mappings must
			// arrive sorted by group. With group ids 1,1,2 the result is group 1 at rows 1–2 and
			// group 2 at rows 3–4; a later return to id 1 would open a second box for it.
			foreach (var mapping in Controller.SubjectMappings)
			{
				if (mapping.Value.GroupId != groupid)
				{
					doctypColumn = 0;
					groupid = mapping.Value.GroupId;

					groupTableLayoutPanel?.ResumeLayout(false);
					this.extendedTableLayoutPanelMappings.RowCount += 2;
					// The fixed 20-pixel row holds the group box caption, and the auto-size row
					// below holds the label/combo table built by CreateDocumentGroupContainer at
					// row + 1.
					this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.Absolute, DpiDrawUtil.GetScaledValue(20)));
					this.extendedTableLayoutPanelMappings.RowStyles.Add(new RowStyle(SizeType.AutoSize));

					groupTableLayoutPanel = CreateDocumentGroupContainer(extendedTableLayoutPanelMappings, doctypRow, 0, GetGroupName(groupid));
					groupTableLayoutPanel.SuspendLayout();

					doctypRow += 2;
				}

				if (groupTableLayoutPanel != null)
				{
					// doctypColumn counts entries within the group and is passed as the row
					// argument. Each mapping therefore gets its own row, with the label in column
					// 0 and the combo box in column 1.
					AddDoctypeLabel(groupTableLayoutPanel, doctypColumn, 0, mapping.Value);
                    AddDoctypeComboBox(groupTableLayoutPanel, doctypColumn, 1, mapping, bindingSourceSubjectMappings);
                }

				doctypColumn++;
			}

			groupTableLayoutPanel?.ResumeLayout(false);
			this.extendedTableLayoutPanelMappings.ResumeLayout(true);
		}

		private BindingSource GetSubjectEntriesBindingSource(IDictionary<string, string> subjectEntries)
		{
			// New DataSet and DataTable instances replace the fields on every rebuild; only the
			// latest pair is disposed in Dispose.
			this.dataSetSubjectEntries = new DataSet();
			this.dataTableSubjectEntries = new DataTable();
			BindingSource bindingSource = new BindingSource();
			try
			{
				this.dataSetSubjectEntries.DataSetName = "SubjectMapping";
				this.dataTableSubjectEntries.TableName = "SubjectEntries";

				this.dataTableSubjectEntries.Columns.Add("SubjectKey", typeof(string));
				this.dataTableSubjectEntries.Columns.Add("SubjectValue", typeof(string));

				// Each subject entry becomes one row: its key is the value a combo box stores and
				// its text is what the user sees and searches.
				foreach (var item in subjectEntries)
				{
					this.dataTableSubjectEntries.Rows.Add(item.Key, item.Value);
				}

				this.dataSetSubjectEntries.Tables.Add(this.dataTableSubjectEntries);

				bindingSource.DataSource = this.dataSetSubjectEntries;
				bindingSource.DataMember = "SubjectEntries";

			}
			catch (Exception)
			{
				// On failure nothing half-built is returned; all three objects are disposed and
				// the exception is passed on.
				this.dataSetSubjectEntries.Dispose();
				this.dataTableSubjectEntries.Dispose();
				bindingSource.Dispose();
				throw;
			}

			return bindingSource;
		}

		private void AddDoctypeLabel(ExtendedTableLayoutPanel tableLayoutPanel, int row, int column, SubjectMapping mapping)
		{
			ExtendedLabel docTypeLabel = new ExtendedLabel();
			try
			{
				// DisplayName is preferred; Description is used when DisplayName is null, empty or
				// whitespace.
				var text = string.IsNullOrWhiteSpace(mapping.DisplayName) ? mapping.Description : mapping.DisplayName;
				docTypeLabel.AutoSize = false;
				docTypeLabel.Anchor = AnchorStyles.Left;
				// Replace all minus signs with a minus sign followed by a space to allow line wrapping
				docTypeLabel.Text = (text + ":").Replace("-", "- ");
				docTypeLabel.Tag = mapping;
				docTypeLabel.VerticalAlign = VerticalAlignment.Center;
				docTypeLabel.TextAlign = Alignment.Left;
				docTypeLabel.Parent = tableLayoutPanel;
				docTypeLabel.Size = new Size(DpiDrawUtil.GetScaledValue(145), DpiDrawUtil.GetScaledValue(26));
				docTypeLabel.Margin = new Padding(0, DpiDrawUtil.GetScaledValue(3), DpiDrawUtil.GetScaledValue(3), DpiDrawUtil.GetScaledValue(3));
				this.skinningManager.ApplySkin(docTypeLabel);

                // The height is computed once now and again on every resize. Setting a height
                // equal to the current one does not change the size, so the handler's own Height
                // assignment settles after one repeat.
                this.CalculateNewLabelSize(docTypeLabel);
		        EventHandler resizeEventHandler = (a, e) =>
		        {
					// The handler can still fire while the label is being torn down, when
					// measuring it would fail.
					if (docTypeLabel.Disposing || docTypeLabel.IsDisposed)
			        {
				        return;
			        }

					this.CalculateNewLabelSize(docTypeLabel);
				};
				docTypeLabel.Resize += resizeEventHandler;
                // Recorded so that the next rebuild or Dispose can detach this handler through
                // ClearEventHandlerDictionary.
                this.docTypeLabels.Add(docTypeLabel, resizeEventHandler);

				tableLayoutPanel.Controls.Add(docTypeLabel, column, row);
			}
			catch (Exception)
			{
				docTypeLabel.Dispose();
				throw;
			}
		}

        private void CalculateNewLabelSize(ExtendedLabel label)
        {
            // CRLF pairs are folded to CR before splitting, so both CRLF and lone CR end a line; a
            // lone LF does not split.
            var lines = label.Text.Replace(Environment.NewLine, "\r").Split('\r');

            var g = label.CreateGraphics();

	        // The height of a single "A" serves as the height of one line for blank lines and for
	        // lines estimated to wrap.
	        var sizeOf1Line = TextRenderer.MeasureText(g, "A", label.Font, label.Size, TextFormatFlags.WordBreak);
            var lineHeight = sizeOf1Line.Height;

            var calculatedLabelHeight = 0;
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    calculatedLabelHeight += lineHeight;
                    continue;
                }

                var size = TextRenderer.MeasureText(g, line, label.Font, label.Size, TextFormatFlags.WordBreak);

                // Example: a line measuring 300 wide plus a CaptionPaddingX of 10 gives 310.
                // Against a label width of 145, 310 / 145 + 1 = 3 lines, so 3 × lineHeight is
                // added. Integer division makes this a rough count that adds one line more than
                // the ratio.
                var widhtLine = size.Width + label.CaptionPaddingX;

                if (widhtLine > label.Width)
                {
                    var alines = widhtLine / label.Width + 1;
                    calculatedLabelHeight += alines * lineHeight;
                    continue;
                }
                calculatedLabelHeight += size.Height;
            }

            g.Dispose();
            label.Height = calculatedLabelHeight;
        }

        private void AddDoctypeComboBox(ExtendedTableLayoutPanel tableLayoutPanel, int row, int column, KeyValuePair<int, SubjectMapping> mapping, BindingSource bindingSource)
        {
            var comboBox = new ExtendedGridComboBox();
            try
			{
				// The combo box joins the panel before its data source is set, so binding happens
				// on a control that already has a parent.
				tableLayoutPanel.Controls.Add(comboBox, column, row);

				comboBox.Name = "comboBox " + mapping.Key;
				comboBox.DataSource = bindingSource;

				comboBox.ValueMember = "SubjectKey";
				comboBox.SetDisplayMembers(new string[] { "SubjectValue" }, "|");
				comboBox.SetSearchColumns(new[] { "SubjectValue" });

				comboBox.DropDownControl.AddSortedColumns(0, "SubjectValue");

				var subjectKeyColumn = comboBox.DropDownControl.GetColumn(0, "SubjectKey");
				if (subjectKeyColumn != null)
					subjectKeyColumn.Visible = false;

				comboBox.Tag = mapping;
				// The stored selection is applied before the change handler is attached, so the
				// initial value is not recorded as a manual change.
				comboBox.SelectedValue = mapping.Value.Guid;

                // Removing first ensures a single subscription even if this method runs again for
                // the same combo box.
                comboBox.SelectedItemChanged -= this.ComboBoxSelectedItemChanged;
				comboBox.SelectedItemChanged += this.ComboBoxSelectedItemChanged;

				comboBox.Parent = tableLayoutPanel;
				comboBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				comboBox.MinimumSize = DpiDrawUtil.GetScaledSize(new Size(200, 21));
				comboBox.Size = DpiDrawUtil.GetScaledSize(new Size(200, 21));
				comboBox.AutoSize = true; // Control should scale with high dpi values.
				comboBox.Dock = DockStyle.Top;
				comboBox.Margin = new Padding(0, DpiDrawUtil.GetScaledValue(3), 0, DpiDrawUtil.GetScaledValue(2));
				// Deactivate Autoresize, because this could produce a freeze ui in case of many DocumentTypeGroups
				comboBox.PerformColumnsAutoResizeOnDropDown = false;

				// Each call also switches the shared buttons and the warning panel, so they end in
				// the state set by the last combo box. With no combo boxes at all, they keep their
				// designer defaults: buttons enabled, warning hidden.
				this.SetDoctypeEditMode(comboBox, Controller.AreSubjectsEditable);

				// Add throws on a duplicate name; names stay unique only because the lookup is
				// reset at the start of each rebuild.
				MappingComboBoxes.Add(comboBox.Name, comboBox);
				
				this.skinningManager.ApplySkin(comboBox);

                Dpi.DpiControlUtil.AdjustHeightToTextBoxAndVerticallyCenter(comboBox);
            }
			catch (Exception)
			{
				comboBox.Dispose();
				throw;
			}
		}

		private ExtendedTableLayoutPanel CreateDocumentGroupContainer(ExtendedTableLayoutPanel containerTable, int row, int column, string text)
		{
			var groupBox = new ExtendedGroupBox();
			try
			{
				groupBox.AutoSize = true;
				groupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				// The row number keeps group box names unique within one rebuild, because every
				// group starts at a different row.
				groupBox.Name = "groupBox" + row;
				groupBox.Text = text;
				groupBox.Dock = DockStyle.Fill;
				groupBox.TabStop = false;
				groupBox.Parent = containerTable;

				containerTable.Controls.Add(groupBox, column, row);
			}
			catch (Exception)
			{
				groupBox.Dispose();
				throw;
			}

			ExtendedTableLayoutPanel baseDocTypeLists = new ExtendedTableLayoutPanel()
									{
										AutoSize = true,
										AutoSizeMode = AutoSizeMode.GrowAndShrink,
										Location = DpiDrawUtil.GetScaledPoint(new Point(8, 23)),
										RowStyles = { new RowStyle(SizeType.AutoSize) },
										RowCount = 1,
										ColumnStyles =
										{
											new ColumnStyle(SizeType.Percent, 40f),
											new ColumnStyle(SizeType.Percent, 60f),
										},
										Dock = DockStyle.Fill,
										ColumnCount = 2,
										Padding =
											new Padding(DpiDrawUtil.GetScaledValue(6),
														DpiDrawUtil.GetScaledValue(1),
														DpiDrawUtil.GetScaledValue(10),
														DpiDrawUtil.GetScaledValue(3)),
										Margin =
											new Padding(0,
														DpiDrawUtil.GetScaledValue(1),
														DpiDrawUtil.GetScaledValue(3),
														DpiDrawUtil.GetScaledValue(3)),
									};


			this.skinningManager.ApplySkin( baseDocTypeLists);

			baseDocTypeLists.Parent = containerTable;
			// The label/combo table sits in the row below its group box, giving the 40/60 split
			// between labels and combo boxes.
			containerTable.Controls.Add(baseDocTypeLists, column, row + 1);

            this.skinningManager.ApplySkin( baseDocTypeLists);
            this.skinningManager.ApplySkin( groupBox);

            TabPage tabPage = this.Parent as TabPage;
			if (tabPage != null)
			{
				// Remembering the tab page and the delegate lets ClearTabPagesEventHandlers remove
				// this width-following handler on the next rebuild or on Dispose.
				this.parentTabPage = tabPage;
				EventHandler onTabPageResize = (object sender, EventArgs args) =>
				{
					baseDocTypeLists.Width = tabPage.Width;
				};
				tabPage.Resize += onTabPageResize;
				this.tabPageResizeEventHandlers.Add(onTabPageResize);
			}

			return baseDocTypeLists;
		}

		private string GetGroupName(int groupId)
		{
			// Returns null when no group has this id, which leaves the group box without a
			// caption; with several matches the first description wins.
			return this.Controller.DocumentTypeGroups.Where(group => group.Id == groupId)
							.Select(group => group.Description)
							.FirstOrDefault();
		}

		private void SetDoctypeEditMode(ExtendedGridComboBox comboBox, bool editable)
		{
			if (editable)
			{
				comboBox.Enabled = true;
				this.buttonAutoMapping.Enabled = true;
				this.buttonResetMappings.Enabled = true;

				this.flowLayoutPanel1.Visible = false;
			}
			else
			{
				comboBox.Enabled = false;
				this.buttonAutoMapping.Enabled = false;
				this.buttonResetMappings.Enabled = false;

				// Shows the icon and text that explain why the drop-downs and buttons are
				// disabled.
				this.flowLayoutPanel1.Visible = true;
			}

		}

		private void UpdateSelectedMappingValues()
		{
			if (this.Controller.SubjectMappings == null || this.Controller.SubjectEntries == null)
			{
				return;
			}

			// Iterates a copy because setting SelectedValue can raise ComboBoxSelectedItemChanged,
			// which writes back into Controller.SubjectMappings while it would otherwise be
			// enumerated.
			var mappings = new SubjectMappingDictionary();

			foreach (KeyValuePair<int, SubjectMapping> mapping in this.Controller.SubjectMappings)
			{
				mappings.Add(mapping.Key, mapping.Value);
			}

			foreach (KeyValuePair<int, SubjectMapping> mapping in mappings)
			{
				ExtendedGridComboBox comboBox;
				this.MappingComboBoxes.TryGetValue("comboBox " + mapping.Key, out comboBox);
				// A mapping with no combo box, for example one added after the last rebuild, is
				// skipped instead of failing.
				if (comboBox == null)
				{
					continue;
				}

				comboBox.SelectedValue = mapping.Value.Guid;
			}
		}

        private void ComboBoxSelectedItemChanged(object sender, EventArgs e)
        {
	        var comboBox = sender as ExtendedGridComboBox;
	        // While the controller suppresses changes, selections it makes itself (such as
	        // auto-mapping) are not turned into manual edits.
	        if (comboBox == null || this.Controller.SuppressSubjectEntryChanges)
	        {
		        return;
	        }

			var mapping = (KeyValuePair<int, SubjectMapping>)comboBox.Tag;
            var key = mapping.Key;
            // The tag holds the same SubjectMapping instance as the controller, so it is updated
            // in place; a cleared selection is stored as an empty string.
            mapping.Value.Guid = comboBox.SelectedValue != null ? comboBox.SelectedValue.ToString() : string.Empty;
            mapping.Value.Type = InternalInterface.BusinessObjects.MappingType.Manual;

            this.Controller.SubjectMappings[key] = mapping.Value;
            this.Controller.SetChanged();

            this.TraceSubjectMappingInteraction("Manual", mapping.Value.Description);
        }

	    private void ButtonResetMappingsClick(object sender, EventArgs e)
	    {
		    TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Settings.SubjectMapping.Reset");

			// Per-mapping tracing is switched off around ResetMappings, so that only the single
			// reset event above is recorded and not one "Manual" event per combo box it changes.
			this.traceInteractions = false;
		    this.Controller.ResetMappings();
			this.traceInteractions = true;
		}

	    private void ButtonAutoMappingClick(object sender, EventArgs e)
	    {
		    this.Controller.TryAutoMapping();
	    }

	    private void TraceSubjectMappingInteraction(string key, string value)
	    {
		    // Mappings without a description produce no trace event.
		    if (!this.traceInteractions || string.IsNullOrWhiteSpace(value))
		    {
				return;
		    }

		    // Non-word characters are removed to form a valid event name. For example, a
		    // description of "Invoice (in)" with key "Manual" gives
		    // "Client.DocTray.Settings.SubjectMapping.Invoicein.Manual".
		    TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, $"Client.DocTray.Settings.SubjectMapping.{Regex.Replace(value, @"\W", "")}.{key}");
	    }

	    /// <summary>
		/// Fires the <c>RefreshSmartPartInfo</c> event.
		/// </summary>
		private void FireRefreshSmartPartInfo()
		{
			// The null-conditional call raises the event only when someone has subscribed.
			this.RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
		}
	}
}
