namespace PeldeRel.Migration.Wizard.Presentation.MigrationSummary
{
	partial class MigrationSummaryView
	{
		#region Designer section

		#region Windows-Formulardesigner generierter Code

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Initialisierung der Variablen.
		/// </summary>
		void InitializeComponent()
		{
			this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
			this._pictureBoxSuccessfulIcon = new System.Windows.Forms.PictureBox();
			this._xmlLabelNotMigratedDocuments = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelInstructionHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._errorDetailsView = new PeldeRel.Migration.Wizard.Presentation.ErrorDetails.ErrorDetailsView();
			this._xmlLabelNotMigratedDocumentsHeadline = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummarHeadline = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanelSummary = new System.Windows.Forms.TableLayoutPanel();
			this._xmlLabelSummaryAllText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryAllValue = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummarySuccessfulText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummarySuccessfulValue = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryChangedText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryChangedValue = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryNotMigratedText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryNotMigratedValue = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryExcludedText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelSummaryExcludedValue = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._headlineSuccessful = new Torderel.Framework.Windows.Controls.Headline2();
			this._tableLayoutPanelDeltaMigration = new System.Windows.Forms.TableLayoutPanel();
			this._xmlLabelDeltaMigrationHeadline = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelDeltaMigrationHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._roundedButtonStartDeltaMigration = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._xmlLabelDocumentDifferenceHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanelOuter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxSuccessfulIcon)).BeginInit();
			this._tableLayoutPanelSummary.SuspendLayout();
			this._tableLayoutPanelDeltaMigration.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanelOuter
			// 
			this._tableLayoutPanelOuter.AutoScroll = true;
			this._tableLayoutPanelOuter.AutoSize = true;
			this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelOuter.ColumnCount = 2;
			this._tableLayoutPanelOuter.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this._tableLayoutPanelOuter.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this._tableLayoutPanelOuter.Controls.Add( this._pictureBoxSuccessfulIcon, 0, 0 );
			this._tableLayoutPanelOuter.Controls.Add( this._xmlLabelNotMigratedDocuments, 1, 5 );
			this._tableLayoutPanelOuter.Controls.Add( this._xmlLabelInstructionHint, 1, 6 );
			this._tableLayoutPanelOuter.Controls.Add( this._errorDetailsView, 1, 7 );
			this._tableLayoutPanelOuter.Controls.Add( this._xmlLabelNotMigratedDocumentsHeadline, 1, 4 );
			this._tableLayoutPanelOuter.Controls.Add( this._xmlLabelSummarHeadline, 1, 1 );
			this._tableLayoutPanelOuter.Controls.Add( this._tableLayoutPanelSummary, 1, 2 );
			this._tableLayoutPanelOuter.Controls.Add( this._headlineSuccessful, 1, 0 );
			this._tableLayoutPanelOuter.Controls.Add( this._tableLayoutPanelDeltaMigration, 1, 8 );
			this._tableLayoutPanelOuter.Controls.Add( this._xmlLabelDocumentDifferenceHint, 1, 3 );
			this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelOuter.Location = new System.Drawing.Point( 0, 0 );
			this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
			this._tableLayoutPanelOuter.RowCount = 10;
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelOuter.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
			this._tableLayoutPanelOuter.Size = new System.Drawing.Size( 790, 633 );
			this._tableLayoutPanelOuter.TabIndex = 0;
			// 
			// _pictureBoxSuccessfulIcon
			// 
			this._pictureBoxSuccessfulIcon.Anchor = ( ( System.Windows.Forms.AnchorStyles )( System.Windows.Forms.AnchorStyles.Top ) );
			this._pictureBoxSuccessfulIcon.InitialImage = null;
			this._pictureBoxSuccessfulIcon.Location = new System.Drawing.Point( 3, 0 );
			this._pictureBoxSuccessfulIcon.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 3 );
			this._pictureBoxSuccessfulIcon.Name = "_pictureBoxSuccessfulIcon";
			this._pictureBoxSuccessfulIcon.Size = new System.Drawing.Size( 24, 24 );
			this._pictureBoxSuccessfulIcon.TabIndex = 6;
			this._pictureBoxSuccessfulIcon.TabStop = false;
			// 
			// _xmlLabelNotMigratedDocuments
			// 
			this._xmlLabelNotMigratedDocuments.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._xmlLabelNotMigratedDocuments.AutoSize = true;
			this._xmlLabelNotMigratedDocuments.Location = new System.Drawing.Point( 36, 234 );
			this._xmlLabelNotMigratedDocuments.Margin = new System.Windows.Forms.Padding( 6, 5, 3, 3 );
			this._xmlLabelNotMigratedDocuments.MultiLineEnabled = true;
			this._xmlLabelNotMigratedDocuments.Name = "_xmlLabelNotMigratedDocuments";
			this._xmlLabelNotMigratedDocuments.Size = new System.Drawing.Size( 751, 16 );
			this._xmlLabelNotMigratedDocuments.TabIndex = 2;
			this._xmlLabelNotMigratedDocuments.TabStop = false;
			this._xmlLabelNotMigratedDocuments.Text = "xmlLabelNotMigratedDocuments";
			this._xmlLabelNotMigratedDocuments.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelInstructionHint
			// 
			this._xmlLabelInstructionHint.AutoSize = true;
			this._xmlLabelInstructionHint.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 251 ) ) ) ), ( ( int )( ( ( byte )( 251 ) ) ) ), ( ( int )( ( ( byte )( 250 ) ) ) ) );
			this._xmlLabelInstructionHint.Dock = System.Windows.Forms.DockStyle.Fill;
			this._xmlLabelInstructionHint.Location = new System.Drawing.Point( 38, 256 );
			this._xmlLabelInstructionHint.Margin = new System.Windows.Forms.Padding( 8, 3, 3, 3 );
			this._xmlLabelInstructionHint.MultiLineEnabled = true;
			this._xmlLabelInstructionHint.Name = "_xmlLabelInstructionHint";
			this._xmlLabelInstructionHint.Padding = new System.Windows.Forms.Padding( 8, 5, 0, 5 );
			this._xmlLabelInstructionHint.Size = new System.Drawing.Size( 749, 26 );
			this._xmlLabelInstructionHint.TabIndex = 3;
			this._xmlLabelInstructionHint.TabStop = false;
			this._xmlLabelInstructionHint.Text = "xmlLabelInstructionHint";
			this._xmlLabelInstructionHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _errorDetailsView
			// 
			this._errorDetailsView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._errorDetailsView.BottomTextMiddle = "xmlLabelEstimatedTime";
			this._errorDetailsView.ButtonActionKey = null;
			this._errorDetailsView.ButtonEnabled = true;
			this._errorDetailsView.ButtonImage = null;
			this._errorDetailsView.ButtonText = "Button Text";
			this._errorDetailsView.ButtonVisible = true;
			this._errorDetailsView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._errorDetailsView.Items = null;
			this._errorDetailsView.Location = new System.Drawing.Point( 38, 288 );
			this._errorDetailsView.Margin = new System.Windows.Forms.Padding( 8, 3, 3, 3 );
			this._errorDetailsView.MaximumSize = new System.Drawing.Size( 0, 350 );
			this._errorDetailsView.MinimumSize = new System.Drawing.Size( 0, 200 );
			this._errorDetailsView.Name = "_errorDetailsView";
			this._errorDetailsView.NoItemsText = null;
			this._errorDetailsView.Size = new System.Drawing.Size( 749, 230 );
			this._errorDetailsView.TabIndex = 5;
			// 
			// _xmlLabelNotMigratedDocumentsHeadline
			// 
			this._xmlLabelNotMigratedDocumentsHeadline.AutoSize = true;
			this._xmlLabelNotMigratedDocumentsHeadline.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this._xmlLabelNotMigratedDocumentsHeadline.Location = new System.Drawing.Point( 36, 207 );
			this._xmlLabelNotMigratedDocumentsHeadline.Margin = new System.Windows.Forms.Padding( 6, 20, 3, 3 );
			this._xmlLabelNotMigratedDocumentsHeadline.MultiLineEnabled = true;
			this._xmlLabelNotMigratedDocumentsHeadline.Name = "_xmlLabelNotMigratedDocumentsHeadline";
			this._xmlLabelNotMigratedDocumentsHeadline.Size = new System.Drawing.Size( 751, 19 );
			this._xmlLabelNotMigratedDocumentsHeadline.TabIndex = 11;
			this._xmlLabelNotMigratedDocumentsHeadline.TabStop = false;
			this._xmlLabelNotMigratedDocumentsHeadline.Text = "Nicht übernommene";
			this._xmlLabelNotMigratedDocumentsHeadline.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummarHeadline
			// 
			this._xmlLabelSummarHeadline.AutoSize = true;
			this._xmlLabelSummarHeadline.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this._xmlLabelSummarHeadline.Location = new System.Drawing.Point( 36, 31 );
			this._xmlLabelSummarHeadline.Margin = new System.Windows.Forms.Padding( 6, 3, 3, 3 );
			this._xmlLabelSummarHeadline.MultiLineEnabled = true;
			this._xmlLabelSummarHeadline.Name = "_xmlLabelSummarHeadline";
			this._xmlLabelSummarHeadline.Size = new System.Drawing.Size( 751, 19 );
			this._xmlLabelSummarHeadline.TabIndex = 12;
			this._xmlLabelSummarHeadline.TabStop = false;
			this._xmlLabelSummarHeadline.Text = "Zusammenfassung";
			this._xmlLabelSummarHeadline.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _tableLayoutPanelSummary
			// 
			this._tableLayoutPanelSummary.AutoSize = true;
			this._tableLayoutPanelSummary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelSummary.ColumnCount = 2;
			this._tableLayoutPanelSummary.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this._tableLayoutPanelSummary.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryAllText, 0, 0 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryAllValue, 1, 0 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummarySuccessfulText, 0, 1 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummarySuccessfulValue, 1, 1 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryNotMigratedText, 0, 2 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryNotMigratedValue, 1, 2 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryChangedText, 0, 3 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryChangedValue, 1, 3 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryExcludedText, 0, 4 );
			this._tableLayoutPanelSummary.Controls.Add( this._xmlLabelSummaryExcludedValue, 1, 4 );
			this._tableLayoutPanelSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelSummary.Location = new System.Drawing.Point( 35, 53 );
			this._tableLayoutPanelSummary.Margin = new System.Windows.Forms.Padding( 5, 0, 0, 0 );
			this._tableLayoutPanelSummary.Name = "_tableLayoutPanelSummary";
			this._tableLayoutPanelSummary.RowCount = 5;
			this._tableLayoutPanelSummary.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelSummary.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelSummary.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelSummary.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelSummary.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelSummary.Size = new System.Drawing.Size( 755, 95 );
			this._tableLayoutPanelSummary.TabIndex = 13;
			// 
			// _xmlLabelSummaryAllText
			// 
			this._xmlLabelSummaryAllText.AutoSize = true;
			this._xmlLabelSummaryAllText.Location = new System.Drawing.Point( 1, 3 );
			this._xmlLabelSummaryAllText.Margin = new System.Windows.Forms.Padding( 1, 3, 20, 0 );
			this._xmlLabelSummaryAllText.MultiLineEnabled = false;
			this._xmlLabelSummaryAllText.Name = "_xmlLabelSummaryAllText";
			this._xmlLabelSummaryAllText.Size = new System.Drawing.Size( 48, 16 );
			this._xmlLabelSummaryAllText.TabIndex = 0;
			this._xmlLabelSummaryAllText.TabStop = false;
			this._xmlLabelSummaryAllText.Text = "xmlLabel1";
			this._xmlLabelSummaryAllText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryAllValue
			// 
			this._xmlLabelSummaryAllValue.AutoSize = true;
			this._xmlLabelSummaryAllValue.Location = new System.Drawing.Point( 96, 3 );
			this._xmlLabelSummaryAllValue.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
			this._xmlLabelSummaryAllValue.MultiLineEnabled = true;
			this._xmlLabelSummaryAllValue.Name = "_xmlLabelSummaryAllValue";
			this._xmlLabelSummaryAllValue.Size = new System.Drawing.Size( 656, 16 );
			this._xmlLabelSummaryAllValue.TabIndex = 1;
			this._xmlLabelSummaryAllValue.TabStop = false;
			this._xmlLabelSummaryAllValue.Text = "xmlLabel2";
			this._xmlLabelSummaryAllValue.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummarySuccessfulText
			// 
			this._xmlLabelSummarySuccessfulText.AutoSize = true;
			this._xmlLabelSummarySuccessfulText.Location = new System.Drawing.Point( 25, 22 );
			this._xmlLabelSummarySuccessfulText.Margin = new System.Windows.Forms.Padding( 25, 3, 20, 0 );
			this._xmlLabelSummarySuccessfulText.MultiLineEnabled = false;
			this._xmlLabelSummarySuccessfulText.Name = "_xmlLabelSummarySuccessfulText";
			this._xmlLabelSummarySuccessfulText.Size = new System.Drawing.Size( 48, 16 );
			this._xmlLabelSummarySuccessfulText.TabIndex = 2;
			this._xmlLabelSummarySuccessfulText.TabStop = false;
			this._xmlLabelSummarySuccessfulText.Text = "xmlLabel3";
			this._xmlLabelSummarySuccessfulText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummarySuccessfulValue
			// 
			this._xmlLabelSummarySuccessfulValue.AutoSize = true;
			this._xmlLabelSummarySuccessfulValue.Location = new System.Drawing.Point( 96, 22 );
			this._xmlLabelSummarySuccessfulValue.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
			this._xmlLabelSummarySuccessfulValue.MultiLineEnabled = true;
			this._xmlLabelSummarySuccessfulValue.Name = "_xmlLabelSummarySuccessfulValue";
			this._xmlLabelSummarySuccessfulValue.Size = new System.Drawing.Size( 656, 16 );
			this._xmlLabelSummarySuccessfulValue.TabIndex = 3;
			this._xmlLabelSummarySuccessfulValue.TabStop = false;
			this._xmlLabelSummarySuccessfulValue.Text = "xmlLabel4";
			this._xmlLabelSummarySuccessfulValue.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryChangedText
			// 
			this._xmlLabelSummaryChangedText.AutoSize = true;
			this._xmlLabelSummaryChangedText.Location = new System.Drawing.Point( 25, 41 );
			this._xmlLabelSummaryChangedText.Margin = new System.Windows.Forms.Padding( 25, 3, 20, 0 );
			this._xmlLabelSummaryChangedText.MultiLineEnabled = false;
			this._xmlLabelSummaryChangedText.Name = "_xmlLabelSummaryChangedText";
			this._xmlLabelSummaryChangedText.Size = new System.Drawing.Size( 48, 16 );
			this._xmlLabelSummaryChangedText.TabIndex = 6;
			this._xmlLabelSummaryChangedText.TabStop = false;
			this._xmlLabelSummaryChangedText.Text = "xmlLabel7";
			this._xmlLabelSummaryChangedText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryChangedValue
			// 
			this._xmlLabelSummaryChangedValue.AutoSize = true;
			this._xmlLabelSummaryChangedValue.Location = new System.Drawing.Point( 96, 41 );
			this._xmlLabelSummaryChangedValue.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
			this._xmlLabelSummaryChangedValue.MultiLineEnabled = true;
			this._xmlLabelSummaryChangedValue.Name = "_xmlLabelSummaryChangedValue";
			this._xmlLabelSummaryChangedValue.Size = new System.Drawing.Size( 656, 16 );
			this._xmlLabelSummaryChangedValue.TabIndex = 7;
			this._xmlLabelSummaryChangedValue.TabStop = false;
			this._xmlLabelSummaryChangedValue.Text = "xmlLabel8";
			this._xmlLabelSummaryChangedValue.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryNotMigratedText
			// 
			this._xmlLabelSummaryNotMigratedText.AutoSize = true;
			this._xmlLabelSummaryNotMigratedText.Location = new System.Drawing.Point( 25, 60 );
			this._xmlLabelSummaryNotMigratedText.Margin = new System.Windows.Forms.Padding( 25, 3, 20, 0 );
			this._xmlLabelSummaryNotMigratedText.MultiLineEnabled = false;
			this._xmlLabelSummaryNotMigratedText.Name = "_xmlLabelSummaryNotMigratedText";
			this._xmlLabelSummaryNotMigratedText.Size = new System.Drawing.Size( 48, 16 );
			this._xmlLabelSummaryNotMigratedText.TabIndex = 4;
			this._xmlLabelSummaryNotMigratedText.TabStop = false;
			this._xmlLabelSummaryNotMigratedText.Text = "xmlLabel5";
			this._xmlLabelSummaryNotMigratedText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryNotMigratedValue
			// 
			this._xmlLabelSummaryNotMigratedValue.AutoSize = true;
			this._xmlLabelSummaryNotMigratedValue.Location = new System.Drawing.Point( 96, 60 );
			this._xmlLabelSummaryNotMigratedValue.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
			this._xmlLabelSummaryNotMigratedValue.MultiLineEnabled = true;
			this._xmlLabelSummaryNotMigratedValue.Name = "_xmlLabelSummaryNotMigratedValue";
			this._xmlLabelSummaryNotMigratedValue.Size = new System.Drawing.Size( 656, 16 );
			this._xmlLabelSummaryNotMigratedValue.TabIndex = 5;
			this._xmlLabelSummaryNotMigratedValue.TabStop = false;
			this._xmlLabelSummaryNotMigratedValue.Text = "xmlLabel6";
			this._xmlLabelSummaryNotMigratedValue.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryExcludedText
			// 
			this._xmlLabelSummaryExcludedText.AutoSize = true;
			this._xmlLabelSummaryExcludedText.Location = new System.Drawing.Point( 25, 79 );
			this._xmlLabelSummaryExcludedText.Margin = new System.Windows.Forms.Padding( 25, 3, 20, 0 );
			this._xmlLabelSummaryExcludedText.MultiLineEnabled = false;
			this._xmlLabelSummaryExcludedText.Name = "_xmlLabelSummaryExcludedText";
			this._xmlLabelSummaryExcludedText.Size = new System.Drawing.Size( 48, 16 );
			this._xmlLabelSummaryExcludedText.TabIndex = 8;
			this._xmlLabelSummaryExcludedText.TabStop = false;
			this._xmlLabelSummaryExcludedText.Text = "xmlLabel9";
			this._xmlLabelSummaryExcludedText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelSummaryExcludedValue
			// 
			this._xmlLabelSummaryExcludedValue.AutoSize = true;
			this._xmlLabelSummaryExcludedValue.Location = new System.Drawing.Point( 96, 79 );
			this._xmlLabelSummaryExcludedValue.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
			this._xmlLabelSummaryExcludedValue.MultiLineEnabled = true;
			this._xmlLabelSummaryExcludedValue.Name = "_xmlLabelSummaryExcludedValue";
			this._xmlLabelSummaryExcludedValue.Size = new System.Drawing.Size( 656, 16 );
			this._xmlLabelSummaryExcludedValue.TabIndex = 9;
			this._xmlLabelSummaryExcludedValue.TabStop = false;
			this._xmlLabelSummaryExcludedValue.Text = "xmlLabel10";
			this._xmlLabelSummaryExcludedValue.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _headlineSuccessful
			// 
			this._headlineSuccessful.AutoSize = true;
			this._headlineSuccessful.Location = new System.Drawing.Point( 30, 0 );
			this._headlineSuccessful.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 15 );
			this._headlineSuccessful.Name = "_headlineSuccessful";
			this._headlineSuccessful.OwnerWorkItem = null;
			this._headlineSuccessful.Size = new System.Drawing.Size( 34, 13 );
			this._headlineSuccessful.TabIndex = 14;
			this._headlineSuccessful.Text = "Erfolg";
			// 
			// _tableLayoutPanelDeltaMigration
			// 
			this._tableLayoutPanelDeltaMigration.AutoSize = true;
			this._tableLayoutPanelDeltaMigration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelDeltaMigration.ColumnCount = 1;
			this._tableLayoutPanelDeltaMigration.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this._tableLayoutPanelDeltaMigration.Controls.Add( this._xmlLabelDeltaMigrationHeadline, 0, 0 );
			this._tableLayoutPanelDeltaMigration.Controls.Add( this._xmlLabelDeltaMigrationHint, 0, 1 );
			this._tableLayoutPanelDeltaMigration.Controls.Add( this._roundedButtonStartDeltaMigration, 0, 2 );
			this._tableLayoutPanelDeltaMigration.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelDeltaMigration.Location = new System.Drawing.Point( 30, 521 );
			this._tableLayoutPanelDeltaMigration.Margin = new System.Windows.Forms.Padding( 0 );
			this._tableLayoutPanelDeltaMigration.Name = "_tableLayoutPanelDeltaMigration";
			this._tableLayoutPanelDeltaMigration.RowCount = 3;
			this._tableLayoutPanelDeltaMigration.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelDeltaMigration.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelDeltaMigration.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this._tableLayoutPanelDeltaMigration.Size = new System.Drawing.Size( 760, 92 );
			this._tableLayoutPanelDeltaMigration.TabIndex = 15;
			// 
			// _xmlLabelDeltaMigrationHeadline
			// 
			this._xmlLabelDeltaMigrationHeadline.AutoSize = true;
			this._xmlLabelDeltaMigrationHeadline.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this._xmlLabelDeltaMigrationHeadline.Location = new System.Drawing.Point( 5, 15 );
			this._xmlLabelDeltaMigrationHeadline.Margin = new System.Windows.Forms.Padding( 5, 15, 3, 3 );
			this._xmlLabelDeltaMigrationHeadline.MultiLineEnabled = true;
			this._xmlLabelDeltaMigrationHeadline.Name = "_xmlLabelDeltaMigrationHeadline";
			this._xmlLabelDeltaMigrationHeadline.Size = new System.Drawing.Size( 752, 19 );
			this._xmlLabelDeltaMigrationHeadline.TabIndex = 10;
			this._xmlLabelDeltaMigrationHeadline.TabStop = false;
			this._xmlLabelDeltaMigrationHeadline.Text = "Dokumentbestand";
			this._xmlLabelDeltaMigrationHeadline.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelDeltaMigrationHint
			// 
			this._xmlLabelDeltaMigrationHint.AutoSize = true;
			this._xmlLabelDeltaMigrationHint.Location = new System.Drawing.Point( 6, 42 );
			this._xmlLabelDeltaMigrationHint.Margin = new System.Windows.Forms.Padding( 6, 5, 3, 3 );
			this._xmlLabelDeltaMigrationHint.MultiLineEnabled = true;
			this._xmlLabelDeltaMigrationHint.Name = "_xmlLabelDeltaMigrationHint";
			this._xmlLabelDeltaMigrationHint.Size = new System.Drawing.Size( 751, 16 );
			this._xmlLabelDeltaMigrationHint.TabIndex = 8;
			this._xmlLabelDeltaMigrationHint.TabStop = false;
			this._xmlLabelDeltaMigrationHint.Text = "xmlLabelDeltaMigration";
			this._xmlLabelDeltaMigrationHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _roundedButtonStartDeltaMigration
			// 
			this._roundedButtonStartDeltaMigration.AutoSize = true;
			this._roundedButtonStartDeltaMigration.Location = new System.Drawing.Point( 5, 64 );
			this._roundedButtonStartDeltaMigration.Margin = new System.Windows.Forms.Padding( 5, 3, 3, 3 );
			this._roundedButtonStartDeltaMigration.MinimumSize = new System.Drawing.Size( 100, 25 );
			this._roundedButtonStartDeltaMigration.Name = "_roundedButtonStartDeltaMigration";
			this._roundedButtonStartDeltaMigration.Size = new System.Drawing.Size( 100, 25 );
			this._roundedButtonStartDeltaMigration.TabIndex = 9;
			this._roundedButtonStartDeltaMigration.Text = "DeltaMigration";
			// 
			// _xmlLabelDocumentDifferenceHint
			// 
			this._xmlLabelDocumentDifferenceHint.AutoSize = true;
			this._xmlLabelDocumentDifferenceHint.Location = new System.Drawing.Point( 36, 168 );
			this._xmlLabelDocumentDifferenceHint.Margin = new System.Windows.Forms.Padding( 6, 20, 3, 3 );
			this._xmlLabelDocumentDifferenceHint.MultiLineEnabled = true;
			this._xmlLabelDocumentDifferenceHint.Name = "_xmlLabelDocumentDifferenceHint";
			this._xmlLabelDocumentDifferenceHint.Size = new System.Drawing.Size( 751, 16 );
			this._xmlLabelDocumentDifferenceHint.TabIndex = 16;
			this._xmlLabelDocumentDifferenceHint.TabStop = false;
			this._xmlLabelDocumentDifferenceHint.Text = "Bei Abweichungen ..";
			this._xmlLabelDocumentDifferenceHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// MigrationSummaryView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add( this._tableLayoutPanelOuter );
			this.Name = "MigrationSummaryView";
			this.Size = new System.Drawing.Size( 790, 633 );
			this._tableLayoutPanelOuter.ResumeLayout( false );
			this._tableLayoutPanelOuter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxSuccessfulIcon)).EndInit();
			this._tableLayoutPanelSummary.ResumeLayout( false );
			this._tableLayoutPanelSummary.PerformLayout();
			this._tableLayoutPanelDeltaMigration.ResumeLayout( false );
			this._tableLayoutPanelDeltaMigration.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion Windows-Formulardesigner-generierter Code

		#region Variables

		System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelNotMigratedDocuments;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelInstructionHint;
		ErrorDetails.ErrorDetailsView _errorDetailsView;
		System.Windows.Forms.PictureBox _pictureBoxSuccessfulIcon;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDeltaMigrationHint;
		HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonStartDeltaMigration;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDeltaMigrationHeadline;		
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelNotMigratedDocumentsHeadline;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummarHeadline;
		System.Windows.Forms.TableLayoutPanel _tableLayoutPanelSummary;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryAllText;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryAllValue;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummarySuccessfulText;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummarySuccessfulValue;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryNotMigratedText;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryNotMigratedValue;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryChangedText;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryChangedValue;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryExcludedText;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelSummaryExcludedValue;
		Torderel.Framework.Windows.Controls.Headline2 _headlineSuccessful;
		System.Windows.Forms.TableLayoutPanel _tableLayoutPanelDeltaMigration;
		HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDocumentDifferenceHint;

		#endregion Variables
		#endregion 
	}
}
