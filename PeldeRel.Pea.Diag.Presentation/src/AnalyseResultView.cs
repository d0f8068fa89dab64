/*
 * Displays the result XML of the controller's current analysis result in a rich text box that
 * fills the view. The controller is created new when the view is injected. Once the view loads, it
 * subscribes to the controller's PropertyChanged event. Each change of AnalyseResult reformats the
 * XML with indentation and replaces the text box contents, and text that does not parse as XML is
 * shown unchanged.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.StateModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;
using PeldeRel.Recognition;
using System.Xml;

namespace PeldeRel.Pea.Diag.Presentation
{
	[SmartPart("PeldeRel.Pea.Diag.AnalyseResultView")]
	public class AnalyseResultView : UserControl, ISmartPartInfoProvider
	{
		private IContainer components = null;
		private WindowSmartPartInfo windowSmartPartInfo1;
		private RichTextBox richTextBoxAnalyseResult;
		private SmartPartInfoProvider infoProvider;

		[InjectionConstructor]
		public AnalyseResultView()
		{
			this.InitializeComponent();
		}

		[CreateNew]
		public AnalyseResultController AnalyseResultController { get; set; }

		/// <inheritdoc />
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The subscription is made in OnLoad because the injected controller property can only
			// be set after the constructor has run. A result assigned before load is not shown
			// until it changes again.
			this.AnalyseResultController.PropertyChanged += AnalyseResultController_PropertyChanged;
		}

		private void AnalyseResultController_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "AnalyseResult")
			{
				// A null result passes an empty string. LoadXml throws on an empty string, so the
				// catch branch appends nothing and the box is cleared.
				this.SetAnalyseResult(this.AnalyseResultController.AnalyseResult != null ? this.AnalyseResultController.AnalyseResult.ResultXml : string.Empty);
			}
		}

		private void SetAnalyseResult(string analyseResult)
		{
			// Null leaves the current text as it is. This can only happen when the result exists
			// but its ResultXml is null.
			if (analyseResult == null)
			{
				return;
            }

            // proper formatting of the XML document
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(analyseResult);

				XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true
                };

				// Disposing the writer flushes its output into the builder, so ToString below sees
				// the complete indented document.
				using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
                {
                    xmlDoc.Save(writer);
                }
            }
            catch (XmlException)
            {
                // Input that is not well-formed XML ends up here and is shown exactly as received,
                // without indentation.
                stringBuilder.Append(analyseResult);
            }

            this.richTextBoxAnalyseResult.Text = stringBuilder.ToString();
        }

		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// The window title comes from windowSmartPartInfo1, which InitializeComponent
			// registers with this provider.
			return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
		}

		public event EventHandler RefreshSmartPartInfo;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
		    if (disposing && (this.components != null))
		    {
		        this.components.Dispose();
		    }
		    base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoProvider = new SmartPartInfoProvider();
			this.windowSmartPartInfo1 = new WindowSmartPartInfo();
			this.richTextBoxAnalyseResult = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();

			// -------------------------------------
			// windowSmartPartInfo1
			// -------------------------------------
			this.windowSmartPartInfo1.AcceptButton = null;
			this.windowSmartPartInfo1.CancelButton = null;
			this.windowSmartPartInfo1.Description = "";
			this.windowSmartPartInfo1.Title = "Analyseergebnis";

			// Info Provider
			this.infoProvider.Items.Add(this.windowSmartPartInfo1);

			// -------------------------------------
			// richTextBoxAnalyseResult
			// -------------------------------------
			this.richTextBoxAnalyseResult.Dock = DockStyle.Fill;
			this.richTextBoxAnalyseResult.Location = new System.Drawing.Point(0, 0);
			this.richTextBoxAnalyseResult.Name = "richTextBoxAnalyseResult";
			this.richTextBoxAnalyseResult.Size = new System.Drawing.Size(499, 456);
			this.richTextBoxAnalyseResult.TabIndex = 0;
			this.richTextBoxAnalyseResult.Text = "";

			// -------------------------------------
			// AnalyseResultView
			// -------------------------------------
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.richTextBoxAnalyseResult);
			this.Name = "AnalyseResultView";
			this.Size = new System.Drawing.Size(499, 456);
			this.ResumeLayout(false);
		}

		#endregion

	}

}
