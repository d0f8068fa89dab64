/*
 * Edits the subject-field and description-formatting settings of the 'TORDEREL MaskControlSetting'
 * section in Controller.DmsSettingsCollection, keyed by each control's Tag. OnLoad adapts the
 * layout for the IsBo case. SetBindings then reads the settings and sets the controls, which
 * already fires the change handlers that write values back. The radio buttons pick standard rule
 * 1, standard rule 2 or a custom rule that is typed, dropped or picked into the text box. Leaving
 * the text box runs CheckFormatregel, which validates the rule and writes a normalized form back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Configuration.Presentation.Allgemein
{
    /// <summary>
    ///     View zum Anzeigen der Kategorie der Verschlagwortungsknigge
    /// </summary>
    [SmartPart("PeldeRel.Configuration.Presentation.VerschlagwortungskniggeEinstellungenView")]
    public class VerschlagwortungskniggeEinstellungenView : SettingsViewBase
    {
        /// <summary>
        /// Picker opened by BtnFelderAnzeigenClick; its Closing event re-enables the button.
        /// </summary>
        private VerschlagwortungskniggerFelderliste verschlagwortungskniggerFelderliste;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel2;
        private ExtendedGroupBox extendedGroupBox3;
        private ExtendedTextBox txtFormatvorlage;
        private RadioButton optIndividuelleFormatvorlage;
        private RadioButton optNeueStandardFormatvorlage;
        private RadioButton optAlteStandardFormatvorlage;
        private ExtendedGroupBox extendedGroupBox2;
        private ExtendedCheckBox chkDisableBetreff;
        private ExtendedCheckBox chkSaveBetreff;
        private Button btnFelderAnzeigen;

        /// <summary>
        ///     Konstruktor der Klasse VerschlagwortungskniggeEinstellungenView
        /// </summary>
        public VerschlagwortungskniggeEinstellungenView()
        {
            InitializeComponent();
        }

        #region Overrides of SettingsViewBase

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the IsBo case option 2 is hidden and the controls below move up 24 pixels, the
            // step between the radio buttons at 26, 50 and 74.
            if (((WorkItem)Controller.WorkItem).Services.Get<IDmsDataManger>().IsBo())
            {
                optAlteStandardFormatvorlage.Text = "Standardformatregel 1 verwenden (Beschreibung + Ergänzung (der Beschreibung))";
                optNeueStandardFormatvorlage.Visible = false;
                optIndividuelleFormatvorlage.Location = new Point(optIndividuelleFormatvorlage.Location.X, optIndividuelleFormatvorlage.Location.Y - 24);
                txtFormatvorlage.Location = new Point(txtFormatvorlage.Location.X, txtFormatvorlage.Location.Y - 24);
                btnFelderAnzeigen.Location = new Point(btnFelderAnzeigen.Location.X, btnFelderAnzeigen.Location.Y - 24);
            }
            SetBindings();
        }

        protected override void SetBindings()
        {
            var pfad = "TORDEREL MaskControlSetting";

            // Lookups below use path + '.' + Tag, e.g. 'TORDEREL MaskControlSetting.SaveBETREFF'.
            // ValidateBetreffOnSave has no control and is written only together with
            // DisableBETREFF.
            Controller.ReadSetting(pfad, chkSaveBetreff.Tag.ToString(), 0);
            Controller.ReadSetting(pfad, chkDisableBetreff.Tag.ToString(), 0);
            Controller.ReadSetting(pfad, optAlteStandardFormatvorlage.Tag.ToString(), 0);
            Controller.ReadSetting(pfad, txtFormatvorlage.Tag.ToString(), 0);
            Controller.ReadSetting(pfad, "ValidateBetreffOnSave", 0);

            // This binding is the only link for the save-subject box; OnPropertyChanged writes
            // each click straight into Value.
            chkSaveBetreff.DataBindings.Add("Checked", Controller.DmsSettingsCollection[pfad + "." + chkSaveBetreff.Tag], "Value", true, DataSourceUpdateMode.OnPropertyChanged);

            // bool.Parse ignores case, so the handlers' 'TRUE' and 'FALSE' parse, but other text
            // throws. Checking a radio button here fires its handler, which empties the custom
            // rule's Value.
            if (bool.Parse(Controller.DmsSettingsCollection[pfad + "." + optAlteStandardFormatvorlage.Tag].Value))
            {
                optAlteStandardFormatvorlage.Checked = true;
            }
            else
            {
                optNeueStandardFormatvorlage.Checked = true;
            }

            // OriginalValue is tested because the handler just fired has emptied Value. Setting
            // Text below fires TxtFormatvorlageTextChanged, which stores the rule and clears
            // DeleteEntry.
            if (!String.IsNullOrEmpty(Controller.DmsSettingsCollection[pfad + "." + txtFormatvorlage.Tag].OriginalValue))
            {
                optIndividuelleFormatvorlage.Checked = true;
                txtFormatvorlage.Text = Controller.DmsSettingsCollection[pfad + "." + txtFormatvorlage.Tag].OriginalValue;
            }

            // The box shows the inverse of the stored value, matching
            // ChkDisableBetreffCheckedChanged; an empty value leaves it as designed.
            if (!String.IsNullOrEmpty(Controller.DmsSettingsCollection[pfad + "." + chkDisableBetreff.Tag].Value))
            {
                var disableBetreff = bool.Parse(Controller.DmsSettingsCollection[pfad + "." + chkDisableBetreff.Tag].Value);
                chkDisableBetreff.Checked = !disableBetreff;
            }
        }

        protected override void ClearBindings()
        {
            chkSaveBetreff.DataBindings.Clear();
            chkDisableBetreff.DataBindings.Clear();
            optAlteStandardFormatvorlage.DataBindings.Clear();
            txtFormatvorlage.DataBindings.Clear();
        }

        #endregion
        #region Eventhandler

        private void BtnFelderAnzeigenClick(object sender, EventArgs e)
        {
            IList<Field> felderliste = ((WorkItem)Controller.WorkItem).Services.Get<IDmsDataManger>().GetFieldsList();
            // Disabling the button keeps a second picker from being opened until this one closes.
            btnFelderAnzeigen.Enabled = false;
            verschlagwortungskniggerFelderliste = new VerschlagwortungskniggerFelderliste(felderliste, Controller.WorkItem, txtFormatvorlage);
            verschlagwortungskniggerFelderliste.Closing += VerschlagwortungskniggerFelderlisteClosing;
            verschlagwortungskniggerFelderliste.Show(this);
        }

        private void VerschlagwortungskniggerFelderlisteClosing(object sender, CancelEventArgs e)
        {
            btnFelderAnzeigen.Enabled = true;
        }

        private void TxtFormatvorlageDragDrop(object sender, DragEventArgs e)
        {
            // Inserting at Text.Length appends: dropping 'VJ' onto 'BESCHREIBUNG+' gives
            // 'BESCHREIBUNG+VJ+'.
            txtFormatvorlage.Text = txtFormatvorlage.Text.Insert(txtFormatvorlage.Text.Length, e.Data.GetData(DataFormats.Text) + "+");
        }

        private void TxtFormatvorlageDragEnter(object sender, DragEventArgs e)
        {
            // Without an effect the drop is refused and TxtFormatvorlageDragDrop never runs.
            e.Effect = DragDropEffects.Copy;
        }

        private void OptAlteStandardFormatvorlageCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on unchecking, so this runs when the selection moves to or
            // away from option 1. It stores the flag, empties the custom rule, marks it for
            // deletion and locks its text box and picker button.
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + optAlteStandardFormatvorlage.Tag].Value = "TRUE";
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].Value = string.Empty;
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].DeleteEntry = true;
            txtFormatvorlage.Text = string.Empty;
            txtFormatvorlage.Enabled = false;
            btnFelderAnzeigen.Enabled = false;
        }

        private void OptNeueStandardFormatvorlageCheckedChanged(object sender, EventArgs e)
        {
            // Option 2 has no Tag of its own and is stored only as UseoldFormattingRule being
            // false.
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + optAlteStandardFormatvorlage.Tag].Value = "FALSE";
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].Value = string.Empty;
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].DeleteEntry = true;
            txtFormatvorlage.Text = string.Empty;
            txtFormatvorlage.Enabled = false;
            btnFelderAnzeigen.Enabled = false;
        }

        private void OptIndividuelleFormatvorlageCheckedChanged(object sender, EventArgs e)
        {
            // The entry stays marked for deletion until TxtFormatvorlageTextChanged sees non-empty
            // text.
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].Value = txtFormatvorlage.Text;
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].DeleteEntry = true;
            txtFormatvorlage.Enabled = true;
            btnFelderAnzeigen.Enabled = true;
        }

        private void TxtFormatvorlageTextChanged(object sender, EventArgs e)
        {
            // Empty text only sets DeleteEntry and leaves the last Value in place.
            if (!String.IsNullOrEmpty(txtFormatvorlage.Text))
            {
                Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].Value = txtFormatvorlage.Text;
                Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].DeleteEntry = false;
            }
            else
            {
                Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + txtFormatvorlage.Tag].DeleteEntry = true;
            }
        }

        private void ChkDisableBetreffCheckedChanged(object sender, EventArgs e)
        {
            // The stored value is the inverse of Checked; ValidateBetreffOnSave always gets the
            // same 'True' or 'False'.
            var isActive = !chkDisableBetreff.Checked;

            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting." + chkDisableBetreff.Tag].Value = isActive.ToString();
            Controller.DmsSettingsCollection["TORDEREL MaskControlSetting.ValidateBetreffOnSave"].Value = isActive.ToString();
        }

        /// <summary>
        /// Builds formattedValue, passed in empty, from a '+'-separated rule. Quoted parts are
        /// literals and go unchecked; other parts must be fields of I_ARCHIV, or of I_KAMMER in the
        /// IsBo case. On any error a message is shown and the method returns with formattedValue
        /// still empty.
        /// </summary>
        private void CheckFormatregel(string value, ref string formattedValue)
        {
            // An odd count of double quotes means an open literal, e.g. 'VJ+"-' has one.
            if (value.Count(c => c == '"') % 2 > 0)
            {
                MessageBox.Show(@"Fehler in der Formatregel: \nBitte überprüfen Sie die enthaltenen Anführungszeichen!", "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Padding each '+' with spaces lets every part be trimmed: 'vj+"-"+ve' splits into 'vj
            // ', ' "-" ' and ' ve'.
            value = value.Replace("++", "+").Replace("+ +", "+");
            var formatregeln = value.Replace("+"," + ").Split('+');
            var i = 0;
            foreach (var entry in formatregeln)
            {
                var part = entry.Trim();
                if (part.Length > 0)
                {
                    // A quote at both ends marks a literal; a quote at only one end is an error.
                    if ((part[0].ToString(CultureInfo.InvariantCulture) == "\"") && (part[part.Length - 1].ToString(CultureInfo.InvariantCulture) == "\""))
                    {
                        //kein Check
                    }
                    else if ((part[0].ToString(CultureInfo.InvariantCulture) == "\"") && (part[part.Length - 1].ToString(CultureInfo.InvariantCulture) != "\""))
                    {
                        MessageBox.Show(@"Fehler in der Formatregel: \nDer Wert <" + part + @"> konnte nicht validiert werden. Bitte prüfen Sie den Wert.", "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else if ((part[0].ToString(CultureInfo.InvariantCulture) != "\"") && (part[part.Length - 1].ToString(CultureInfo.InvariantCulture) == "\""))
                    {
                        MessageBox.Show(@"Fehler in der Formatregel: \nDer Wert <" + part + @"> konnte nicht validiert werden. Bitte prüfen Sie den Wert.", "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                    }
                    if (part[0].ToString() != "\"")
                    {
                        var parameter = "I_ARCHIV";
                        if (((WorkItem)Controller.WorkItem).Services.Get<IDmsDataManger>().IsBo())
                        {
                            parameter = "I_KAMMER";
                        }
                        if (((WorkItem)Controller.WorkItem).Services.Get<ISaperionAccessController>().IsDdcField(part.ToUpper(), parameter))
                        {
                            // Valid field names replace their part upper-cased without spaces,
                            // e.g. ' ve' becomes 'VE'; literals keep their padding.
                            formatregeln[i] = part.ToUpper().Replace(" ", "");
                        }
                        else
                        {
                            if (part[0].ToString() !="\"")
                            {
                                MessageBox.Show(@"Fehler in der Formatregel: \n<" + part + @"> konnte nicht als Tabellenfeld in I_ARCHIV identifiziert werden. Bitte überprüfen Sie den Wert. Wenn der Wert kein Tabellenfeld, sondern eine Zeichenkette darstellen soll, muss er in Anführungszeichen geschrieben werden.", "Formatregel Validierung", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }
                }
                i++;
            }

            // A trailing '+', as drag and drop leaves, yields a final part of one space that trims
            // to empty and is never replaced; it and any other part that trims to empty are dropped here.
            formatregeln = formatregeln.Where(e => e.Trim().Length > 0).ToArray();

            foreach (var formatregel in formatregeln)
            {
                formattedValue += formatregel + '+';
            }

            // Every part got a trailing '+'; these lines drop one space beside each '+', so 'VJ+
            // "-" +VE+' becomes 'VJ+"-"+VE+'.
            formattedValue = formattedValue.Replace("+ ", "+");
            formattedValue = formattedValue.Replace(" +", "+");
        }

        private void txtFormatvorlage_Leave(object sender, EventArgs e)
        {
            var formattedValue = string.Empty;
            // On a validation error formattedValue stays empty and the typed text is kept for
            // correction.
            CheckFormatregel(txtFormatvorlage.Text, ref formattedValue);

            if (!String.IsNullOrEmpty(formattedValue))
            {
                // Setting Text fires TxtFormatvorlageTextChanged, which stores the normalized
                // rule.
                txtFormatvorlage.Text = formattedValue;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two group boxes in a 5x5 table with 10-pixel spacer rows and columns. The Tag
        /// strings are the setting names joined with the section path; option 2 and the custom
        /// option have none.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.extendedGroupBox3 = new ExtendedGroupBox();
            this.btnFelderAnzeigen = new Button();
            this.txtFormatvorlage = new ExtendedTextBox();
            this.optIndividuelleFormatvorlage = new RadioButton();
            this.optNeueStandardFormatvorlage = new RadioButton();
            this.optAlteStandardFormatvorlage = new RadioButton();
            this.extendedGroupBox2 = new ExtendedGroupBox();
            this.chkDisableBetreff = new ExtendedCheckBox();
            this.chkSaveBetreff = new ExtendedCheckBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.extendedGroupBox3.SuspendLayout();
            this.extendedGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel2.Controls.Add(this.extendedGroupBox3, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.extendedGroupBox2, 1, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel2.Size = new Size(652, 469);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // extendedGroupBox3
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.extendedGroupBox3, 3);
            this.extendedGroupBox3.Controls.Add(this.btnFelderAnzeigen);
            this.extendedGroupBox3.Controls.Add(this.txtFormatvorlage);
            this.extendedGroupBox3.Controls.Add(this.optIndividuelleFormatvorlage);
            this.extendedGroupBox3.Controls.Add(this.optNeueStandardFormatvorlage);
            this.extendedGroupBox3.Controls.Add(this.optAlteStandardFormatvorlage);
            this.extendedGroupBox3.Dock = DockStyle.Fill;
            this.extendedGroupBox3.Location = new Point(13, 179);
            this.extendedGroupBox3.Name = "extendedGroupBox3";
            this.extendedGroupBox3.Size = new Size(626, 277);
            this.extendedGroupBox3.TabIndex = 2;
            this.extendedGroupBox3.Text = "Standard-Formatregel";
            // 
            // btnFelderAnzeigen
            // 
            this.btnFelderAnzeigen.Location = new Point(371, 127);
            this.btnFelderAnzeigen.Name = "btnFelderAnzeigen";
            this.btnFelderAnzeigen.Size = new Size(161, 23);
            this.btnFelderAnzeigen.TabIndex = 4;
            this.btnFelderAnzeigen.Text = "Verfügbare Felder anzeigen";
            this.btnFelderAnzeigen.UseVisualStyleBackColor = true;
            this.btnFelderAnzeigen.Click += new EventHandler(this.BtnFelderAnzeigenClick);
            // 
            // txtFormatvorlage
            // 
            this.txtFormatvorlage.AllowDrop = true;
            this.txtFormatvorlage.CaptionAlign = default(CaptionAlignment);
            this.txtFormatvorlage.Location = new Point(33, 98);
            this.txtFormatvorlage.Name = "txtFormatvorlage";
            this.txtFormatvorlage.Size = new Size(496, 22);
            this.txtFormatvorlage.TabIndex = 3;
            this.txtFormatvorlage.Tag = "AlternativeFormattingRule";
            this.txtFormatvorlage.TextChanged += new EventHandler(this.TxtFormatvorlageTextChanged);
            this.txtFormatvorlage.DragDrop += new DragEventHandler(this.TxtFormatvorlageDragDrop);
            this.txtFormatvorlage.DragEnter += new DragEventHandler(this.TxtFormatvorlageDragEnter);
            this.txtFormatvorlage.Leave += new EventHandler(this.txtFormatvorlage_Leave);
            // 
            // optIndividuelleFormatvorlage
            // 
            this.optIndividuelleFormatvorlage.AutoSize = true;
            this.optIndividuelleFormatvorlage.Location = new Point(15, 74);
            this.optIndividuelleFormatvorlage.Name = "optIndividuelleFormatvorlage";
            this.optIndividuelleFormatvorlage.Size = new Size(195, 17);
            this.optIndividuelleFormatvorlage.TabIndex = 2;
            this.optIndividuelleFormatvorlage.TabStop = true;
            this.optIndividuelleFormatvorlage.Text = "Individuelle Formatregel verwenden:";
            this.optIndividuelleFormatvorlage.UseVisualStyleBackColor = true;
            this.optIndividuelleFormatvorlage.CheckedChanged += new EventHandler(this.OptIndividuelleFormatvorlageCheckedChanged);
            // 
            // optNeueStandardFormatvorlage
            // 
            this.optNeueStandardFormatvorlage.AutoSize = true;
            this.optNeueStandardFormatvorlage.Location = new Point(15, 50);
            this.optNeueStandardFormatvorlage.Name = "optNeueStandardFormatvorlage";
            this.optNeueStandardFormatvorlage.Size = new Size(487, 17);
            this.optNeueStandardFormatvorlage.TabIndex = 1;
            this.optNeueStandardFormatvorlage.TabStop = true;
            this.optNeueStandardFormatvorlage.Text = "Standardformatregel 2 verwenden (Beschreibung + VJ + ggf. VM + Ergänzung (der Beschreibung))";
            this.optNeueStandardFormatvorlage.UseVisualStyleBackColor = true;
            this.optNeueStandardFormatvorlage.CheckedChanged += new EventHandler(this.OptNeueStandardFormatvorlageCheckedChanged);
            // 
            // optAlteStandardFormatvorlage
            // 
            this.optAlteStandardFormatvorlage.AutoSize = true;
            this.optAlteStandardFormatvorlage.Location = new Point(15, 26);
            this.optAlteStandardFormatvorlage.Name = "optAlteStandardFormatvorlage";
            this.optAlteStandardFormatvorlage.Size = new Size(490, 17);
            this.optAlteStandardFormatvorlage.TabIndex = 0;
            this.optAlteStandardFormatvorlage.TabStop = true;
            this.optAlteStandardFormatvorlage.Tag = "UseoldFormattingRule";
            this.optAlteStandardFormatvorlage.Text = "Standardformatregel 1 verwenden (Beschreibung + Ergänzung (der Beschreibung) + VJ) + ggf. VM)";
            this.optAlteStandardFormatvorlage.UseVisualStyleBackColor = true;
            this.optAlteStandardFormatvorlage.CheckedChanged += new EventHandler(this.OptAlteStandardFormatvorlageCheckedChanged);
            // 
            // extendedGroupBox2
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.extendedGroupBox2, 3);
            this.extendedGroupBox2.Controls.Add(this.chkDisableBetreff);
            this.extendedGroupBox2.Controls.Add(this.chkSaveBetreff);
            this.extendedGroupBox2.Dock = DockStyle.Fill;
            this.extendedGroupBox2.Location = new Point(13, 13);
            this.extendedGroupBox2.MinimumSize = new Size(260, 130);
            this.extendedGroupBox2.Name = "extendedGroupBox2";
            this.extendedGroupBox2.Size = new Size(626, 150);
            this.extendedGroupBox2.TabIndex = 1;
            this.extendedGroupBox2.Text = "Bei Eingabe einer Beschreibung";
            // 
            // chkDisableBetreff
            // 
            this.chkDisableBetreff.AutoSize = true;
            this.chkDisableBetreff.Location = new Point(15, 54);
            this.chkDisableBetreff.Name = "chkDisableBetreff";
            this.chkDisableBetreff.Size = new Size(156, 17);
            this.chkDisableBetreff.TabIndex = 1;
            this.chkDisableBetreff.Tag = "DisableBETREFF";
            this.chkDisableBetreff.Text = "Das Betreff-Feld bleibt aktiv";
            this.chkDisableBetreff.UseVisualStyleBackColor = true;
            this.chkDisableBetreff.CheckedChanged += new EventHandler(this.ChkDisableBetreffCheckedChanged);
            // 
            // chkSaveBetreff
            // 
            this.chkSaveBetreff.AutoSize = true;
            this.chkSaveBetreff.Location = new Point(15, 29);
            this.chkSaveBetreff.Name = "chkSaveBetreff";
            this.chkSaveBetreff.Size = new Size(327, 17);
            this.chkSaveBetreff.TabIndex = 0;
            this.chkSaveBetreff.Tag = "SaveBETREFF";
            this.chkSaveBetreff.Text = "Inhalt des Betreff-Felds wird in das Ergänzungsfeld übernommen";
            this.chkSaveBetreff.UseVisualStyleBackColor = true;
            // 
            // VerschlagwortungskniggeEinstellungenView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(243, 242, 239);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new Padding(0);
            this.Name = "VerschlagwortungskniggeEinstellungenView";
            this.Size = new Size(652, 469);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.extendedGroupBox3.ResumeLayout(false);
            this.extendedGroupBox3.PerformLayout();
            this.extendedGroupBox2.ResumeLayout(false);
            this.extendedGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
