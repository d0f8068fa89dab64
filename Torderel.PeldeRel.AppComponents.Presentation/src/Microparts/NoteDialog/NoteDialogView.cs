/*
 * Hosts a modal note dialog as a smart part: the constructor builds the controls, applies the
 * window metadata and defaults the result to canceled. OnLoad applies the controller's mode and
 * binds the number, subject and note boxes to the controller's view model. It also remembers the
 * trimmed original note, hooks the parent form's Closing event and, through the UI message queue,
 * attaches the key-press handler. The first key press in the note rebuilds the text as the
 * controller's modify stamp, a blank line and the original note. OK and cancel report to the
 * controller before closing the parent form, and a close without OK reports a cancel.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.NoteDialog
{
	/// <summary>
	/// Main window of NoteDialog.
	/// </summary>
	[global::Torderel.Framework.PresentationModel.SmartParts.SmartPartAttribute("Microparts.NoteDialogView")]
	public class NoteDialogView : global::System.Windows.Forms.UserControl, global::Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
	{
		// ------------------------------------------
		// Fields
		// ------------------------------------------
		private static readonly global::System.Drawing.Size DialogMinimumSize = new global::System.Drawing.Size(640, 300);
		/// <summary>
		/// Together with DialogMinimumSize, bounds the sizable host window between 640x300 and
		/// 1024x600; both values are copied into windowSmartPartInfo by
		/// InitializeWindowsSmartPartInfo.
		/// </summary>
		private static readonly global::System.Drawing.Size DialogMaximumSize = new global::System.Drawing.Size(1024, 600);
		/// <summary>
		/// Injected through Controller; every load step, button handler and the key-press handler
		/// read it, so it must be set before OnLoad runs.
		/// </summary>
		private NoteDialogController _controller;
		/// <summary>
		/// Created on first use by PrintingService.
		/// </summary>
		private NotePrintingService _printingService;

		private global::System.ComponentModel.IContainer components;
		private global::Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel tableLayoutBackground;
		private global::Torderel.Framework.Windows.Controls.ExtendedTextBox textBoxSubject;
		private global::Torderel.Framework.Windows.Controls.ExtendedLabel labelSubject;
		private global::Torderel.Framework.Windows.Controls.ExtendedTextBox textBoxDocNumber;
		private global::Torderel.Framework.Windows.Controls.ExtendedLabel lableDocNumber;
		private global::Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel tableLayoutButtons;
		private global::System.Windows.Forms.Button buttonOk;
		private global::System.Windows.Forms.Button buttonCancel;
		private global::Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo;
		private global::System.Windows.Forms.PictureBox pictureDmsClassic;
		private global::System.Windows.Forms.TextBox textBoxNote;
		private global::System.Windows.Forms.Label labelNote;
		private global::System.Windows.Forms.Button buttonPrint;
		/// <summary>
		/// Holds windowSmartPartInfo, which InitializeComponent adds to its Items; GetSmartPartInfo
		/// answers from it.
		/// </summary>
		private global::Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

		/// <summary>
		/// Initilize a new instance of <see cref="NoteDialogView"/>.
		/// </summary>
		public NoteDialogView()
		{
			// Must run first, because InitializeWindowsSmartPartInfo writes to windowSmartPartInfo
			// and buttonOk, which only exist after this call.
			this.InitializeComponent();
			
            this.InitializeWindowsSmartPartInfo();

			// Stays canceled unless OK is pressed, so any other way of closing the window is
			// reported as a cancel by OnParentFormClosing.
			this.Result = Shared.Interfaces.NoteDialogResult.DialogCanceled;
		}

		/// <summary>
		/// Gets or sets the note-dialog controller.
		/// </summary>
		[global::Torderel.Framework.ObjectBuilder.DependencyAttribute(NotPresentBehavior = global::Torderel.Framework.ObjectBuilder.NotPresentBehavior.Ignore)]
		public NoteDialogController Controller
		{
			get
			{
				return _controller;
			}
			set
			{
				this._controller = value;

				// Each controller set here gets the view's PropertyChanged handler attached.
				if (this._controller != null)
				{
					this._controller.PropertyChanged += new global::System.ComponentModel.PropertyChangedEventHandler(this.OnNoteDialogControllerPropertyChanged);
				}
			}
		}

		/// <summary>
		/// Handles the GetSmartPartInfo. This is used by the pattern to provide window meta data for the SmartPart.
		/// </summary>
		/// <param name="smartPartInfoType">Type of the smart part.</param>
		public global::Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(global::System.Type smartPartInfoType)
		{
			return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
		}

		/// <summary>
		/// Event that gets fired when <c>ISmartPartInfo</c> of this view has changed.
		/// In an application host the host should listen to this event and check the <c>ISmartPartInfo</c> for
		/// possible new content like Title etc.
		/// </summary>
		public event global::System.EventHandler RefreshSmartPartInfo;

		/// <summary>
		/// Gets a value indicating whether a stamp inserted.
		/// </summary>
		private bool StampInserted
		{
			// Set by the first key press and never cleared, so the stamp is inserted at most once
			// per dialog instance; with an empty stamp the flag is still set and nothing is ever
			// inserted.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the dialog's result.
		/// </summary>
		private Shared.Interfaces.NoteDialogResult Result
		{
			// OnButtonOkClicked sets this to confirmed before closing, which keeps
			// OnParentFormClosing from reporting a second result.
			get;
			set;
		}

		/// <summary>
		/// Gets the originally given note text.
		/// </summary>
		private string OriginalNoteText
		{
			// Captured after data binding has filled the note box; the key-press handler rebuilds
			// the text from this value instead of the current box text.
			get;
			set;
		}

		/// <summary>
		/// Gets the printing-service.
		/// </summary>
		private NotePrintingService PrintingService
		{
			get
			{
				// The controller in place at the first print is the one the service keeps for
				// later prints.
				if (this._printingService == null)
				{
					this._printingService = new NotePrintingService(this.Controller);
				}
				return this._printingService;
			}
		}


		protected override void OnLoad(global::System.EventArgs e)
		{
			// Mode-dependent styling comes first and needs Controller.StateHandler to be
			// available.
			this.InitializeDialogStyle();
			
			// Must run before InitializeControls, which reads the bound note text to remember the
			// original.
			this.InitializeWithData();

			this.InitializeControls();

			// ParentForm is only known once the view is hosted, so the Closing hook is attached at
			// load rather than in the constructor.
			this.AttachParentClosing(true);

			base.OnLoad(e);

			// Runs after InitializeControls posted its caret placement; the message queue runs
			// posts in order, so the caret is at the end before the key-press handler exists.
			this.AttachControlEvents(true);
		}


		/// <summary>
		/// Fires the RefreshSmartPartInfo event.
		/// </summary>
		private void FireRefreshSmartPartInfo()
		{
			// Copying the delegate to a local keeps a concurrent unsubscribe between the null
			// check and the call from causing a null invocation.
			global::System.EventHandler eh = this.RefreshSmartPartInfo;
			if (eh != null)
			{
				eh(this, global::System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Initialize windows smartpart info members.
		/// </summary>
		private void InitializeWindowsSmartPartInfo()
		{
			// These settings run after InitializeComponent and override its designer values, for
			// example AcceptButton goes from null to buttonOk and CenterParent becomes
			// CenterScreen. Because the note box has AcceptsReturn set, Enter inside it adds a
			// line rather than pressing OK.
			this.windowSmartPartInfo.AcceptButton = this.buttonOk;
			this.windowSmartPartInfo.MinimumSize = DialogMinimumSize;
			this.windowSmartPartInfo.MaximumSize = DialogMaximumSize;
			this.windowSmartPartInfo.MaximizeBox = false;
			this.windowSmartPartInfo.MinimizeBox = false;
			this.windowSmartPartInfo.BorderStyle = global::System.Windows.Forms.FormBorderStyle.Sizable;
			this.windowSmartPartInfo.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
		}

		private void InitializeDialogStyle()
		{
			try
			{
                // The scope records the current mode through the "Mode: {0}" format.
                using (Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Shared.Interfaces.Recorder.Implementation.Reasons.Initialization, 
					PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.InitializeDialogStyle, 
					"Mode: {0}",
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
					this, this.Controller.StateHandler.Mode))
				{
					// In read-only mode the cancel button is hidden and disabled, so OK or closing
					// the window are the only ways out; CanModify keeps the designer defaults.
					if (this.Controller.StateHandler.Mode == Shared.Interfaces.NoteDialogMode.ReadOnly)
					{
						// remove cancel button
						this.buttonCancel.Enabled = false;
						this.buttonCancel.Visible = false;

						// read-only state for dialog-controls/dialog
						this.textBoxNote.ReadOnly = true;
					}
					else if (this.Controller.StateHandler.Mode == Shared.Interfaces.NoteDialogMode.CanModify)
					{
						// nothing to do
					}
				}
			}
			catch (global::System.Exception e)
			{
				// System exceptions are rethrown; any other failure is only recorded, so a failed
				// step does not stop the remaining load steps. The other methods follow the same
				// pattern.
				if (Shared.Interfaces.DmsExceptionHelper.IsSystemException(e))
				{
					throw;
				}
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                    PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.InitializeDialogStyle,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    e);
			}
		}

		private void InitializeWithData()
		{
			try
			{
				// Fills the view model before the bindings are added, so the bound boxes show its
				// values immediately.
				this.Controller.InitializeModelData();

				// DataBinding (hooks property-change events)
				//
				this.textBoxDocNumber.DataBindings.Add("Text", this.Controller.ViewModel, "Number", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
				this.textBoxSubject.DataBindings.Add("Text", this.Controller.ViewModel, "Subject", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
				// With OnPropertyChanged, every change to a bound box, including the programmatic
				// stamp insertion, is written to the view model at once.
				this.textBoxNote.DataBindings.Add("Text", this.Controller.ViewModel, "NoteText", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			}
			catch (global::System.Exception e)
			{
				if (Shared.Interfaces.DmsExceptionHelper.IsSystemException(e))
				{
					throw;
				}
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                    PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.InitializeWithData,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    e);
			}
		}

		/// <summary>
		/// Initialize controls after dialog has been loaded.
		/// </summary>
		private void InitializeControls()
		{
			try
			{
                this.pictureDmsClassic.Image = this.Controller.ResourceDataManager.Get<global::System.Drawing.Bitmap>("PI_Dokumentenmanagement_System_48x48",
                    "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image");

				// remember the original text
				this.OriginalNoteText = this.textBoxNote.Text.Trim();

				// go to the end
				global::System.Threading.SynchronizationContext.Current.Post(delegate(object state) 
				{
					// Posted so focus and caret are set after loading finishes and the control is
					// shown, which puts the caret at the end of the note.
					this.textBoxNote.Focus();
                    this.textBoxNote.SelectionStart = this.textBoxNote.TextLength + 1;
				}, null);				
			}
			catch (global::System.Exception e)
			{
				if (Shared.Interfaces.DmsExceptionHelper.IsSystemException(e))
				{
					throw;
				}
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                    PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.InitializeDmsPicture,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    e);
			}
		}

		private void AttachParentClosing(bool attach)
		{
			try
			{
				// Without a parent form no Closing hook exists, so closing the window then reports
				// no cancel to the controller.
				if (this.ParentForm != null)
				{
					if (attach)
					{
						// attach closing event
						this.ParentForm.Closing += new global::System.ComponentModel.CancelEventHandler(this.OnParentFormClosing);
					}
					else
					{
						// detach closing event
						this.ParentForm.Closing -= new global::System.ComponentModel.CancelEventHandler(this.OnParentFormClosing);
					}
				}
				else
				{
                    Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordWarning(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                        PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.AttachParentClosing,
                        "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                        "parent-form is <null>");
				}
			}
			catch (global::System.Exception e)
			{
				if (Shared.Interfaces.DmsExceptionHelper.IsSystemException(e))
				{
					throw;
				}
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                    PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.AttachParentClosing,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    e);
			}
		}

		private void AttachControlEvents(bool attach)
		{
			try
			{
				// Attaching is posted while detaching happens immediately, because the detach runs
				// from the closing handler, where nothing must wait.
				if (attach)
				{
					// Attach handler on Textchanging textbox note.
					global::System.Threading.SynchronizationContext.Current.Post(delegate(object state)
					{
					    // handle event async in order to initialize all controls first
						this.textBoxNote.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxNoteKeyPress);
					}, null);
				}
				else
				{
					// detach
					this.textBoxNote.KeyPress -= new global::System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxNoteKeyPress);
				}
			}
			catch (global::System.Exception e)
			{
				if (Shared.Interfaces.DmsExceptionHelper.IsSystemException(e))
				{
					throw;
				}
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                    PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.AttachControlEvents,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    e);
			}
		}

		private void DoDialogClose()
		{
			// Closing the parent raises its Closing event, which runs OnParentFormClosing.
			if (this.ParentForm != null)
			{
				this.ParentForm.Close();
			}
		}

		#region controller events
		/// <summary>
		/// Subscribed by the Controller setter; reacts to no property.
		/// </summary>
		private void OnNoteDialogControllerPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
		}
		#endregion


		#region control events
		private void OnButtonOkClicked(object sender, global::System.EventArgs e)
		{
			// The controller learns the result before Result is updated, and Result is updated
			// before the close so OnParentFormClosing sees confirmed and stays silent.
			this.Controller.OnDialogHasEnded(Shared.Interfaces.NoteDialogResult.DialogConfirmed);
			this.Result = Shared.Interfaces.NoteDialogResult.DialogConfirmed;
			this.DoDialogClose();
		}
		
		private void OnButtonCancelClicked(object sender, global::System.EventArgs e)
		{
			// OnDialogEnded first!
			this.Controller.OnDialogHasEnded(Shared.Interfaces.NoteDialogResult.DialogCanceled);
			this.Result = Shared.Interfaces.NoteDialogResult.DialogCanceled;
			this.AttachControlEvents(false);
			this.AttachParentClosing(false);
			this.DoDialogClose();
		}
		
		private void OnParentFormClosing(object sender, global::System.ComponentModel.CancelEventArgs e)
		{
			// Catches every close that did not go through OK or cancel, such as the window's close box.
			if (this.Result == Shared.Interfaces.NoteDialogResult.DialogCanceled)
			{
				this.Controller.OnDialogHasEnded(Shared.Interfaces.NoteDialogResult.DialogCanceled);
			}
			// Both hooks are removed so the closed form and text box keep no references to this
			// view's handlers.
			this.AttachControlEvents(false);
			this.AttachParentClosing(false);
		}

		private void OnTextBoxNoteKeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (this.StampInserted == false && this.textBoxNote.ReadOnly == false)
				{
					this.StampInserted = true;

					// An empty or null stamp leaves the text untouched, although the flag above is
					// already set.
					if (string.IsNullOrEmpty(this.Controller.StateHandler.ModifyStamp) == false)
					{
						global::System.Text.StringBuilder stampBuilder = new global::System.Text.StringBuilder(this.Controller.StateHandler.ModifyStamp);

						// a typed line break already starts the new line
						bool isNewLineKey = false;
						string keyText = global::System.Convert.ToString(e.KeyChar);
						if (!string.IsNullOrEmpty(keyText))
						{
							// Enter arrives as '\r', which Environment.NewLine ("\r\n") contains,
							// so the typed key itself supplies the line break after the stamp.
							isNewLineKey = global::System.Environment.NewLine.Contains(keyText);
						}
						// Example with stamp "ABC" and key 'x': the builder becomes "ABC\r\n" and
						// the caret goes to 5; with Enter it stays "ABC" and the caret goes to 3.
						if (!(stampBuilder.ToString().EndsWith(global::System.Environment.NewLine)) && !isNewLineKey)
						{
							stampBuilder.Append(global::System.Environment.NewLine);
						}

						// cursor goes behind the stamp, an empty line separates it from the original text
						int cursorPosition = stampBuilder.Length;
						// The two line breaks end the caret's line and leave one empty line before
						// the original text.
						stampBuilder.Append(global::System.Environment.NewLine);
						stampBuilder.Append(global::System.Environment.NewLine);

						// originally given text
						global::System.Text.StringBuilder noteBuilder = new global::System.Text.StringBuilder(this.OriginalNoteText);
						noteBuilder.Insert(0, stampBuilder.ToString());
						// The handler does not mark the key as handled, so after this replacement
						// the pressed character is inserted at the new caret. With "ABC" and 'x'
						// the result is "ABC\r\nx\r\n\r\n" followed by the original note.
						this.textBoxNote.Text = noteBuilder.ToString();

						// proper cursor position
						this.textBoxNote.SelectionStart = cursorPosition;
					}
				}
			}
			catch (global::System.Exception ex)
			{
				if (Shared.Interfaces.DmsExceptionHelper.IsSystemException(ex))
				{
					throw;
				}
                Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(Shared.Interfaces.Recorder.Implementation.Reasons.ControlLogic,
                    PrivateInterface.OpCodes.NoteDialog.NoteDialogModule.OnTextBoxNoteTextChanged,
                    "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts",
                    ex);
			}
		}

		private void OnButtonPrintClicked(object sender, global::System.EventArgs e)
		{
			// Prints what the boxes show now, including the stamp and edits that have not been
			// confirmed.
			this.PrintingService.DoPrint(this.textBoxDocNumber.Text, this.textBoxSubject.Text, this.textBoxNote.Text);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is only disposed on an explicit dispose and only when it
			// exists.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Builds a six-column, eight-row table in which the note box spans four columns in the
		/// only percentage row, so it takes all extra height when the window is resized. The Click
		/// handlers for OK, cancel and print are connected only here.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutBackground = new global::Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.textBoxSubject = new global::Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.labelSubject = new global::Torderel.Framework.Windows.Controls.ExtendedLabel();
			this.textBoxDocNumber = new global::Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.lableDocNumber = new global::Torderel.Framework.Windows.Controls.ExtendedLabel();
			this.tableLayoutButtons = new global::Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.buttonOk = new global::System.Windows.Forms.Button();
			this.buttonCancel = new global::System.Windows.Forms.Button();
			this.buttonPrint = new global::System.Windows.Forms.Button();
			this.pictureDmsClassic = new global::System.Windows.Forms.PictureBox();
			this.textBoxNote = new global::System.Windows.Forms.TextBox();
			this.labelNote = new global::System.Windows.Forms.Label();
			this.windowSmartPartInfo = new global::Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
			this.infoProvider = new global::Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.tableLayoutBackground.SuspendLayout();
			this.tableLayoutButtons.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureDmsClassic)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutBackground
			// 
			this.tableLayoutBackground.ColumnCount = 6;
			this.tableLayoutBackground.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutBackground.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutBackground.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutBackground.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 80F));
			this.tableLayoutBackground.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutBackground.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 7F));
			this.tableLayoutBackground.Controls.Add(this.textBoxSubject, 3, 2);
			this.tableLayoutBackground.Controls.Add(this.labelSubject, 1, 2);
			this.tableLayoutBackground.Controls.Add(this.textBoxDocNumber, 3, 1);
			this.tableLayoutBackground.Controls.Add(this.lableDocNumber, 1, 1);
			this.tableLayoutBackground.Controls.Add(this.tableLayoutButtons, 1, 6);
			this.tableLayoutBackground.Controls.Add(this.pictureDmsClassic, 4, 1);
			this.tableLayoutBackground.Controls.Add(this.textBoxNote, 1, 4);
			this.tableLayoutBackground.Controls.Add(this.labelNote, 1, 3);
			this.tableLayoutBackground.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutBackground.Location = new global::System.Drawing.Point(0, 0);
			this.tableLayoutBackground.Name = "tableLayoutBackground";
			this.tableLayoutBackground.RowCount = 8;
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutBackground.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutBackground.Size = new global::System.Drawing.Size(600, 400);
			this.tableLayoutBackground.TabIndex = 0;
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.AutoSetCaption = false;
			this.textBoxSubject.Caption = "";
			this.textBoxSubject.CaptionAlign = default(global::Torderel.Framework.Windows.Controls.CaptionAlignment);
			this.textBoxSubject.Location = new global::System.Drawing.Point(120, 36);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.ReadOnly = true;
			this.textBoxSubject.Size = new global::System.Drawing.Size(422, 22);
			this.textBoxSubject.TabIndex = 1;
			// 
			// labelSubject
			// 
			this.labelSubject.AutoSize = true;
			this.labelSubject.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.labelSubject.Location = new global::System.Drawing.Point(10, 38);
			this.labelSubject.Margin = new global::System.Windows.Forms.Padding(5);
			this.labelSubject.Name = "labelSubject";
			this.labelSubject.Size = new global::System.Drawing.Size(41, 13);
			this.labelSubject.TabIndex = 2;
			this.labelSubject.Text = "Betreff:";
			// 
			// textBoxDocNumber
			// 
			this.textBoxDocNumber.AutoSetCaption = false;
			this.textBoxDocNumber.Caption = "";
			this.textBoxDocNumber.CaptionAlign = default(global::Torderel.Framework.Windows.Controls.CaptionAlignment);
			this.textBoxDocNumber.CaptionPaddingX = 0;
			this.textBoxDocNumber.CaptionPaddingY = 0;
			this.textBoxDocNumber.Location = new global::System.Drawing.Point(120, 8);
			this.textBoxDocNumber.Name = "textBoxDocNumber";
			this.textBoxDocNumber.ReadOnly = true;
			this.textBoxDocNumber.Size = new global::System.Drawing.Size(100, 22);
			this.textBoxDocNumber.TabIndex = 0;
			// 
			// lableDocNumber
			// 
			this.lableDocNumber.AutoSize = true;
			this.lableDocNumber.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.lableDocNumber.Location = new global::System.Drawing.Point(10, 10);
			this.lableDocNumber.Margin = new global::System.Windows.Forms.Padding(5);
			this.lableDocNumber.Name = "lableDocNumber";
			this.lableDocNumber.Size = new global::System.Drawing.Size(50, 13);
			this.lableDocNumber.TabIndex = 0;
			this.lableDocNumber.Text = "Dok.-Nr.:";
			this.lableDocNumber.VerticalAlign = global::Torderel.Framework.Windows.Controls.VerticalAlignment.Center;
			// 
			// tableLayoutButtons
			// 
			this.tableLayoutButtons.AutoSize = true;
			this.tableLayoutButtons.ColumnCount = 5;
			this.tableLayoutBackground.SetColumnSpan(this.tableLayoutButtons, 4);
			this.tableLayoutButtons.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
			this.tableLayoutButtons.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutButtons.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutButtons.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
			this.tableLayoutButtons.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutButtons.Controls.Add(this.buttonOk, 0, 0);
			this.tableLayoutButtons.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutButtons.Controls.Add(this.buttonPrint, 3, 0);
			this.tableLayoutButtons.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutButtons.Location = new global::System.Drawing.Point(8, 367);
			this.tableLayoutButtons.Name = "tableLayoutButtons";
			this.tableLayoutButtons.RowCount = 1;
			this.tableLayoutButtons.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutButtons.Size = new global::System.Drawing.Size(582, 25);
			this.tableLayoutButtons.TabIndex = 5;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new global::System.Drawing.Point(0, 1);
			this.buttonOk.Margin = new global::System.Windows.Forms.Padding(0, 1, 0, 1);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new global::System.Drawing.Size(100, 23);
			this.buttonOk.TabIndex = 3;
			this.buttonOk.Text = "&OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new global::System.EventHandler(this.OnButtonOkClicked);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new global::System.Drawing.Point(105, 1);
			this.buttonCancel.Margin = new global::System.Windows.Forms.Padding(0, 1, 0, 1);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new global::System.Drawing.Size(100, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "&Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new global::System.EventHandler(this.OnButtonCancelClicked);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new global::System.Drawing.Point(472, 1);
			this.buttonPrint.Margin = new global::System.Windows.Forms.Padding(0, 1, 0, 1);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new global::System.Drawing.Size(100, 23);
			this.buttonPrint.TabIndex = 5;
			this.buttonPrint.Text = "&Drucken";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new global::System.EventHandler(this.OnButtonPrintClicked);
			// 
			// pictureDmsClassic
			// 
			this.pictureDmsClassic.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pictureDmsClassic.Location = new global::System.Drawing.Point(545, 10);
			this.pictureDmsClassic.Margin = new global::System.Windows.Forms.Padding(0, 5, 0, 0);
			this.pictureDmsClassic.Name = "pictureDmsClassic";
			this.tableLayoutBackground.SetRowSpan(this.pictureDmsClassic, 2);
			this.pictureDmsClassic.Size = new global::System.Drawing.Size(48, 51);
			this.pictureDmsClassic.TabIndex = 6;
			this.pictureDmsClassic.TabStop = false;
			// 
			// textBoxNote
			// 
			this.textBoxNote.AcceptsReturn = true;
			this.tableLayoutBackground.SetColumnSpan(this.textBoxNote, 4);
			this.textBoxNote.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.textBoxNote.Location = new global::System.Drawing.Point(8, 81);
			this.textBoxNote.Margin = new global::System.Windows.Forms.Padding(3, 1, 3, 3);
			this.textBoxNote.Multiline = true;
			this.textBoxNote.Name = "textBoxNote";
			this.textBoxNote.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNote.Size = new global::System.Drawing.Size(582, 275);
			this.textBoxNote.TabIndex = 2;
			// 
			// labelNote
			// 
			this.labelNote.AutoSize = true;
			this.labelNote.Location = new global::System.Drawing.Point(8, 64);
			this.labelNote.Margin = new global::System.Windows.Forms.Padding(3);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new global::System.Drawing.Size(64, 13);
			this.labelNote.TabIndex = 8;
			this.labelNote.Text = "Bemerkung:";
			// 
			// windowSmartPartInfo
			// 
			this.windowSmartPartInfo.AcceptButton = null;
			this.windowSmartPartInfo.CancelButton = null;
			this.windowSmartPartInfo.Description = "";
			this.windowSmartPartInfo.MaximizeBox = false;
			this.windowSmartPartInfo.MinimizeBox = false;
			this.windowSmartPartInfo.Modal = true;
			this.windowSmartPartInfo.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.windowSmartPartInfo.Title = "";
			// 
			// infoProvider
			// 
			this.infoProvider.Items.Add(this.windowSmartPartInfo);
			// 
			// NoteDialogView
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutBackground);
			this.Name = "NoteDialogView";
			this.Size = new global::System.Drawing.Size(600, 400);
			this.tableLayoutBackground.ResumeLayout(false);
			this.tableLayoutBackground.PerformLayout();
			this.tableLayoutButtons.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.pictureDmsClassic)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
