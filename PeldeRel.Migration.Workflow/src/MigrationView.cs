/*
 * Lets an administrator run the migration as a whole, as single steps, as a follow-up run for
 * missing documents or as a delta run. Full, delta and follow-up runs go through a delegate's
 * BeginInvoke, so the work runs on a thread-pool thread. A WinForms timer refreshes the status
 * strip every ten seconds, and the completion callback reports the end state. Single steps run
 * synchronously on the UI thread and mark their button blue while running and aquamarine once
 * done. The option controls are two-way bound to the controller and its SchedulerSettings through
 * bindingSource. Mappings are restored from SettingsPath on load and stored there again when the
 * view loses focus.
 */
using System;
using Torderel.Framework.PresentationModel.SmartParts;
using System.IO;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;
using System.Windows.Forms;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Workflow.Properties;
using Torderel.Framework.ObjectBuilder;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;

namespace PeldeRel.Migration.Workflow
{
	using Torderel.Framework.Windows.Controls;

	/// <summary>
	/// Darstellung der Migration als SmartPart
	/// </summary>
	[SmartPart("MigrationView")]
	public partial class MigrationView : UserControl, ISmartPartInfoProvider
	{
		/// <summary>
		/// Marks a step that has ended, whether or not it succeeded; ResetButtonColor recognises
		/// only this colour and _backColorRunningMethod when clearing buttons.
		/// </summary>
		private readonly Color _backColorFinishedMethod = Color.Aquamarine;
		/// <summary>
		/// Marks a step in progress; handlers set it before calling the work item and replace it
		/// with _backColorFinishedMethod afterwards.
		/// </summary>
		private readonly Color _backColorRunningMethod = Color.CornflowerBlue;

		/// <summary>
		/// Combined with SettingsPath in ShowMigrationFinishedMessage, so the file ends up at
		/// ImportPath\MigrationSettings\SchedulerSettings.xml.
		/// </summary>
		private const string SettingsFileName = "SchedulerSettings.xml";

		/// <summary>
		/// Backing field of Controller; the setter of Controller keeps the PropertyChanged
		/// subscription in step with this field.
		/// </summary>
		private MigrationController _migrationViewController;

		/// <summary>
		/// Initializes a new instance of the <see cref="MigrationView"/> class.
		/// </summary>
		/// <param name="controller">The controller.</param>
		public MigrationView([Dependency]MigrationController controller)
		{
			// Assigned before InitializeComponent so the controller's PropertyChanged subscription
			// exists from the start; the binding source only gets the controller as data source
			// later, in OnLoad.
			this.Controller = controller;

			InitializeComponent();
			
			// _advanced starts as true, so this first toggle collapses rows 3 to 17 and the view
			// opens in its compact form.
			this.ToggleAdvanced();
			// Gives the parallelism box a starting value of the machine's logical processor count,
			// for example "8" on an eight-core machine; OnLoad later binds the box to
			// SchedulerSettings.ThreadCount.
			tbParallelitaet.Text = Environment.ProcessorCount.ToString(CultureInfo.CurrentCulture);

			// Overrides the designer setting, which sets ShowInTaskbar to false.
			windowSmartPartInfo1.ShowInTaskbar = true;

		}

		/// <summary>
		/// Registered on the parent form in OnLoad. It ends every running process named
		/// ExportDocuments on this machine; ProcessName carries no ".exe" suffix, so this matches
		/// an ExportDocuments.exe image.
		/// </summary>
		private void ParentFormOnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			foreach (Process p in Process.GetProcesses())
			{
				if (p.ProcessName == "ExportDocuments")
				{
					p.Kill();
				}
			}

			if (this.ParentForm != null)
			{
				// Detaches the handler so the same form does not call it again after this first
				// close request.
				this.ParentForm.Closing -= this.ParentFormOnClosing;
			}
		}

		#region ISmartPartInfoProvider Members

		/// <summary>
		/// Gets the smart part info.
		/// </summary>
		/// <param name="smartPartInfoType">Type of the smart part info.</param>
		/// <returns></returns>
		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// Delegates to the designer's infoProvider, which holds windowSmartPartInfo1: a modal,
			// centred window titled Migration.
			return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
		}

		/// <summary>
		/// Occurs when [refresh smart part info].
		/// </summary>
		public event EventHandler RefreshSmartPartInfo;

		/// <summary>
		/// Fires the refresh smart part info.
		/// </summary>
		private void FireRefreshSmartPartInfo()
		{
			// The event field is null while nobody has subscribed, so raising it unchecked would
			// throw NullReferenceException.
			if (this.RefreshSmartPartInfo != null)
			{
				this.RefreshSmartPartInfo(this, EventArgs.Empty);
			}
		}
		#endregion

		#region dependencies
		/// <value>
		/// The migration view controller.
		/// </value>
		public MigrationController Controller
		{
			get
			{
				return this._migrationViewController;
			}
			set
			{
				// Assigning the same instance again returns early; otherwise the handler would be
				// added a second time and run twice per change.
				if (this._migrationViewController == value)
				{
					return;
				}
				// Unhooks the old controller so it no longer keeps this view alive or calls into
				// it.
				if (this._migrationViewController != null)
				{
					this._migrationViewController.PropertyChanged -= this.ControllerPropertyChanged;
				}

				this._migrationViewController = value;

				// Null is accepted and leaves the view with no controller subscription; members
				// that dereference Controller would then throw.
				if (this._migrationViewController == null)
				{
					return;
				}

				this._migrationViewController.PropertyChanged += this.ControllerPropertyChanged;

			}
		}

		private void ControllerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The handler only traces the change. Controls update through bindingSource and
			// through UpdateUi calls from the timer and the step handlers.
			using (Tracer.TraceMethod(Level.All, "PeldeRel.Migration", this, sender, e))
			{
			}

		}

		/// <value>
		/// The current workItem.
		/// </value>
		public IMigrationWorkItem MigrationWorkItem { get; internal set; }

		#endregion

		#region GUI
		/// <summary>
		/// Clears the colours of earlier single steps, then starts the background run and refreshes
		/// the status strip right away.
		/// </summary>
		private void btStartMigration_Click(object sender, EventArgs e)
		{
			this.ResetButtonColor();
			this.StartMigration();
			this.UpdateUi();
		}

		/// <summary>
		/// Sets up a full run: admin check, UI reset, polling timer, step-finished subscription,
		/// then an asynchronous call of AsyncMigration whose completion callback is
		/// OnMigrationFinished.
		/// </summary>
		private void StartMigration( )
		{
			try
			{
				// Checked before any state changes; a user who is not an administrator gets an
				// error box and nothing is started.
				if (this.MigrationWorkItem.CheckCurrentUserIsAdmin() == false)
				{
					MessageBox.Show(String.Format(
					                CultureInfo.CurrentUICulture,
					                "Der angemeldete Benutzer ist kein Administrator in der Nutzungskontrolle.{0}{0}Bitte melden Sie sich für die Migration der Dokumente mit einem Administrator der Nutzungskontrolle an.", 
					                Environment.NewLine), 
					                "Migration der Dokumente", 
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.Error);
					return;
				}

				this.ResetButtons();


				// button1.Text is also bound to MigrationStatusText, so this direct text holds
				// only until the controller raises a change for that property.
				this.button1.Text = "Starting ...";
				this.UpdateUi();

				// Polls every 10000 ms, that is every ten seconds. Tick runs on the UI thread,
				// calls UpdateUi, and disposes the timer once _asyncResult is null again.
				this._timer?.Dispose();
				this._timer = new Timer();
				this._timer.Tick += this.OnTimerOnTick;
				this._timer.Interval = 10000;
				this._timer.Start();


				// Gives an extra UI refresh after each finished step besides the ten-second tick;
				// OnMigrationFinished removes this subscription again.
				this._migrationViewController.SchedulerSettings.MigrationStepFinished += this.SchedulerSettings_MigrationStepFinished;

				// The delegate is kept in a field because EndInvoke must be called on the same
				// delegate. BeginInvoke queues AsyncMigration on a thread-pool thread, and
				// _asyncResult stays non-null while the run is active.
				this._asyncMigration = this.AsyncMigration;
				this._asyncResult = this._asyncMigration.BeginInvoke(this._migrationViewController.SchedulerSettings,
				                                                     new AsyncCallback(this.OnMigrationFinished), this);
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				// Non-system exceptions raised while setting up the run are turned into the
				// MigrationBreak state; system exceptions pass on to the caller.
				this.BreakMigrationWithException(ex);
			}
		}



		/// <summary>
		/// Raised by the scheduler settings after each migration step while a full or follow-up run
		/// is subscribed.
		/// </summary>
		private void SchedulerSettings_MigrationStepFinished(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action(this.UpdateUi));
				return;
			}
			this.UpdateUi();
		}

		private void OnTimerOnTick(object o, EventArgs args)
		{
			try
			{
				// A null _asyncResult means no full, delta or follow-up run is pending. The timer then stops,
				// unhooks its handler and is disposed, and the scroll panel is enabled again.
				if (this._asyncResult == null)
				{
					if (this._timer != null)
					{
						this._timer.Stop();
						this._timer.Tick -= this.OnTimerOnTick;
						this._timer.Dispose();
						this._timer = null;
					}

					this.tableLayoutPanelScroll.Enabled = true;
				}

				// Runs on every tick, including the last one, so the final durations are shown
				// once the run has ended.
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
			}
		}

		/// <summary>
		/// Puts the shared settings into MigrationBreak with error code Programmablauf, so a later
		/// ShowMigrationFinishedMessage shows the error box. It also resets the start button text
		/// and sets the process label to "Abgebrochen !".
		/// </summary>
		private void BreakMigrationWithException(Exception ex)
		{
			this.Controller.MigrationWorkItem.SchedulerSettings.MigrationState = EnumMigrationState.MigrationBreak;
			this.Controller.MigrationWorkItem.SchedulerSettings.MigrationErrorCode = EnumMigrationErrorCode.Programmablauf;

			Tracer.Error("PeldeRel.Migration", ex, "Migration abgebrochen");
			this.Controller.MigrationStatusText = "Migration Starten";
			this.Controller.Processes = "Abgebrochen !";
		}

		/// <summary>
		/// Runs on a thread-pool thread. Non-system exceptions from Migrate are caught here, so
		/// EndInvoke in OnMigrationFinished does not rethrow them; the failure shows up as
		/// MigrationBreak instead.
		/// </summary>
		private void AsyncMigration(ISchedulerSettings settings)
		{
			try
			{
				this.MigrationWorkItem.Migrate();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				this.BreakMigrationWithException(ex);
			}
		}
		/// <summary>
		/// Completion callback; it is raised on the thread-pool thread that ran AsyncMigration and
		/// passed on to the UI thread. EndInvoke completes the asynchronous call, and clearing
		/// _asyncResult lets the next timer tick stop the timer.
		/// </summary>
		private void OnMigrationFinished(IAsyncResult ar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(this.OnMigrationFinished), ar);
				return;
			}
			this._asyncMigration.EndInvoke(ar);
			this._asyncResult = null;

			this.ShowMigrationFinishedMessage();

			this._migrationViewController.SchedulerSettings.MigrationStepFinished -= this.SchedulerSettings_MigrationStepFinished;
		}




		
		/// <summary>
		/// Imports in a fixed order: the archive index with ImportIndex(false, false) only when
		/// ImportArchive is set, then the Knigge entries always, then the document index with
		/// ImportIndex(true, false) only when ImportBeleg is set. The scheduler settings are
		/// written only when all of these succeed.
		/// </summary>
		private void btImportIndex_Click(object sender, EventArgs e)
		{
			this.btImportIndex.BackColor = this._backColorRunningMethod;

			try
			{
				if (this._migrationViewController.SchedulerSettings.ImportArchive)
				{
					this.MigrationWorkItem.ImportIndex(false, false);
				}

				this.MigrationWorkItem.ImportKnigge();

				if (this._migrationViewController.SchedulerSettings.ImportBeleg)
				{
					this.MigrationWorkItem.ImportIndex(true, false);
				}

				this.UpdateUi();
                this.WriteSchedulerSettings();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}

			// Reached after an error too, so the finished colour means only that the step has
			// ended.
			this.btImportIndex.BackColor = this._backColorFinishedMethod;
		}

		/// <summary>
		/// Imports users, clients, BO data and employees in that order. It then stores the
		/// OrgScopes and AppSignatures mappings directly under the import path, not under
		/// SettingsPath.
		/// </summary>
		private void btImportClients_Click(object sender, EventArgs e)
		{
			this.btImportClients.BackColor = this._backColorRunningMethod;

			try
			{
			    this.MigrationWorkItem.ImportUsers();
				this.MigrationWorkItem.ImportClients();
				this.MigrationWorkItem.ImportBoData();
				this.MigrationWorkItem.ImportEmployees();

				XmlImport.StoreMapping(MigrationMappingType.OrgScopes, this._migrationViewController.MigrationWorkItem.ImportPath);
				XmlImport.StoreMapping(MigrationMappingType.AppSignatures, this._migrationViewController.MigrationWorkItem.ImportPath);

				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}

			this.btImportClients.BackColor = this._backColorFinishedMethod;
		}

		private void btImportDocuments_Click(object sender, EventArgs e)
		{
			this.btImportDocuments.BackColor = this._backColorRunningMethod;

			try
			{
				// Passes the shared scheduler settings, so the block size, thread count and
				// document flags bound to the option controls apply to this import.
				this.MigrationWorkItem.ImportDocuments(this._migrationViewController.SchedulerSettings);
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}

			this.btImportDocuments.BackColor = this._backColorFinishedMethod;
		}

		private void btExportIndex_Click(object sender, EventArgs e)
		{
			this.btExportIndex.BackColor = this._backColorRunningMethod;

			try
			{
				this.MigrationWorkItem.ExportIndex();
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}

			this.btExportIndex.BackColor = this._backColorFinishedMethod;
		}

		private void btExportClients_Click(object sender, EventArgs e)
		{
			this.btExportClients.BackColor = this._backColorRunningMethod;

			try
			{
				// Exports clients, BO data, users and employees in that order; the first failure
				// skips the rest and shows an error box.
				this.MigrationWorkItem.ExportClients();
				this.MigrationWorkItem.ExportBoData();
				this.MigrationWorkItem.ExportUsers();
				this.MigrationWorkItem.ExportEmployees();

				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}

			this.btExportClients.BackColor = this._backColorFinishedMethod;
		}

		private void btExportDocuments_Click(object sender, EventArgs e)
		{
			this.btExportDocuments.BackColor = this._backColorRunningMethod;

			try
			{
				// Both counters go up before the export, so each click writes a new block. For
				// example, LastBlockNumber 5 becomes 6, and tbPaketId shows 6 through its binding.
				// The increment stays even if the export then fails.
				this._migrationViewController.SchedulerSettings.LastBlockNumberStart++;
				this._migrationViewController.SchedulerSettings.LastBlockNumber++;
				this.MigrationWorkItem.ExportDocumentXmlMetadata(this._migrationViewController.SchedulerSettings);
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}

			this.btExportDocuments.BackColor = this._backColorFinishedMethod;
			this.UpdateUi();
		}

		/// <summary>
		/// Walks the control tree depth-first, starting at this view when root is null, and
		/// recurses before the Button test so buttons inside nested panels are reached. Only
		/// buttons with one of the two status colours go back to SystemColors.Control; the
		/// Info-coloured utility buttons keep their colour.
		/// </summary>
		public void ResetButtonColor(Control root = null)
		{
			foreach (Control control in (root ?? this).Controls)
			{
				this.ResetButtonColor(control);
				var button = control as Button;
				if (button == null)
				{
					continue;
				}
				if (button.BackColor == this._backColorFinishedMethod || button.BackColor == this._backColorRunningMethod)
				{
					button.BackColor = SystemColors.Control;
				}
			}
		}


		private void btErweitert_Click(object sender, EventArgs e)
		{
			this.ToggleAdvanced();
		}

		/// <summary>
		/// True means the advanced rows are currently shown; it starts true so the constructor's
		/// call collapses them.
		/// </summary>
		private Boolean _advanced = true;
		/// <summary>
		/// Collapsing sets rows 3 to 17 of tableLayoutPanelScroll to height 0 and hides the
		/// revisions box. Expanding gives rows 2 to 17 a height of 43, except row 14 with
		/// labelSummary, which gets 150. The row indexes match the designer's cell positions, so
		/// moving controls in the designer means changing these numbers.
		/// </summary>
		private void ToggleAdvanced()
		{
			if (this._advanced)
			{
				this.ResetButtons();
				this.tableLayoutPanelScroll.RowStyles[17].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[16].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[15].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[14].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[13].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[12].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[11].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[10].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[9].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[8].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[7].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[6].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[5].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[4].Height = 0;
				this.tableLayoutPanelScroll.RowStyles[3].Height = 0;
				this.extendedTextBoxRevisionen.Visible = false;
				this._advanced = false;
			}
			else
			{
				this.tableLayoutPanelScroll.RowStyles[17].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[16].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[15].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[14].Height = 150;
				this.tableLayoutPanelScroll.RowStyles[13].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[12].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[11].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[10].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[9].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[8].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[7].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[6].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[5].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[4].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[3].Height = 43;
				this.tableLayoutPanelScroll.RowStyles[2].Height = 43;
				this.extendedTextBoxRevisionen.Visible = true;
				this._advanced = true;
			}



		}

		/// <summary>
		/// Sets every step button back to the default colour and the four utility buttons to
		/// SystemColors.Info. ResetButtonColor does not match Info, so those four keep their
		/// colour.
		/// </summary>
		private void ResetButtons()
		{
			this.btExportIndex.BackColor = SystemColors.Control;
			this.btExportDocuments.BackColor = SystemColors.Control;
			this.btExportClients.BackColor = SystemColors.Control;
			this.btExportFiles.BackColor = SystemColors.Control;
			this.btExportDeleted.BackColor = SystemColors.Control;
			this.btExportDatenqualitaet.BackColor = SystemColors.Control;
			this.btnExportImportSingleDocument.BackColor = SystemColors.Control;
			this.btnExportImportSingleBeleg.BackColor = SystemColors.Control;

			this.btImportIndex.BackColor = SystemColors.Control;
			this.btImportClients.BackColor = SystemColors.Control;
			this.btImportDocuments.BackColor = SystemColors.Control;
			this.btImportDeleted.BackColor = SystemColors.Control;
			this.btImportDatenqualitaet.BackColor = SystemColors.Control;
			this.buttonImportKnigge.BackColor = SystemColors.Control;
			this.buttonOpenImportFolder.BackColor = SystemColors.Info;
			this.buttonOpenLogPath.BackColor = SystemColors.Info;
			this.buttonOpenMissingDocList.BackColor = SystemColors.Info;
			this.buttonResetImportPath.BackColor = SystemColors.Info;
		}

		/// <summary>
		/// Unlike the other steps, the finished colour is set only on success; after an error the
		/// button stays in the running colour.
		/// </summary>
		private void btExportFiles_Click(object sender, EventArgs e)
		{
			try
			{
				this.btExportFiles.BackColor = this._backColorRunningMethod;

				this.MigrationWorkItem.ExportDocuments(this._migrationViewController.SchedulerSettings);

				this.btExportFiles.BackColor = this._backColorFinishedMethod;
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}


		}

		/// <summary>
		/// Refreshes the status strip from the current run's statistics. Total duration uses
		/// "dd.hh:mm:ss", so 1 day 2 h 3 min 4 s shows as "01.02:03:04"; export and import use
		/// "d.hh:mm:ss", which gives "1.02:03:04". The ratio uses "F2", so 1.5 shows as "1.50", or
		/// "1,50" under German culture.
		/// </summary>
		private void UpdateUi()
		{
			this.toolStripStatusLabel1.Text =
			    this.SchedulerSettings.GetStatistics().GetCurrentRun().Duration.ToString(@"dd\.hh\:mm\:ss", CultureInfo.CurrentCulture);

			this.toolStripStatusLabel2.Text = "Exp: " + this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport.ToString(@"d\.hh\:mm\:ss", CultureInfo.CurrentCulture);
			this.toolStripStatusLabel3.Text = "Imp: " + this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationImport.ToString(@"d\.hh\:mm\:ss", CultureInfo.CurrentCulture);

			this.toolStripStatusLabel4.Text = "Exp/Imp: " + this.SchedulerSettings.GetStatistics().GetCurrentRun().FactorExportToImport.ToString("F2", CultureInfo.CurrentCulture);
			this.toolStripStatusLabel5.Text = this.Controller.Processes;

			// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum,
			// which is 0 to 100 by default on this designer-created bar.
			this.progressBar2.Value = this.SchedulerSettings.GetProgressCurrentPass();

		}

		/// <summary>
		/// Cached settings folder; it is computed on the first access that finds it empty.
		/// </summary>
		private string _settingsPath;
		/// <summary>
		/// Resolves to ImportPath\MigrationSettings and creates the folder on any access where it
		/// is missing. After the first access, changes to ImportPath no longer reach this path.
		/// </summary>
		public string SettingsPath
		{
			get
			{
				if (String.IsNullOrEmpty(this._settingsPath))
				{
					this._settingsPath =
					    Path.Combine(this._migrationViewController.MigrationWorkItem.ImportPath, "MigrationSettings");
				}
				if (!Directory.Exists(this._settingsPath))
				{
					Directory.CreateDirectory(this._settingsPath);
				}

				return this._settingsPath;
			}
		}

		private ISchedulerSettings SchedulerSettings
		{
			get { return this._migrationViewController.SchedulerSettings; }
		}

		/// <summary>
		/// Mappings are restored before base.OnLoad raises Load. The data source must be set before
		/// InitDatabindings, because every binding there goes through bindingSource. Without a
		/// parent form no Closing handler is registered, so ExportDocuments processes are not ended
		/// on close.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			XmlImport.RestoreAllStoredMappings(this.SettingsPath);

			base.OnLoad(e);
			this.bindingSource.DataSource = this._migrationViewController;

			this.InitDatabindings();

			this.UpdateUi();

			if (this.ParentForm != null)
			{
				this.ParentForm.Closing += this.ParentFormOnClosing;
			}
		}

		/// <summary>
		/// All bindings are two-way with formatting off and write back on every property change.
		/// Paths such as "SchedulerSettings.BlockSize" go through the controller's
		/// SchedulerSettings property. Each ID box's Enabled is bound to its source's import flag,
		/// so unchecking cbArchiv disables tbIdArchive.
		/// </summary>
		private void InitDatabindings()
		{
			this.buttonOpenMissingDocList.DataBindings.Add("Text", this.bindingSource, "TextMissingDocsButton", false,
			                                               DataSourceUpdateMode.OnPropertyChanged);

			this.extendedTextBoxDokumente.DataBindings.Add("Text", this.bindingSource, "CurrentDocumentCountDms", false,
			                                               DataSourceUpdateMode.OnPropertyChanged);
			this.extendedTextBoxTime.DataBindings.Add("Text", this.bindingSource, "DocumentsPerHour", false,
			                                          DataSourceUpdateMode.OnPropertyChanged);
			this.extendedTextBoxRevisionen.DataBindings.Add("Text", this.bindingSource, "Revisions", false,
			                                                DataSourceUpdateMode.OnPropertyChanged);
			this.labelSummary.DataBindings.Add("Text", this.bindingSource, "Summary", false, DataSourceUpdateMode.OnPropertyChanged);

			// Lets the controller change the start button's caption, for example back to
			// "Migration Starten" after a run ends.
			this.button1.DataBindings.Add("Text", this.bindingSource, "MigrationStatusText", false,
			                              DataSourceUpdateMode.OnPropertyChanged);

			// Bound to Progress; ShowMigrationFinishedMessage also sets this value directly after
			// resetting the progress to 0.
			this.progressBar1.DataBindings.Add("Value", this.bindingSource, "Progress", false, DataSourceUpdateMode.OnPropertyChanged);
			
			this.cbDeleteIndex.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.DeleteFilingPlan", false,
			                                    DataSourceUpdateMode.OnPropertyChanged);
            this.cbNachtrafo.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.Nachtrafo", false,
			                                  DataSourceUpdateMode.OnPropertyChanged);
			
			this.cbArchiv.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.ImportArchive", false,
			                               DataSourceUpdateMode.OnPropertyChanged);
			this.tbIdArchive.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.NextDocumentIdClassicArchive", false,
			                                  DataSourceUpdateMode.OnPropertyChanged);
			this.tbIdArchive.DataBindings.Add("Enabled", this.bindingSource, "SchedulerSettings.ImportArchive", false,
			                                  DataSourceUpdateMode.OnPropertyChanged);
            
			this.cbBeleg.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.ImportBeleg", false,
			                              DataSourceUpdateMode.OnPropertyChanged);
			this.tbIdBeleg.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.NextDocumentIdClassicBeleg", false,
			                                DataSourceUpdateMode.OnPropertyChanged);
			this.tbIdBeleg.DataBindings.Add("Enabled", this.bindingSource, "SchedulerSettings.ImportBeleg", false,
			                                DataSourceUpdateMode.OnPropertyChanged);
            
			this.cbKammer.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.ImportKammer", false,
				DataSourceUpdateMode.OnPropertyChanged);
			this.tbIdKammer.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.NextDocumentIdClassicKammer", false,
				DataSourceUpdateMode.OnPropertyChanged);
			this.tbIdKammer.DataBindings.Add("Enabled", this.bindingSource, "SchedulerSettings.ImportKammer", false,
				DataSourceUpdateMode.OnPropertyChanged);

			this.cbUnternehmen.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.ImportUnternehmen", false,
				DataSourceUpdateMode.OnPropertyChanged);
			this.tbUnternehmen.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.NextDocumentIdClassicArchive", false,
				DataSourceUpdateMode.OnPropertyChanged);
			this.tbUnternehmen.DataBindings.Add("Enabled", this.bindingSource, "SchedulerSettings.ImportUnternehmen", false,
				DataSourceUpdateMode.OnPropertyChanged);

			// Block size, thread count, timeout and last block number are typed as text; the
			// binding converts them to the property types without formatting.
			this.tbCount.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.BlockSize", false,
			                              DataSourceUpdateMode.OnPropertyChanged);
			this.tbParallelitaet.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.ThreadCount", false,
			                                      DataSourceUpdateMode.OnPropertyChanged);
			this.tbTimeout.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.TimeoutExportProcess", false,
			                                DataSourceUpdateMode.OnPropertyChanged);
			this.tbPaketId.DataBindings.Add("Text", this.bindingSource, "SchedulerSettings.LastBlockNumber", false,
			                                DataSourceUpdateMode.OnPropertyChanged);
			this.cbClearDeleted.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.ClearDeleteTable", false,
			                                     DataSourceUpdateMode.OnPropertyChanged);
			this.cbExportFiles.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.ExportFiles", false,
			                                    DataSourceUpdateMode.OnPropertyChanged);

			this.cbExportRevisions.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.MigrateRevisions", false,
			                                        DataSourceUpdateMode.OnPropertyChanged);

			this.checkBoxDontDeleteMediaFiles.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.DontDeleteMediaFiles", false,
																DataSourceUpdateMode.OnPropertyChanged);
			this.checkBoxDontDeleteMediaDataFiles.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.DeleteLastMediaFiles", false,
                                                                DataSourceUpdateMode.OnPropertyChanged);

			this.checkBoxCreateTasks.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.CreateTasks", false,
																DataSourceUpdateMode.OnPropertyChanged);
			this.cbMigrateDocumentsWithBlackmarker.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.MigrateDocumentsWithBlackmarker", false,
																DataSourceUpdateMode.OnPropertyChanged);
			this.cbDatenqualitaetAndLogbook.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.DatenqualitaetAndLogbook", false,
																DataSourceUpdateMode.OnPropertyChanged);

			this.cbAnnotations.DataBindings.Add("Checked", this.bindingSource, "SchedulerSettings.MigrateAnnotations", false,
				DataSourceUpdateMode.OnPropertyChanged);
		}

		/// <summary>
		/// Replaces the Knigge entries: it deletes every entry that GetKnigge returns for
		/// String.Empty, then saves each entry read from the chosen XML file. Deleting comes first,
		/// so if reading the file fails the deleted entries stay deleted. Cancelling the dialog
		/// changes nothing.
		/// </summary>
		private void buttonImportKnigge_Click(object sender, EventArgs e)
		{
			FileDialog fileDialog = new OpenFileDialog();
			try
			{
				if (fileDialog.ShowDialog() == DialogResult.OK)
				{
					// The cast throws InvalidCastException when the work item is not a UIWorkItem;
					// the catch-all below shows it in an error box.
					IKniggeManager kniggeManager = ((UIWorkItem)this.MigrationWorkItem).Services.Get<IKniggeManager>();

					// Alle Eintäge löschen
					foreach (var knigge in kniggeManager.GetKnigge(String.Empty))
						kniggeManager.Delete(knigge);

					// Import aus fileName
					foreach (IKnigge knigge in kniggeManager.ReadKniggeListFromXml(fileDialog.FileName))
						kniggeManager.SaveKnigge(knigge);
					MessageBox.Show(
						Resource.MigrationView_buttonImportKnigge_Click_Der_Import_wurde_erfolgreich_abgeschlossen,
						Resource.MigrationView_buttonImportKnigge_Click_Knigge_Import, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				this.UpdateUi();

			}
			catch (Exception ex)
			{
				// This handler catches every exception type, while the step handlers filter out
				// system exceptions.
				MessageBox.Show(ex.ToString(),
				                Resource.MigrationView_buttonImportKnigge_Click_Fehler_beim_Import_der_Knigge_Einträge, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The dialog is disposed in finally, so this also happens after an error or a
				// cancel.
				fileDialog.Dispose();
			}
		}

		private void btExportDeleted_Click(object sender, EventArgs e)
		{
			this.btExportDeleted.BackColor = this._backColorRunningMethod;
			try
			{
				this.MigrationWorkItem.ExportDeleted();
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}
			this.btExportDeleted.BackColor = this._backColorFinishedMethod;
		}

		private void btImportDeleted_Click(object sender, EventArgs e)
		{
			this.btImportDeleted.BackColor = this._backColorRunningMethod;
			try
			{
				// Passes the ClearDeleteTable flag that is bound to cbClearDeleted.
				this.MigrationWorkItem.ImportDeleted(this._migrationViewController.SchedulerSettings.ClearDeleteTable);
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}
			this.btImportDeleted.BackColor = this._backColorFinishedMethod;
		}

		private void btExportDatenqualitaet_Click(object sender, EventArgs e)
		{
			this.btExportDatenqualitaet.BackColor = this._backColorRunningMethod;
			try
			{
				this.MigrationWorkItem.ExportDatenqualitaet();
				this.UpdateUi();
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				MessageBox.Show(ex.ToString(), "Fehler bei der Migration: " + ex.Message);
			}
			this.btExportDatenqualitaet.BackColor = this._backColorFinishedMethod;
		}

		private void btImportDatenqualitaet_Click(object sender, EventArgs e)
		{
			this.btImportDatenqualitaet.BackColor = this._backColorRunningMethod;
			// Runs synchronously on the UI thread like the other single steps; the window does not
			// respond until it returns.
			this.MigrationWorkItem.ImportDatenqualitaet();
			this.btImportDatenqualitaet.BackColor = this._backColorFinishedMethod;
			this.UpdateUi();
		}

		/// <summary>
		/// Counterpart of the restore in OnLoad: it writes all mappings to SettingsPath each time
		/// focus leaves the view.
		/// </summary>
		private void MigrationView_Leave(object sender, EventArgs e)
		{
			XmlImport.StoreAllMappings(this.SettingsPath);
		}

		private void btPause_Click(object sender, EventArgs e)
		{
			// Only requests the pause; the step that is already running still finishes.
			// ShowMigrationFinishedMessage later reports the MigrationPause state as an
			// interruption by the user.
			this.MigrationWorkItem.RequestPause();
			MessageBox.Show(

				"Die Unterbrechung der Migration wurde angefordert." + "\n" + "\n" +
				"Der aktuell begonnene Schritt wird erst noch beendet." + "\n" +
				"Es kann jedoch noch einige Minuten dauern, bis der aktuelle Schritt beendet ist.", "Meldung",
				MessageBoxButtons.OK, MessageBoxIcon.Information);

			this.UpdateUi();
		}

		private void ButtonOpenImportFolder_Click(object sender, EventArgs e)
		{
			// Process.Start with a folder path opens that folder in the Windows shell.
			Process.Start(this._migrationViewController.MigrationWorkItem.ImportPath);
			this.UpdateUi();
		}

		private void buttonResetImportPath_Click(object sender, EventArgs e)
		{
			// Only a Yes answer resets the buttons and calls CleanImportPath(true); non-system
			// errors from the reset are shown in an error box.
			if (MessageBox.Show("Die Einstellungen werden zurückgesetzt." + "\n" + "Möchten sie das wirklich?",
			                    "Einstellungen zurücksetzen", MessageBoxButtons.YesNo,
			                    MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					this.ResetButtons();

					this.MigrationWorkItem.CleanImportPath(true);

					this.UpdateUi();
					this.UpdateUi();
				}
				catch (Exception ex) when (!ex.IsSystemException())
				{
					MessageBox.Show(ex.ToString(), "Einstellungen zurücksetzen", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void ButtonOpenLogPath_Click(object sender, EventArgs e)
		{
			// Without LOCALAPPDATA the method returns and opens nothing; otherwise it opens the
			// log subfolder below it in the shell.
			string appData = Environment.GetEnvironmentVariable("LOCALAPPDATA");
			if (string.IsNullOrEmpty(appData))
				return;
			Process.Start(Path.Combine(appData, @"TORDEREL\LOG\K0005100"));
			this.UpdateUi();
		}

		/// <summary>
		/// Transfers one document by the ID in tbIdArchive. When both ImportArchive and
		/// ImportUnternehmen are set, the same number, for example 42, is sent once with I_ARCHIV
		/// and once with I_UNTERNEHMEN. Text that does not parse, such as "abc", transfers nothing
		/// and leaves the button in the running colour.
		/// </summary>
		private void btnExportImportSingleDocument_Click(object sender, EventArgs e)
		{
			this.btnExportImportSingleDocument.BackColor = this._backColorRunningMethod;

		    int value;
			if (int.TryParse(this.tbIdArchive.Text, out value))
			{
			    if (this.SchedulerSettings.ImportArchive)
			    {
					this.MigrationWorkItem.ExportImportSingleDocument(value, DocumentSourceClassic.I_ARCHIV, this._migrationViewController.SchedulerSettings);
			    }

			    if (this.SchedulerSettings.ImportUnternehmen)
			    {
					this.MigrationWorkItem.ExportImportSingleDocument(value, DocumentSourceClassic.I_UNTERNEHMEN, this._migrationViewController.SchedulerSettings);
				}

				this.btnExportImportSingleDocument.BackColor = this._backColorFinishedMethod;
			}

			this.UpdateUi();
		}

		/// <summary>
		/// Uses tbIdBeleg with I_BELEG; the ImportBeleg flag is not checked here, so the transfer
		/// runs even when cbBeleg is unchecked.
		/// </summary>
		private void btnExportImportSingleBeleg_Click(object sender, EventArgs e)
		{
			this.btnExportImportSingleBeleg.BackColor = this._backColorRunningMethod;
			int value;

			if (int.TryParse(this.tbIdBeleg.Text, out value))
			{
				this.MigrationWorkItem.ExportImportSingleDocument(value, DocumentSourceClassic.I_BELEG, this._migrationViewController.SchedulerSettings);

				this.btnExportImportSingleBeleg.BackColor = this._backColorFinishedMethod;
			}

			this.UpdateUi();
		}

		/// <summary>
		/// Starts the follow-up run for missing documents with the same timer and step-finished
		/// subscription as StartMigration, but without the admin check. MigrateAllMissingDocuments
		/// runs on a thread-pool thread.
		/// </summary>
		private void btnNachtrafo_Click(object sender, EventArgs e)
		{
			this.ResetButtonColor();
			this.btnNachtrafo.BackColor = this._backColorRunningMethod;



			this._timer?.Dispose();
			this._timer = new Timer();
			this._timer.Tick += this.OnTimerOnTick;
			this._timer.Interval = 10000;
			this._timer.Start();
			this._migrationViewController.SchedulerSettings.MigrationStepFinished += this.SchedulerSettings_MigrationStepFinished;

			this._asyncNachMigration = this.MigrationWorkItem.MigrateAllMissingDocuments;
			// The IAsyncResult is kept in _asyncResult so the timer keeps polling;
			// OnNachMigrationFinished gets it as its argument for EndInvoke.
			this._asyncResult = this._asyncNachMigration.BeginInvoke(this.OnNachMigrationFinished, this);

			this.UpdateUi();
		}

		/// <summary>
		/// Completion callback of the follow-up run. EndInvoke rethrows any exception from
		/// MigrateAllMissingDocuments here, where it is turned into the MigrationBreak state.
		/// </summary>
		private void OnNachMigrationFinished(IAsyncResult ar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(this.OnNachMigrationFinished), ar);
				return;
			}
			try
			{
				this._asyncNachMigration.EndInvoke(ar);
			}
			catch (Exception ex)
			{
				this.BreakMigrationWithException(ex);
			}
			this._asyncNachMigration = null;
			this._asyncResult = null;

			this.btnNachtrafo.BackColor = this._backColorFinishedMethod;

			this.ShowMigrationFinishedMessage();

			this._migrationViewController.SchedulerSettings.MigrationStepFinished -= this.SchedulerSettings_MigrationStepFinished;
		}


		/// <summary>
		/// Always writes the scheduler settings file first. When the work item's StartMigration
		/// flag is set, it returns without a message box and without resetting the progress.
		/// </summary>
		private void ShowMigrationFinishedMessage()
		{
			ISchedulerSettings schedulerSettings = this._migrationViewController.SchedulerSettings;

			global::PeldeRel.Migration.Workflow.SchedulerSettings.WriteSchedulerSettings(Path.Combine(this.SettingsPath, SettingsFileName),
			                                         schedulerSettings);

			if (this._migrationViewController.MigrationWorkItem.StartMigration)
			{
				return;
			}

			switch (schedulerSettings.MigrationState)
			{
				case EnumMigrationState.MigrationFinished:
					MessageBox.Show("Migration normal beendet", "Migrations-Ende", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Controller.Processes = "Fertig !";
					break;
				// Stop and pause both count as an interruption by the user.
				case EnumMigrationState.MigrationStop:
				case EnumMigrationState.MigrationPause:
					MessageBox.Show("Migration vom Benutzer unterbrochen", "Migrations-Ende", MessageBoxButtons.OK,
					                MessageBoxIcon.Warning);
					this.Controller.Processes = "Unterbrochen !";
					break;
				case EnumMigrationState.MigrationBreak:
					MessageBox.Show(
						"Migration mit Fehler abgebrochen" + Environment.NewLine + Environment.NewLine +
						schedulerSettings.MigrationErrorCode.ToString() + Environment.NewLine +
						schedulerSettings.MigrationErrorMessage, "Migrations-Ende", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Controller.Processes = "Abgebrochen !";
					break;
				// Any other state, for example a run still marked as running, is reported with the
				// error code and message as an undefined end.
				default:
					MessageBox.Show(
						"Migration undefiniert beendet" + Environment.NewLine + Environment.NewLine +
						schedulerSettings.MigrationErrorCode.ToString() + Environment.NewLine +
						schedulerSettings.MigrationErrorMessage, "Migrations-Ende", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Controller.Processes = "Fehler !";
					break;
			}

			// Puts the start button back to its idle caption and resets the controller's progress
			// to 0; the next line copies that value into the bar directly.
			this.Controller.MigrationStatusText = "Migration Starten";
			this.Controller.SetProgress(0);
			this.progressBar1.Value = this.Controller.Progress;
		}

		private void btShowMissingDocsList_Click(object sender, EventArgs e)
		{
			// Opens the list of missing documents first, then the list of changed documents.
			this.Controller.ShowMissingDocsListWithIe();
			this.Controller.ShowChangedDocsListWithIe();
			this.UpdateUi();
		}

		private void BtSaveSettings_Click(object sender, EventArgs e)
		{
			this.WriteSchedulerSettings();
		}

		/// <summary>
		/// Saves through the work item; ShowMigrationFinishedMessage instead writes with the static
		/// SchedulerSettings.WriteSchedulerSettings to the file under SettingsPath.
		/// </summary>
		private void WriteSchedulerSettings()
		{
			this.MigrationWorkItem.WriteSchedulerSettings();
		}

	    /// <summary>
	    /// Starts the delta run. Unlike the full run there is no admin check, no step-finished
	    /// subscription and no running colour; _asyncResult is set, so the timer keeps polling
	    /// until OnDeltaMigrationFinished clears it.
	    /// </summary>
	    private void BtnExportImportDeltaDocumentsOnClick(object sender, EventArgs eventArgs)
	    {
		    this.ResetButtonColor();

		    this._timer?.Dispose();
		    this._timer = new Timer();
		    this._timer.Tick += this.OnTimerOnTick;
		    this._timer.Interval = 10000;
		    this._timer.Start();

		    this._asyncDeltaMigration = this.AsyncDeltaMigration;
		    this._asyncResult = this._asyncDeltaMigration.BeginInvoke(this._migrationViewController.SchedulerSettings,
			    new AsyncCallback(this.OnDeltaMigrationFinished), this);
	    }

	    /// <summary>
	    /// Runs on a thread-pool thread; non-system exceptions from MigrateDelta become
	    /// MigrationBreak, so EndInvoke does not rethrow them.
	    /// </summary>
	    private void AsyncDeltaMigration(ISchedulerSettings settings)
	    {
		    try
		    {
			    this.MigrationWorkItem.MigrateDelta();
		    }
		    catch (Exception ex) when (!ex.IsSystemException())
		    {
			    this.BreakMigrationWithException(ex);
		    }
	    }

	    /// <summary>
	    /// Completion callback of the delta run: it ends the call, clears _asyncResult so the timer
	    /// stops, then refreshes and reports.
	    /// </summary>
	    private void OnDeltaMigrationFinished(IAsyncResult ar)
	    {
		    if (this.InvokeRequired)
		    {
			    this.BeginInvoke(new AsyncCallback(this.OnDeltaMigrationFinished), ar);
			    return;
		    }
		    this._asyncDeltaMigration.EndInvoke(ar);
		    this._asyncResult = null;

		    this.btnExportImportDeltaDocuments.BackColor = this._backColorFinishedMethod;

		    this.UpdateUi();

		    this.ShowMigrationFinishedMessage();
	    }

		/// <summary>
		/// Transfers one BO document from I_KAMMER by the ID in tbIdKammer; the ImportKammer flag
		/// is not checked here.
		/// </summary>
		private void btnExportImportSingleBo_Click(object sender, EventArgs e)
		{
			this.btnExportImportSingleBo.BackColor = this._backColorRunningMethod;
			int value;

			if (int.TryParse(this.tbIdKammer.Text, out value))
			{
				this.MigrationWorkItem.ExportImportSingleDocument(value, DocumentSourceClassic.I_KAMMER, this._migrationViewController.SchedulerSettings);

				this.btnExportImportSingleBo.BackColor = this._backColorFinishedMethod;
			}

			this.UpdateUi();
		}

		#endregion

		#region asynchrone Methoden
		/// <summary>
		/// Holds the follow-up run's delegate so OnNachMigrationFinished can call EndInvoke on it;
		/// it is set to null afterwards.
		/// </summary>
		private Action _asyncNachMigration;
		private Action<ISchedulerSettings> _asyncMigration;
		/// <summary>
		/// Shared by the full, delta and follow-up runs; non-null means a run is pending and keeps the timer
		/// alive.
		/// </summary>
		private IAsyncResult _asyncResult;
		private Action<ISchedulerSettings> _asyncDeltaMigration;
		/// <summary>
		/// One field shared by the full, delta and follow-up starts; each start assigns a new Timer
		/// to it.
		/// </summary>
		private Timer _timer;
		#endregion
	}
}
