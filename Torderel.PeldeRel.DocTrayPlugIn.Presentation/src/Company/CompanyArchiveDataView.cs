/*
 * Drives a Windows Forms mask whose fields are bound two ways to a company-mask presentation
 * object reached through Controller. OnLoad binds the plain fields through SetBindings, keeps
 * either the text box or the combo for the subject, and subscribes to change events. FillCombo
 * fills each grid combo with its list, its display and value columns and a SelectedValue binding,
 * and FormatCombo sets the combo's search columns. The business-partner combo has three extra
 * paths: a lazily created search provider that reloads partners as the user types, a source swap
 * when the controller reports a new partner list, and lazy loading of a single value. Dispose
 * detaches these handlers and the provider, so the presentation keeps no reference to the view.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using PeldeRel.Dokumentekorb.Public;
using Torderel.PeldeRel.Interface.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.ComplexControls;
using static Torderel.Framework.Windows.Controls.ExtendedGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;

namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company
{

	/// <summary>
	/// Markendialog in dem DMSs Archivdaten bearbeitet und Dokumente indiziert werden koennen.
	/// </summary>
	[SmartPart("Torderel.PeldeRel.DocTrayPlugIn.Company.ArchiveData")]
	public class CompanyArchiveDataView : CompanyMaskBaseView
	{
		#region Properties

		/// <summary>
		/// Backing field for BusinessPartnerComboBoxSimpleSearchProvider. It stays null until the
		/// getter first creates the provider, and becomes null again when the setter is given null,
		/// which unhooks and disposes the current instance.
		/// </summary>
		private DmsGridComboBoxSimpleSearchProvider _businessPartnerComboBoxSimpleSearchProvider;
		/// <summary>
		/// Filled through the framework's service injection because of the ServiceDependency
		/// attribute, not by this class.
		/// </summary>
		[ServiceDependency]
		public IInstalledEnvironmentManager InstalledEnvironmentManager { get; set; }

		#endregion


		#region Construction

		/// <summary>
		/// Only builds the controls. Bindings need Controller and its presentation, so they are set
		/// up in OnLoad.
		/// </summary>
		public CompanyArchiveDataView()
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
			{
				InitializeComponent();
			}
		}
		#endregion

		#region Event Handling
		protected override void OnLoad(EventArgs e)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, e))
			{
				base.OnLoad(e);

				// The plain fields are bound only once. On the first load bindingSource still has
				// no data source, and calling SetBindings again would add a second binding to the
				// same control property, which WinForms rejects with an exception.
				if (bindingSource.DataSource == null && Controller.CompanyMaskPresentation != null)
				{
					SetBindings();
				}
				// Hands the controller's work item to the presentation provider;
				// ShowDpiAwareImages uses the same work item to look up the browse icon.
				presentationProvider.OwnerWorkItem = Controller.WorkItem;

				ShowDpiAwareImages();

				// Only one subject input stays on the panel. With the legacy setting the free text
				// box is removed and the combo keeps its label; otherwise the combo and its label
				// are removed. SetBindings and FillCombo test the same setting, so the removed
				// control is never bound.
				if (Controller.GlobalSettings.UseLegacyBetreff)
				{
					panelTopic.Controls.Remove(txtTopic);
				}
				else
				{
					panelTopic.Controls.Remove(lblTopic);
					panelTopic.Controls.Remove(cmbTopic);
				}

				// These are the same ten combos that FillCombo has branches for. cmbTopic is
				// passed even after it was removed above, and FillCombo then skips it through its
				// legacy check.
				SetComboBoxLoading(cmbCompany);
				SetComboBoxLoading(cmbBusinessPartner);
				SetComboBoxLoading(cmbBusinessPartnerType);
				SetComboBoxLoading(cmbMonthOfAssessment);
				SetComboBoxLoading(cmbResponsible);
				SetComboBoxLoading(cmbArea);
				SetComboBoxLoading(cmbFolder);
				SetComboBoxLoading(cmbRegister);
				SetComboBoxLoading(cmbTopic);
				SetComboBoxLoading(cmbDocumentState);

				// hier nach Propertynamen des Models binden, um die Buttons auch zur Design Time anzuzeigen
				bindingSourceEnabled.DataSource = Controller.CompanyMaskPresentation;
				// The browse button is enabled only while IsCompanySelected is true. It uses its
				// own binding source, so it does not share a currency manager with the field
				// bindings.
				btnBrowseCompanyPartner.DataBindings.Add("Enabled", bindingSourceEnabled, "IsCompanySelected", true, DataSourceUpdateMode.OnPropertyChanged);

				// Removing the handler before adding it keeps exactly one subscription if OnLoad
				// runs more than once. The same pattern is used for the presentation below and for
				// every combo handler in FillCombo.
				Controller.PropertyChanged -= Controller_PropertyChanged;
				Controller.PropertyChanged += Controller_PropertyChanged;

				// The presentation may still be null at load time. In that case the
				// optimized-search toggle and the partner sync are not wired, and
				// CompanyMaskPresentation_PropertyChanged never runs.
				if (Controller.CompanyMaskPresentation != null)
				{
					Controller.CompanyMaskPresentation.PropertyChanged -= CompanyMaskPresentation_PropertyChanged;
					Controller.CompanyMaskPresentation.PropertyChanged += CompanyMaskPresentation_PropertyChanged;
				}
			}
		}

		/// <summary>
		/// Reacts to two model properties. A change of UseOptimizedBusinessPartnersForCompany
		/// attaches or detaches the search provider. A new SelectedBusinessPartner is copied into
		/// the combo, but only in optimized mode.
		/// </summary>
		private void CompanyMaskPresentation_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ICompanyMaskPresentation.UseOptimizedBusinessPartnersForCompany))
			{
				if (Controller.CompanyMaskPresentation.UseOptimizedBusinessPartnersForCompany)
				{
					AddSimpleSearchProviderBusinessPartner();
				}
				else
				{
					RemoveSimpleSearchProviderBusinessPartner();
				}
			}

			if (e.PropertyName == nameof(ICompanyMaskPresentation.SelectedBusinessPartner))
			{
				if (Controller.CompanyMaskPresentation.UseOptimizedBusinessPartnersForCompany)
				{
					var value = cmbBusinessPartner.SelectedValue != null ? cmbBusinessPartner.SelectedValue.ToString() : null;
					// The combo is written only when the values differ ignoring case, so a value
					// that just came from the combo's own binding is not written back. Example:
					// the combo holds "k1" and the model holds "K1", Compare returns 0 and nothing
					// is assigned. Null against null also returns 0.
					if (string.Compare(value, Controller.CompanyMaskPresentation.SelectedBusinessPartner, StringComparison.OrdinalIgnoreCase) != 0)
					{
						cmbBusinessPartner.SelectedValue = Controller.CompanyMaskPresentation.SelectedBusinessPartner;
					}
				}
			}
		}

		/// <summary>
		/// In optimized mode, clearing the partner text with Backspace or Delete empties the
		/// selection and asks the presentation for partners with an empty filter.
		/// </summary>
		private void CmbBusinessPartner_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (Controller?.CompanyMaskPresentation == null || !Controller.CompanyMaskPresentation.UseOptimizedBusinessPartnersForCompany)
				{
					return;
				}

				if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
				{
					// HasInputPrompt covers the case where the box shows only its prompt text.
					// That case counts as empty, the same as a text of zero characters.
					if (cmbBusinessPartner.Text.Length == 0 || cmbBusinessPartner.HasInputPrompt())
					{
						//EMPTY VALUE
						cmbBusinessPartner.SelectedValue = null;

						Controller.CompanyMaskPresentation.FindBusinessPartners(string.Empty);
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure is traced. Only exceptions that DocTrayExceptionHelper classifies
				// as system exceptions propagate; all others end here, so a key event does not
				// bring the mask down.
				Tracer.Error(Namespace.TraceCategory, ex);
				if (DocTrayExceptionHelper.IsSystemException(ex))
				{
					throw;
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Assigning null runs the property's setter, which removes the read-data handler, clears
		/// the drop-down's provider and disposes the instance. If no provider was ever created, the
		/// field and the value are both null and the setter does nothing.
		/// </summary>
		private void RemoveSimpleSearchProviderBusinessPartner()
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				//Der Setter von BusinessPartnerComboBoxSimpleSearchProvider räumt alles sauber auf
				BusinessPartnerComboBoxSimpleSearchProvider = null;
			}
		}

		/// <summary>
		/// Reading the property creates the provider on first use, which also subscribes the
		/// read-data handler. When the combo has no drop-down control, nothing is attached and only
		/// an error trace is written.
		/// </summary>
		private void AddSimpleSearchProviderBusinessPartner()
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				if (cmbBusinessPartner?.DropDownControl != null)
				{
					cmbBusinessPartner.DropDownControl.SimpleSearchProvider = BusinessPartnerComboBoxSimpleSearchProvider;
				}
				else
				{
					Tracer.Error(Namespace.TraceCategory, "AddSimpleSearchProviderBusinessPartner:: Not Set! : (cmbBusinessPartner == null || cmbBusinessPartner.DropDownControl == null)");
				}
			}
		}

		/// <summary>
		/// The getter creates the provider on demand and wires
		/// GridComboBoxSimpleSearchProvider_SimpleSearchReadDataBusinessPartner to it. The setter
		/// ignores an assignment of the same instance. An assignment of null unhooks the provider,
		/// detaches it from the drop-down and disposes it.
		/// </summary>
		private DmsGridComboBoxSimpleSearchProvider BusinessPartnerComboBoxSimpleSearchProvider
		{
			get
			{
				if (_businessPartnerComboBoxSimpleSearchProvider == null)
				{
					_businessPartnerComboBoxSimpleSearchProvider = new DmsGridComboBoxSimpleSearchProvider(cmbBusinessPartner);
					_businessPartnerComboBoxSimpleSearchProvider.SimpleSearchReadData += GridComboBoxSimpleSearchProvider_SimpleSearchReadDataBusinessPartner;
				}

				return _businessPartnerComboBoxSimpleSearchProvider;
			}

			set
			{
				if (_businessPartnerComboBoxSimpleSearchProvider != value)
				{
					if (value == null)
					{
						// This line is reached only while the field is non-null: value is null
						// here, and the two were found to differ.
						_businessPartnerComboBoxSimpleSearchProvider.SimpleSearchReadData -= GridComboBoxSimpleSearchProvider_SimpleSearchReadDataBusinessPartner;

						if (cmbBusinessPartner != null && cmbBusinessPartner.DropDownControl != null)
						{
							cmbBusinessPartner.DropDownControl.SimpleSearchProvider = null;
						}

						//Dispose sorgt aktuell noch dafür dass die unbehandelten Aufträge die noch nicht Ausgeführt wurden ebfs.
						//als abgebrochen gekennzeichnet werden
						_businessPartnerComboBoxSimpleSearchProvider.Dispose();
					}

					_businessPartnerComboBoxSimpleSearchProvider = value;
				}
			}
		}

		/// <summary>
		/// Called by the search provider with the user's text. Prompt text is replaced by an empty
		/// filter, the presentation reloads partners for that filter, and the filter actually used
		/// is returned to the provider. Example: the prompt is shown, so filterText becomes "",
		/// FindBusinessPartners("") runs, and "" is returned.
		/// </summary>
		private string GridComboBoxSimpleSearchProvider_SimpleSearchReadDataBusinessPartner(object sender, string filterText)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, filterText))
			{
				//EMPTY VALUE
				//Wenn Inputprompt im Text steht soll nach string.Empty gefiltert werden
				if (cmbBusinessPartner.HasInputPrompt())
				{
					filterText = string.Empty;
				}

				Controller.CompanyMaskPresentation.FindBusinessPartners(filterText);

				return filterText;
			}
		}

		/// <summary>
		/// The controller reports new partner data under this full state-key name. The view ignores
		/// all other controller properties.
		/// </summary>
		private void Controller_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "PeldeRel.Dokumentekorb.Presentation.StateKey.BusinessPartnerBinding")
			{
				Controller_PropertyChangedBusinessPartnerBinding();
			}
		}

		/// <summary>
		/// Either repaints or rebinds the partner combo, depending on whether the presentation's
		/// partner list is still the same instance the combo shows.
		/// </summary>
		private void Controller_PropertyChangedBusinessPartnerBinding()
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
			{
				BindingSource oldBs = cmbBusinessPartner.DataSource as BindingSource;

				BindingList<IDmsBaseField> oldBindingList = oldBs?.DataSource as BindingList<IDmsBaseField>;

				// The same list instance means only its contents changed. Repainting is then
				// enough, and the selection and the bindings stay as they are.
				if (oldBindingList != null && oldBindingList == Controller.CompanyMaskPresentation.BusinessPartners)
				{
					//Refresh reicht hier. Die anderen Werte in der Maske sind nicht auf den Wechsel angewiesen
					cmbBusinessPartner.Refresh();
					Tracer.Verbose(Namespace.TraceCategory, "Controller_PropertyChangedBusinessPartnerBinding - BindingLists have equal references");
				}
				else
				{
					// A fresh BindingSource wraps the new list, so the combo does not keep the old
					// source's position or list.
					BindingSource newBs = new BindingSource { DataSource = Controller.CompanyMaskPresentation.BusinessPartners };

					//EMPTY VALUE
					object oldSelectedValue = null;

					if (cmbBusinessPartner.SelectedRow != null)
					{
						IBusinessPartner cmbItem = cmbBusinessPartner.SelectedRow.BindedObject as IBusinessPartner;
						if (cmbItem != null)
						{
							// The previous selection is kept only when no partner type is chosen
							// or when it matches the chosen type. Example: type "K" is selected
							// and the partner's Satzart is "K", so its value is restored. With a
							// Satzart of "L" the combo comes back empty.
							if (cmbBusinessPartnerType.SelectedValue == null ||
								cmbBusinessPartnerType.SelectedValue.ToString() == cmbItem.Satzart)
							{
								oldSelectedValue = cmbBusinessPartner.SelectedValue;
							}
						}
					}

					//Neue Source zuweisen
					oldBs = cmbBusinessPartner.DataSource as BindingSource;
					// The old source is read again right before the swap and released only after
					// it, so the combo never points to a disposed source.
					cmbBusinessPartner.DataSource = newBs;

					//Ältere vorherige Source freigeben
					if (oldBs != null)
					{
						// Clearing DataSource before Dispose drops the old source's hold on its
						// list, which can still be the presentation's own object.
						oldBs.DataSource = null;
						oldBs.Dispose();
					}

					// Column formatting and search columns are applied again for the new source
					// before the old value is restored.
					FormatCombo(cmbBusinessPartner);

					//EMPTY VALUE
					if (oldSelectedValue != null)
					{
						// A null value, meaning the selection did not fit the type or there was
						// none, leaves the combo with no partner selected.
						cmbBusinessPartner.SelectedValue = oldSelectedValue;
					}

					Tracer.Verbose(Namespace.TraceCategory, "Controller_PropertyChangedBusinessPartnerBinding - BindingLists have different references");
				}
			}
		}

		/// <summary>
		/// Legt die Control Bindings fest.
		/// </summary>
		protected override void SetBindings()
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
			{
				// The UI handler is removed from the previous presentation before the source is
				// replaced. A replaced presentation therefore stops calling
				// PropertyChangedUpdateUI, and repeated calls do not stack handlers.
				var previousPresentation = bindingSource.DataSource as ICompanyMaskPresentation;
				if (previousPresentation != null)
				{
					previousPresentation.PropertyChanged -= PropertyChangedUpdateUI;
				}

				bindingSource.DataSource = Controller.CompanyMaskPresentation;

				ICompanyMaskPresentation currentPresentation = bindingSource.DataSource as ICompanyMaskPresentation;
				if (currentPresentation != null)
				{
					currentPresentation.PropertyChanged += PropertyChangedUpdateUI;
				}

				// The dates, the reminder, the note and its show flag write back on every property
				// change. Formatting is enabled on each binding, so text and the model's typed
				// values are converted in both directions.
				dtDocumentInbound.DataBindings.Add("Text", bindingSource, "DocumentInboundDate", true, DataSourceUpdateMode.OnPropertyChanged);
				dtDocumentOutbound.DataBindings.Add("Text", bindingSource, "DocumentOutboundDate", true, DataSourceUpdateMode.OnPropertyChanged);
				// The year and the notice recipients write back only when the control validates. A
				// half-typed year such as "20" on the way to "2024" is therefore not pushed to the
				// model on every keystroke.
				txtYearOfAssessment.DataBindings.Add("Text", bindingSource, "SelectedYearOfAssessment", true, DataSourceUpdateMode.OnValidation);
				dtReminderDate.DataBindings.Add("Text", bindingSource, "ReminderDate", true, DataSourceUpdateMode.OnPropertyChanged);
				chkShowNote.DataBindings.Add("Checked", bindingSource, "ShowNote", true, DataSourceUpdateMode.OnPropertyChanged);
				txtNote.DataBindings.Add("Text", bindingSource, "Note", true, DataSourceUpdateMode.OnPropertyChanged);
				txtNoticeEmployee.DataBindings.Add("Text", bindingSource, "SelectedNoticeUsersAsString", true, DataSourceUpdateMode.OnValidation);

				// The topic text box is bound only outside legacy mode. In legacy mode FillCombo
				// binds cmbTopic to Topic instead.
				if (!Controller.GlobalSettings.UseLegacyBetreff)
				{
					txtTopic.DataBindings.Add("Text", bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);
				}
			}
		}

		/// <summary>
		/// Configures whichever combo is passed. It sets the display and value columns, wraps the
		/// presentation's list in the combo's designer binding source, attaches the shared
		/// BeforeShowDropDown handler and binds SelectedValue to the matching Selected property.
		/// The company and partner combos bind straight to the presentation; the others go through
		/// bindingSource, which holds the same presentation after SetBindings.
		/// </summary>
		protected override void FillCombo(ExtendedGridComboBox comboBox)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, comboBox))
			{
				#region cmbCompany

				if (comboBox == cmbCompany)
				{
					cmbCompany.DropDownControl.AutoColumnFormatting = true;
					cmbCompany.DropDownControl.ShowNoDataPrompt = false;
					cmbCompany.DisplayMember = "Description";
					cmbCompany.ValueMember = "Number";
					bindingSourceComboCompany.DataSource = Controller.CompanyMaskPresentation.Companies;
					cmbCompany.DataSource = bindingSourceComboCompany;
					cmbCompany.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbCompany.BeforeShowDropDown += ComboBeforeShowDropDown;
					// The company combo stores the company's Number as its value, while most other
					// combos store ID.
					cmbCompany.DataBindings.Add("SelectedValue", Controller.CompanyMaskPresentation, "SelectedCompany", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbBusinessPartner

				if (comboBox == cmbBusinessPartner)
				{
					cmbBusinessPartner.DropDownControl.AutoColumnFormatting = true;
					cmbBusinessPartner.DropDownControl.ShowNoDataPrompt = false;
					cmbBusinessPartner.DisplayMember = "Description";
					cmbBusinessPartner.ValueMember = "ID";
					// This is the partner list as first bound.
					// Controller_PropertyChangedBusinessPartnerBinding may later give the combo a
					// new BindingSource instead.
					bindingSourceComboBusinessPartner2.DataSource = Controller.CompanyMaskPresentation.BusinessPartners;
					cmbBusinessPartner.DataSource = bindingSourceComboBusinessPartner2;
					cmbBusinessPartner.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbBusinessPartner.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbBusinessPartner.DataBindings.Add("SelectedValue", Controller.CompanyMaskPresentation, "SelectedBusinessPartner", true, DataSourceUpdateMode.OnPropertyChanged);
					bindingSourceEnabledBusinessPartner.DataSource = Controller.CompanyMaskPresentation;
					// The partner combo can be used only while IsCompanySelected is true. The
					// Enabled binding has its own source, separate from the selection binding.
					cmbBusinessPartner.DataBindings.Add("Enabled", bindingSourceEnabledBusinessPartner, "IsCompanySelected", true, DataSourceUpdateMode.OnPropertyChanged);
					// KeyUp is hooked here and not in the designer, so the handler exists only
					// after this combo was filled. Dispose removes it again.
					cmbBusinessPartner.KeyUp -= CmbBusinessPartner_KeyUp;
					cmbBusinessPartner.KeyUp += CmbBusinessPartner_KeyUp;
				}

				#endregion

				#region cmbBusinessPartnerType

				if (comboBox == cmbBusinessPartnerType)
				{
					cmbBusinessPartnerType.DropDownControl.AutoColumnFormatting = true;
					cmbBusinessPartnerType.DropDownControl.ShowNoDataPrompt = false;
					// Partner types show and store the same ID column. This value is what
					// Controller_PropertyChangedBusinessPartnerBinding compares with a partner's
					// Satzart.
					cmbBusinessPartnerType.DisplayMember = "ID";
					cmbBusinessPartnerType.ValueMember = "ID";
					bindingSourceComboBusinessPartnerTypes.DataSource = Controller.CompanyMaskPresentation.BusinessPartnerTypes;
					cmbBusinessPartnerType.DataSource = bindingSourceComboBusinessPartnerTypes;
					cmbBusinessPartnerType.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbBusinessPartnerType.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbBusinessPartnerType.DataBindings.Add("SelectedValue", bindingSource, "SelectedBusinessPartnerType", true, DataSourceUpdateMode.OnPropertyChanged);
					cmbBusinessPartnerType.DataBindings.Add("Enabled", Controller.CompanyMaskPresentation, "IsCompanySelected", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbArea

				if (comboBox == cmbArea)
				{
					cmbArea.DropDownControl.AutoColumnFormatting = true;
					cmbArea.DropDownControl.ShowNoDataPrompt = false;
					cmbArea.DisplayMember = "Description_Dms";
					cmbArea.ValueMember = "ID";
					bindingSourceComboArea.DataSource = Controller.CompanyMaskPresentation.Bereich;
					cmbArea.DataSource = bindingSourceComboArea;
					cmbArea.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbArea.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbArea.DataBindings.Add("SelectedValue", bindingSource, "SelectedBereich", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbFolder

				if (comboBox == cmbFolder)
				{
					cmbFolder.DropDownControl.AutoColumnFormatting = true;
					cmbFolder.DropDownControl.ShowNoDataPrompt = false;
					cmbFolder.DisplayMember = "Description";
					cmbFolder.ValueMember = "ID";
					bindingSourceComboFolder.DataSource = Controller.CompanyMaskPresentation.Ordner;
					bindingSourceComboFolder.ListChanged -= BindingSourceComboFolderOnListChanged;
					bindingSourceComboFolder.ListChanged += BindingSourceComboFolderOnListChanged;
					cmbFolder.DataSource = bindingSourceComboFolder;
					cmbFolder.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbFolder.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbFolder.DataBindings.Add("SelectedValue", bindingSource, "SelectedOrdner", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbRegister

				if (comboBox == cmbRegister)
				{
					cmbRegister.DropDownControl.AutoColumnFormatting = true;
					cmbRegister.DropDownControl.ShowNoDataPrompt = false;
					cmbRegister.DisplayMember = "Description";
					cmbRegister.ValueMember = "ID";
					bindingSourceComboRegister.DataSource = Controller.CompanyMaskPresentation.Register;

					bindingSourceComboRegister.ListChanged -= BindingSourceComboRegister_ListChanged;
					bindingSourceComboRegister.ListChanged += BindingSourceComboRegister_ListChanged;

					cmbRegister.DataSource = bindingSourceComboRegister;
					cmbRegister.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbRegister.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbRegister.DataBindings.Add("SelectedValue", bindingSource, "SelectedRegister", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbTopic

				// Configured only in legacy mode. Otherwise OnLoad has removed cmbTopic from the
				// panel, and it stays unbound.
				if (comboBox == cmbTopic && Controller.GlobalSettings.UseLegacyBetreff)
				{
					cmbTopic.DropDownControl.AutoColumnFormatting = true;
					cmbTopic.DropDownControl.ShowNoDataPrompt = false;
					cmbTopic.DisplayMember = "Description";
					cmbTopic.ValueMember = "ID";

					bindingSourceComboTopic.DataSource = Controller.CompanyMaskPresentation.Topics;
					cmbTopic.DataSource = bindingSourceComboTopic;

					cmbTopic.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbTopic.BeforeShowDropDown += ComboBeforeShowDropDown;

					cmbTopic.NavigatorMode = true;
					cmbTopic.AutoComplete = false;

					// das AutoValidate muss für Controls die auf diesem UC liegend im Panel liegen abgeschalten werden,
					// damit es nicht zu N-Exceptions im SetCaption des ErrorProvider kommt.
					cmbTopic.AutoValidate = AutoValidate.Disable;

					// das Cause Validation in diesem Fall auch nur softly gesetzt wird, muss es auch am Control abgehandelt werden.

					cmbTopic.CausesValidation = false;

					// Reflection looks up a non-public instance field named innerRuntimeComboBox
					// on the combo's runtime type. When the field exists and holds a Control, that
					// inner control's Text is also bound to Topic.
					System.Reflection.FieldInfo[] fieldInfos =
						cmbTopic.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

					var fieldInfo = fieldInfos.FirstOrDefault(info => info.Name == "innerRuntimeComboBox");

					if (fieldInfo != null)
					{
						if (fieldInfo.GetValue(cmbTopic) is Control cmbBox)
						{
							cmbBox.DataBindings.Add("Text", bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);
						}
					}

					// The outer binding is added in every case, so Topic still follows
					// cmbTopic.Text when the inner field is not found.
					cmbTopic.DataBindings.Add("Text", bindingSource, "Topic", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbMonthOfAssessment

				if (comboBox == cmbMonthOfAssessment)
				{
					cmbMonthOfAssessment.DropDownControl.AutoColumnFormatting = true;
					cmbMonthOfAssessment.DropDownControl.ShowNoDataPrompt = false;
					cmbMonthOfAssessment.DisplayMember = "DisplayName";
					cmbMonthOfAssessment.ValueMember = "NullableNumber";
					bindingSourceComboMonthOfAssessment.DataSource = Controller.CompanyMaskPresentation.MonthOfAssessment;
					cmbMonthOfAssessment.DataSource = bindingSourceComboMonthOfAssessment;
					cmbMonthOfAssessment.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbMonthOfAssessment.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbMonthOfAssessment.DataBindings.Add("SelectedValue", bindingSource, "SelectedMonthOfAssessment", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbDocumentState

				if (comboBox == cmbDocumentState)
				{
					cmbDocumentState.DropDownControl.AutoColumnFormatting = true;
					cmbDocumentState.DropDownControl.ShowNoDataPrompt = false;
					cmbDocumentState.DisplayMember = "Description";
					cmbDocumentState.ValueMember = "ID";
					bindingSourceComboDocumentState.DataSource = Controller.CompanyMaskPresentation.DocumentStatus;
					cmbDocumentState.DataSource = bindingSourceComboDocumentState;
					cmbDocumentState.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbDocumentState.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbDocumentState.DataBindings.Add("SelectedValue", bindingSource, "SelectedDocumentStatus", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion

				#region cmbResponsible

				if (comboBox == cmbResponsible)
				{
					cmbResponsible.DropDownControl.AutoColumnFormatting = true;
					cmbResponsible.DropDownControl.ShowNoDataPrompt = false;
					cmbResponsible.DisplayMember = "Longname";
					cmbResponsible.ValueMember = "ID";
					bindingSourceComboDmsUsers.DataSource = Controller.CompanyMaskPresentation.DmsUsers;
					cmbResponsible.DataSource = bindingSourceComboDmsUsers;
					cmbResponsible.BeforeShowDropDown -= ComboBeforeShowDropDown;
					cmbResponsible.BeforeShowDropDown += ComboBeforeShowDropDown;
					cmbResponsible.DataBindings.Add("SelectedValue", bindingSource, "SelectedDmsUser", true, DataSourceUpdateMode.OnPropertyChanged);
				}

				#endregion
			}
		}

		/// <summary>
		/// Re-sorts the register rows by column 0 after every change of the source's list, whether
		/// items were added or removed or the list was reset.
		/// </summary>
		private void BindingSourceComboRegister_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Damit die Sortierung erhalten bleibt
			cmbRegister.DropDownControl.RefreshSort(0);
		}

		/// <summary>
		/// Does the same for the folder rows: every list change re-sorts them by column 0.
		/// </summary>
		private void BindingSourceComboFolderOnListChanged(object sender, ListChangedEventArgs e)
		{
			// Damit die Sortierung erhalten bleibt
			cmbFolder.DropDownControl.RefreshSort(0);
		}

		/// <summary>
		/// Applies the grid presentation's column formatting first and then the search columns.
		/// Controller_PropertyChangedBusinessPartnerBinding and PropertyChangedUpdateUI call it
		/// after they change a combo's source.
		/// </summary>
		protected override void FormatCombo(ExtendedGridComboBox targetCombo)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, targetCombo))
			{
				GridPresentation.FormatGridCombo(targetCombo);
				SetSearchColumns(targetCombo);
			}
		}

		protected override void SetSearchColumns(ExtendedGridComboBox comboBox)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, comboBox))
			{
				// FirstOnly is set on every combo before any columns are chosen. A combo with no
				// branch below, such as cmbTopic, still gets this option but no explicit column
				// list.
				comboBox.SearchColumnsOption = SearchColumnsOption.FirstOnly;

				if (comboBox == cmbArea)
				{
					comboBox.SetSearchColumns(new[] { "Description_Dms" });
				}

				if (comboBox == cmbMonthOfAssessment)
				{
					comboBox.SetSearchColumns(new[] { "Number", "Name", "DisplayName" });
				}

				if (comboBox == cmbFolder || comboBox == cmbRegister || comboBox == cmbDocumentState)
				{
					comboBox.SetSearchColumns(new[] { "Description" });
				}

				// Partners and companies can be searched both by number and by description.
				if (comboBox == cmbBusinessPartner || comboBox == cmbCompany)
				{
					comboBox.SetSearchColumns(new[] { "Number", "Description" });
				}

				if (comboBox == cmbResponsible)
				{
					comboBox.SetSearchColumns(new[] { "Longname" });
				}

				if (comboBox == cmbBusinessPartnerType)
				{
					comboBox.SetSearchColumns(new[] { "ID" });
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Handlers are removed before disposal, because the presentation's PropertyChanged
			// event and the combo's events would otherwise keep references to this view.
			if (disposing)
			{
				cmbBusinessPartner.BeforeShowDropDown -= ComboBeforeShowDropDown;
				cmbBusinessPartner.KeyUp -= CmbBusinessPartner_KeyUp;

				if (Controller.CompanyMaskPresentation != null)
				{
					Controller.CompanyMaskPresentation.PropertyChanged -= CompanyMaskPresentation_PropertyChanged;
				}

				ICompanyMaskPresentation boundPresentation = this.bindingSource.DataSource as ICompanyMaskPresentation;
				if (boundPresentation != null)
				{
					boundPresentation.PropertyChanged -= PropertyChangedUpdateUI;
				}

				// The partner combo's current source may be one created in
				// Controller_PropertyChangedBusinessPartnerBinding rather than a designer
				// component, so it is released here explicitly.
				BindingSource bindingSource = cmbBusinessPartner.DataSource as BindingSource;
				if (bindingSource != null)
				{
					bindingSource.DataSource = null;
					bindingSource.Dispose();
				}

				// Runs the setter's cleanup: the provider, if one exists, is unhooked, detached
				// from the drop-down and disposed.
				BusinessPartnerComboBoxSimpleSearchProvider = null;

				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base disposal runs last and runs even when disposing is false.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lazily loads the partner list when the presentation reports a changed client or law
		/// file. The first switch picks the combo; any other property name returns at once. If the
		/// combo's list is an ILazyLoadCollection that is not yet loaded, LoadSingleValue fills it
		/// from the presentation. After a successful load the source is reassigned, every binding
		/// rereads its value and the combo is reformatted. A list that is already loaded is only
		/// reassigned when auto column formatting was off.
		/// </summary>
		private void PropertyChangedUpdateUI(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
			{
				ExtendedGridComboBox comboBox = null;

				switch (e.PropertyName)
				{
					case "SelectedClientNumber":
						comboBox = cmbBusinessPartner;
						break;
					 case "SelectedLawfile":
						comboBox = cmbBusinessPartner;
						break;
				}

				if (comboBox == null)
				{
					return;
				}

				BindingSource comboBindingSource = comboBox.DataSource as BindingSource;
				if (comboBindingSource != null)
				{
					ILazyLoadCollection collection = comboBindingSource.DataSource as ILazyLoadCollection;
					if (collection != null)
					{
						if (!collection.IsLoaded)
						{
							bool isLoaded = false;
							// For property names not listed in this switch, isLoaded stays false
							// and the combo is left unchanged.
							switch (e.PropertyName)
							{
								case "SelectedClientNumber":
								case "SelectedLawfile":
									isLoaded = collection.LoadSingleValue(Controller.CompanyMaskPresentation, true);
									break;
							}

							if (isLoaded)
							{
								if (!comboBox.DropDownControl.AutoColumnFormatting)
								{
									comboBox.DropDownControl.AutoColumnFormatting = true;
								}

								// Reassigning the same source lets the combo show the newly loaded
								// rows. ReadValue then pulls the model's values into the combo's
								// bound properties.
								comboBox.DataSource = comboBindingSource;
								foreach (Binding binding in comboBox.DataBindings)
								{
									binding.ReadValue();
								}

								FormatCombo(comboBox);
							}
						}
						else
						{
							if (!comboBox.DropDownControl.AutoColumnFormatting)
							{
								comboBox.DropDownControl.AutoColumnFormatting = true;
								comboBox.DataSource = comboBindingSource;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Öffnet den Auswahldialog für Sachbearbeiter.
		/// </summary>
		/// <param name="sender">Objekt das die Aktion ausgelöst hat.</param>
		/// <param name="e">Funktionsparameter.</param>
		private void btnBrowseNoticeEmployee_Click(object sender, EventArgs e)
		{
			// Opens a multi-select user browser from the DMS data-access service, preselected with
			// the current recipients. The returned list goes back through
			// RefreshSelectedNoticeUsers, and the text box shows it through its binding to
			// SelectedNoticeUsersAsString.
			IList<string> users = Controller.WorkItem.Services.Get<IDmsDataAccess>().
				BrowseMultipleUsers(Controller.WorkItem, Controller.CompanyMaskPresentation.SelectedNoticeUsers);
			Controller.CompanyMaskPresentation.RefreshSelectedNoticeUsers(users);
		}

		private void btnBrowseCompanyPartner_Click(object sender, EventArgs e)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
			{
				if (Controller.CompanyMaskPresentation == null)
				{
					return;
				}

				// The presentation runs the partner browse itself. The button can be clicked only
				// while IsCompanySelected is true, because its Enabled property is bound to that
				// value in OnLoad.
				Controller.CompanyMaskPresentation.SelectBusinessPartnerByBrowsing();
			}
		}

		private void ShowDpiAwareImages()
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				// Loads the shared browse icon at 16 by 16 from the plug-in's resource dictionary
				// through the work item. If no image is returned, both buttons keep their designer
				// look.
				Image image = DpiHelper.GetResourceImage("FI_Auswahldialog_ImageIcon", "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", Controller.WorkItem, 16, 16);
				if (image != null)
				{
					btnBrowseCompanyPartner.Image = image;
					btnBrowseNoticeEmployee.Image = image;
				}
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Container that owns the designer binding sources; disposing it in Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblBusinessPartner;
		/// <summary>
		/// Main source for the field bindings. SetBindings points it at the presentation, and
		/// FillCombo binds most combo selections through it.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.Panel panelBusinessPartnerType;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutArchiveData;
		private System.Windows.Forms.Panel panelYearOfAssessment;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox txtYearOfAssessment;
		private System.Windows.Forms.Panel panelMonthOfAssessment;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbMonthOfAssessment;
		private System.Windows.Forms.Label lblMonthOfAssessment;
		private System.Windows.Forms.Panel panelArea;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbArea;
		private System.Windows.Forms.Label lblAreaFolderRegister;
		private System.Windows.Forms.Panel panelResponsible;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbResponsible;
		private System.Windows.Forms.Label lblResponsible;
		private System.Windows.Forms.Panel panelNote;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox txtNote;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox dtDocumentInbound;
		private System.Windows.Forms.Panel panelDocumentInbound;
		private System.Windows.Forms.Panel panelNoticeEmployees;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox txtNoticeEmployee;
		private System.Windows.Forms.Button btnBrowseNoticeEmployee;
		private System.Windows.Forms.Panel panelFolder;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbFolder;
		private System.Windows.Forms.CheckBox chkShowNote;
		private System.Windows.Forms.Panel panelReminderDate;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox dtReminderDate;
		private System.Windows.Forms.Panel panelCompany;
		private System.Windows.Forms.Label lblCompany;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbCompany;
		private System.Windows.Forms.Panel panelDocumentState;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbDocumentState;
		private System.Windows.Forms.Label lblDocumentState;
		private System.Windows.Forms.Panel panelDocumentOutbound;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox dtDocumentOutbound;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbBusinessPartnerType;
		private System.Windows.Forms.Panel panelRegister;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbRegister;
		private System.Windows.Forms.Label lblRegister;
		private System.Windows.Forms.Panel panelTopic;
		/// <summary>
		/// txtTopic and cmbTopic share panelTopic; OnLoad removes one of them according to the
		/// legacy subject setting.
		/// </summary>
		private Torderel.Framework.Windows.Controls.ExtendedTextBox txtTopic;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbTopic;
		private System.Windows.Forms.Label lblTopic;
		private System.Windows.Forms.Panel panelBusinessPartner;
		private Torderel.Framework.Windows.Controls.ExtendedGridComboBox cmbBusinessPartner;
		private System.Windows.Forms.Button btnBrowseCompanyPartner;
		/// <summary>
		/// Source for the browse button's Enabled binding, pointed at the presentation in OnLoad.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSourceEnabled;
		private System.Windows.Forms.BindingSource bindingSourceComboCompany;
		/// <summary>
		/// First source of the partner combo. A partner-list swap replaces it with a new
		/// BindingSource, and the swap or Dispose then releases it.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSourceComboBusinessPartner2;
		/// <summary>
		/// Source for the partner combo's Enabled binding, pointed at the presentation in
		/// FillCombo.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSourceEnabledBusinessPartner;
		private System.Windows.Forms.BindingSource bindingSourceComboBusinessPartnerTypes;
		private System.Windows.Forms.BindingSource bindingSourceComboArea;
		private System.Windows.Forms.BindingSource bindingSourceComboFolder;
		private System.Windows.Forms.BindingSource bindingSourceComboRegister;
		private System.Windows.Forms.BindingSource bindingSourceComboTopic;
		private System.Windows.Forms.BindingSource bindingSourceComboMonthOfAssessment;
		private System.Windows.Forms.BindingSource bindingSourceComboDocumentState;
		private System.Windows.Forms.BindingSource bindingSourceComboDmsUsers;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblBusinessPartner = new System.Windows.Forms.Label();
			this.panelBusinessPartnerType = new System.Windows.Forms.Panel();
			this.cmbBusinessPartnerType = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.flowLayoutArchiveData = new System.Windows.Forms.FlowLayoutPanel();
			this.panelDocumentInbound = new System.Windows.Forms.Panel();
			this.dtDocumentInbound = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.panelDocumentOutbound = new System.Windows.Forms.Panel();
			this.dtDocumentOutbound = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.panelCompany = new System.Windows.Forms.Panel();
			this.lblCompany = new System.Windows.Forms.Label();
			this.cmbCompany = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.panelBusinessPartner = new System.Windows.Forms.Panel();
			this.btnBrowseCompanyPartner = new System.Windows.Forms.Button();
			this.cmbBusinessPartner = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.panelArea = new System.Windows.Forms.Panel();
			this.cmbArea = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.lblAreaFolderRegister = new System.Windows.Forms.Label();
			this.panelFolder = new System.Windows.Forms.Panel();
			this.cmbFolder = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.panelRegister = new System.Windows.Forms.Panel();
			this.lblRegister = new System.Windows.Forms.Label();
			this.cmbRegister = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.panelTopic = new System.Windows.Forms.Panel();
			this.txtTopic = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.cmbTopic = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.lblTopic = new System.Windows.Forms.Label();
			this.panelYearOfAssessment = new System.Windows.Forms.Panel();
			this.txtYearOfAssessment = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.panelMonthOfAssessment = new System.Windows.Forms.Panel();
			this.cmbMonthOfAssessment = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.lblMonthOfAssessment = new System.Windows.Forms.Label();
			this.panelResponsible = new System.Windows.Forms.Panel();
			this.cmbResponsible = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.lblResponsible = new System.Windows.Forms.Label();
			this.panelDocumentState = new System.Windows.Forms.Panel();
			this.cmbDocumentState = new Torderel.Framework.Windows.Controls.ExtendedGridComboBox();
			this.lblDocumentState = new System.Windows.Forms.Label();
			this.panelReminderDate = new System.Windows.Forms.Panel();
			this.dtReminderDate = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.panelNoticeEmployees = new System.Windows.Forms.Panel();
			this.txtNoticeEmployee = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.btnBrowseNoticeEmployee = new System.Windows.Forms.Button();
			this.panelNote = new System.Windows.Forms.Panel();
			this.txtNote = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.chkShowNote = new System.Windows.Forms.CheckBox();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceEnabled = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboCompany = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboBusinessPartner2 = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceEnabledBusinessPartner = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboBusinessPartnerTypes = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboArea = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboFolder = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboRegister = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboTopic = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboMonthOfAssessment = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboDocumentState = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceComboDmsUsers = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.markerProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.presentationProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.informationProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panelBusinessPartnerType.SuspendLayout();
			this.flowLayoutArchiveData.SuspendLayout();
			this.panelDocumentInbound.SuspendLayout();
			this.panelDocumentOutbound.SuspendLayout();
			this.panelCompany.SuspendLayout();
			this.panelBusinessPartner.SuspendLayout();
			this.panelArea.SuspendLayout();
			this.panelFolder.SuspendLayout();
			this.panelRegister.SuspendLayout();
			this.panelTopic.SuspendLayout();
			this.panelYearOfAssessment.SuspendLayout();
			this.panelMonthOfAssessment.SuspendLayout();
			this.panelResponsible.SuspendLayout();
			this.panelDocumentState.SuspendLayout();
			this.panelReminderDate.SuspendLayout();
			this.panelNoticeEmployees.SuspendLayout();
			this.panelNote.SuspendLayout();
			this.txtNote.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboCompany)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboBusinessPartner2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceEnabledBusinessPartner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboBusinessPartnerTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboArea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboRegister)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboTopic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboMonthOfAssessment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboDocumentState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboDmsUsers)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBusinessPartner
			// 
			this.lblBusinessPartner.AutoSize = true;
			this.lblBusinessPartner.Location = new System.Drawing.Point(2, 5);
			this.lblBusinessPartner.Name = "lblBusinessPartner";
			this.presentationProvider.SetPresentationFormat(this.lblBusinessPartner, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblBusinessPartner, "CompanyMask.BusinessPartner");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblBusinessPartner, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblBusinessPartner.Size = new System.Drawing.Size(91, 13);
			this.lblBusinessPartner.TabIndex = 1;
			this.lblBusinessPartner.Text = "Geschäftspartner:";
			this.presentationProvider.SetUseImage(this.lblBusinessPartner, true);
			this.presentationProvider.SetUseToolTip(this.lblBusinessPartner, true);
			// 
			// panelBusinessPartnerType
			// 
			this.panelBusinessPartnerType.Controls.Add(this.cmbBusinessPartnerType);
			this.panelBusinessPartnerType.Controls.Add(this.lblBusinessPartner);
			this.panelBusinessPartnerType.Location = new System.Drawing.Point(0, 56);
			this.panelBusinessPartnerType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelBusinessPartnerType.Name = "panelBusinessPartnerType";
			this.presentationProvider.SetPresentationKey(this.panelBusinessPartnerType, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelBusinessPartnerType, null);
			this.panelBusinessPartnerType.Size = new System.Drawing.Size(179, 23);
			this.panelBusinessPartnerType.TabIndex = 2;
			this.presentationProvider.SetUseImage(this.panelBusinessPartnerType, true);
			this.presentationProvider.SetUseText(this.panelBusinessPartnerType, true);
			this.presentationProvider.SetUseToolTip(this.panelBusinessPartnerType, true);
			// 
			// cmbBusinessPartnerType
			// 
			this.cmbBusinessPartnerType.AccessibleName = "ExtendedGridComboBox";
			this.cmbBusinessPartnerType.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbBusinessPartnerType.AutoComplete = false;
			this.cmbBusinessPartnerType.DisplayMember = null;
			this.cmbBusinessPartnerType.Location = new System.Drawing.Point(125, 1);
			this.cmbBusinessPartnerType.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbBusinessPartnerType.Name = "cmbBusinessPartnerType";
			this.markerProvider.SetNoteLinkText(this.cmbBusinessPartnerType, "");
			this.markerProvider.SetNoteText(this.cmbBusinessPartnerType, "");
			this.cmbBusinessPartnerType.OwnerWorkItem = null;
			this.cmbBusinessPartnerType.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbBusinessPartnerType, "CompanyMask.BusinessPartnerType");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbBusinessPartnerType, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbBusinessPartnerType.SelectedItem = null;
			this.cmbBusinessPartnerType.SelectedRow = null;
			this.cmbBusinessPartnerType.SelectedValue = null;
			this.cmbBusinessPartnerType.Size = new System.Drawing.Size(50, 21);
			this.cmbBusinessPartnerType.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbBusinessPartnerType, true);
			this.presentationProvider.SetUseText(this.cmbBusinessPartnerType, true);
			this.presentationProvider.SetUseToolTip(this.cmbBusinessPartnerType, true);
			this.cmbBusinessPartnerType.ValueMember = null;
			// 
			// flowLayoutArchiveData
			// 
			this.flowLayoutArchiveData.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutArchiveData.Controls.Add(this.panelDocumentInbound);
			this.flowLayoutArchiveData.Controls.Add(this.panelDocumentOutbound);
			this.flowLayoutArchiveData.Controls.Add(this.panelCompany);
			this.flowLayoutArchiveData.Controls.Add(this.panelBusinessPartnerType);
			this.flowLayoutArchiveData.Controls.Add(this.panelBusinessPartner);
			this.flowLayoutArchiveData.Controls.Add(this.panelArea);
			this.flowLayoutArchiveData.Controls.Add(this.panelFolder);
			this.flowLayoutArchiveData.Controls.Add(this.panelRegister);
			this.flowLayoutArchiveData.Controls.Add(this.panelTopic);
			this.flowLayoutArchiveData.Controls.Add(this.panelYearOfAssessment);
			this.flowLayoutArchiveData.Controls.Add(this.panelMonthOfAssessment);
			this.flowLayoutArchiveData.Controls.Add(this.panelResponsible);
			this.flowLayoutArchiveData.Controls.Add(this.panelDocumentState);
			this.flowLayoutArchiveData.Controls.Add(this.panelReminderDate);
			this.flowLayoutArchiveData.Controls.Add(this.panelNoticeEmployees);
			this.flowLayoutArchiveData.Controls.Add(this.panelNote);
			this.flowLayoutArchiveData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutArchiveData.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutArchiveData.MaximumSize = new System.Drawing.Size(510, 0);
			this.flowLayoutArchiveData.Name = "flowLayoutArchiveData";
			this.presentationProvider.SetPresentationKey(this.flowLayoutArchiveData, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.flowLayoutArchiveData, null);
			this.flowLayoutArchiveData.Size = new System.Drawing.Size(498, 390);
			this.flowLayoutArchiveData.TabIndex = 0;
			this.presentationProvider.SetUseImage(this.flowLayoutArchiveData, true);
			this.presentationProvider.SetUseText(this.flowLayoutArchiveData, true);
			this.presentationProvider.SetUseToolTip(this.flowLayoutArchiveData, true);
			// 
			// panelDocumentInbound
			// 
			this.panelDocumentInbound.Controls.Add(this.dtDocumentInbound);
			this.panelDocumentInbound.Location = new System.Drawing.Point(0, 0);
			this.panelDocumentInbound.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelDocumentInbound.Name = "panelDocumentInbound";
			this.panelDocumentInbound.Padding = new System.Windows.Forms.Padding(2, 0, 10, 0);
			this.presentationProvider.SetPresentationKey(this.panelDocumentInbound, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelDocumentInbound, null);
			this.panelDocumentInbound.Size = new System.Drawing.Size(240, 23);
			this.panelDocumentInbound.TabIndex = 17;
			this.presentationProvider.SetUseImage(this.panelDocumentInbound, true);
			this.presentationProvider.SetUseText(this.panelDocumentInbound, true);
			this.presentationProvider.SetUseToolTip(this.panelDocumentInbound, true);
			// 
			// dtDocumentInbound
			// 
			this.dtDocumentInbound.AutoSetCaption = false;
			this.dtDocumentInbound.Caption = "Eingangsdatum:";
			this.dtDocumentInbound.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this.dtDocumentInbound.CaptionPaddingX = 0;
			this.dtDocumentInbound.CaptionPaddingY = 0;
			this.dtDocumentInbound.CaptionWidth = 122;
			this.dtDocumentInbound.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtDocumentInbound.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.dtDocumentInbound.Location = new System.Drawing.Point(2, 0);
			this.dtDocumentInbound.MaxLength = 10;
			this.dtDocumentInbound.Name = "dtDocumentInbound";
			this.markerProvider.SetNoteLinkText(this.dtDocumentInbound, "");
			this.markerProvider.SetNoteText(this.dtDocumentInbound, "");
			this.dtDocumentInbound.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.EmptyToNull;
			this.presentationProvider.SetPresentationKey(this.dtDocumentInbound, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.dtDocumentInbound, null);
			this.dtDocumentInbound.Size = new System.Drawing.Size(228, 22);
			this.dtDocumentInbound.TabIndex = 2;
			this.dtDocumentInbound.TextBoxType = Torderel.Framework.Windows.Controls.ExtendedTextBox.TextBoxTypes.Date;
			this.presentationProvider.SetUseImage(this.dtDocumentInbound, true);
			this.presentationProvider.SetUseText(this.dtDocumentInbound, true);
			this.presentationProvider.SetUseToolTip(this.dtDocumentInbound, true);
			// 
			// panelDocumentOutbound
			// 
			this.panelDocumentOutbound.Controls.Add(this.dtDocumentOutbound);
			this.panelDocumentOutbound.Location = new System.Drawing.Point(240, 0);
			this.panelDocumentOutbound.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelDocumentOutbound.Name = "panelDocumentOutbound";
			this.panelDocumentOutbound.Padding = new System.Windows.Forms.Padding(2, 0, 10, 0);
			this.presentationProvider.SetPresentationKey(this.panelDocumentOutbound, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelDocumentOutbound, null);
			this.panelDocumentOutbound.Size = new System.Drawing.Size(258, 23);
			this.panelDocumentOutbound.TabIndex = 18;
			this.presentationProvider.SetUseImage(this.panelDocumentOutbound, true);
			this.presentationProvider.SetUseText(this.panelDocumentOutbound, true);
			this.presentationProvider.SetUseToolTip(this.panelDocumentOutbound, true);
			// 
			// dtDocumentOutbound
			// 
			this.dtDocumentOutbound.AutoSetCaption = false;
			this.dtDocumentOutbound.Caption = "Ausgangsdatum:";
			this.dtDocumentOutbound.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this.dtDocumentOutbound.CaptionPaddingX = 0;
			this.dtDocumentOutbound.CaptionPaddingY = 0;
			this.dtDocumentOutbound.CaptionWidth = 122;
			this.dtDocumentOutbound.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtDocumentOutbound.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.dtDocumentOutbound.Location = new System.Drawing.Point(2, 0);
			this.dtDocumentOutbound.MaxLength = 10;
			this.dtDocumentOutbound.Name = "dtDocumentOutbound";
			this.markerProvider.SetNoteLinkText(this.dtDocumentOutbound, "");
			this.markerProvider.SetNoteText(this.dtDocumentOutbound, "");
			this.dtDocumentOutbound.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.EmptyToNull;
			this.presentationProvider.SetPresentationKey(this.dtDocumentOutbound, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.dtDocumentOutbound, null);
			this.dtDocumentOutbound.Size = new System.Drawing.Size(246, 22);
			this.dtDocumentOutbound.TabIndex = 2;
			this.dtDocumentOutbound.TextBoxType = Torderel.Framework.Windows.Controls.ExtendedTextBox.TextBoxTypes.Date;
			this.presentationProvider.SetUseImage(this.dtDocumentOutbound, true);
			this.presentationProvider.SetUseText(this.dtDocumentOutbound, true);
			this.presentationProvider.SetUseToolTip(this.dtDocumentOutbound, true);
			// 
			// panelCompany
			// 
			this.panelCompany.Controls.Add(this.lblCompany);
			this.panelCompany.Controls.Add(this.cmbCompany);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelCompany, true);
			this.panelCompany.Location = new System.Drawing.Point(0, 28);
			this.panelCompany.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelCompany.Name = "panelCompany";
			this.presentationProvider.SetPresentationKey(this.panelCompany, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelCompany, null);
			this.panelCompany.Size = new System.Drawing.Size(498, 23);
			this.panelCompany.TabIndex = 3;
			this.presentationProvider.SetUseImage(this.panelCompany, true);
			this.presentationProvider.SetUseText(this.panelCompany, true);
			this.presentationProvider.SetUseToolTip(this.panelCompany, true);
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new System.Drawing.Point(2, 5);
			this.lblCompany.Name = "lblCompany";
			this.presentationProvider.SetPresentationFormat(this.lblCompany, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblCompany, "CompanyMask.Company");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblCompany, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblCompany.Size = new System.Drawing.Size(74, 13);
			this.lblCompany.TabIndex = 1;
			this.lblCompany.Text = "Unternehmen:";
			this.presentationProvider.SetUseImage(this.lblCompany, true);
			this.presentationProvider.SetUseToolTip(this.lblCompany, true);
			// 
			// cmbCompany
			// 
			this.cmbCompany.AccessibleName = "ExtendedGridComboBox";
			this.cmbCompany.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbCompany.AutoComplete = false;
			this.cmbCompany.DisplayMember = null;
			this.cmbCompany.Location = new System.Drawing.Point(125, 1);
			this.cmbCompany.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbCompany.Name = "cmbCompany";
			this.markerProvider.SetNoteLinkText(this.cmbCompany, "");
			this.markerProvider.SetNoteText(this.cmbCompany, "");
			this.cmbCompany.OwnerWorkItem = null;
			this.cmbCompany.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbCompany, "CompanyMask.Company");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbCompany, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbCompany.SelectedItem = null;
			this.cmbCompany.SelectedRow = null;
			this.cmbCompany.SelectedValue = null;
			this.cmbCompany.Size = new System.Drawing.Size(363, 21);
			this.cmbCompany.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbCompany, true);
			this.presentationProvider.SetUseText(this.cmbCompany, true);
			this.presentationProvider.SetUseToolTip(this.cmbCompany, true);
			this.cmbCompany.ValueMember = null;
			// 
			// panelBusinessPartner
			// 
			this.panelBusinessPartner.Controls.Add(this.btnBrowseCompanyPartner);
			this.panelBusinessPartner.Controls.Add(this.cmbBusinessPartner);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelBusinessPartner, true);
			this.panelBusinessPartner.Location = new System.Drawing.Point(179, 56);
			this.panelBusinessPartner.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelBusinessPartner.Name = "panelBusinessPartner";
			this.presentationProvider.SetPresentationKey(this.panelBusinessPartner, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelBusinessPartner, null);
			this.panelBusinessPartner.Size = new System.Drawing.Size(319, 23);
			this.panelBusinessPartner.TabIndex = 24;
			this.presentationProvider.SetUseImage(this.panelBusinessPartner, true);
			this.presentationProvider.SetUseText(this.panelBusinessPartner, true);
			this.presentationProvider.SetUseToolTip(this.panelBusinessPartner, true);
			// 
			// btnBrowseCompanyPartner
			// 
			this.btnBrowseCompanyPartner.Location = new System.Drawing.Point(287, 1);
			this.btnBrowseCompanyPartner.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnBrowseCompanyPartner.Name = "btnBrowseCompanyPartner";
			this.markerProvider.SetNoteLinkText(this.btnBrowseCompanyPartner, "");
			this.markerProvider.SetNoteText(this.btnBrowseCompanyPartner, "");
			this.presentationProvider.SetPresentationKey(this.btnBrowseCompanyPartner, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.btnBrowseCompanyPartner, null);
			this.btnBrowseCompanyPartner.Size = new System.Drawing.Size(22, 20);
			this.btnBrowseCompanyPartner.TabIndex = 4;
			this.presentationProvider.SetUseImage(this.btnBrowseCompanyPartner, true);
			this.presentationProvider.SetUseText(this.btnBrowseCompanyPartner, true);
			this.presentationProvider.SetUseToolTip(this.btnBrowseCompanyPartner, true);
			this.btnBrowseCompanyPartner.UseVisualStyleBackColor = true;
			this.btnBrowseCompanyPartner.Click += new System.EventHandler(this.btnBrowseCompanyPartner_Click);
			// 
			// cmbBusinessPartner
			// 
			this.cmbBusinessPartner.AccessibleName = "ExtendedGridComboBox";
			this.cmbBusinessPartner.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbBusinessPartner.AutoComplete = false;
			this.cmbBusinessPartner.DisplayMember = null;
			this.cmbBusinessPartner.Location = new System.Drawing.Point(3, 1);
			this.cmbBusinessPartner.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbBusinessPartner.Name = "cmbBusinessPartner";
			this.markerProvider.SetNoteLinkText(this.cmbBusinessPartner, "");
			this.markerProvider.SetNoteText(this.cmbBusinessPartner, "");
			this.cmbBusinessPartner.OwnerWorkItem = null;
			this.cmbBusinessPartner.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbBusinessPartner, "CompanyMask.BusinessPartner");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbBusinessPartner, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbBusinessPartner.SelectedItem = null;
			this.cmbBusinessPartner.SelectedRow = null;
			this.cmbBusinessPartner.SelectedValue = null;
			this.cmbBusinessPartner.Size = new System.Drawing.Size(276, 21);
			this.cmbBusinessPartner.TabIndex = 3;
			this.presentationProvider.SetUseImage(this.cmbBusinessPartner, true);
			this.presentationProvider.SetUseText(this.cmbBusinessPartner, true);
			this.presentationProvider.SetUseToolTip(this.cmbBusinessPartner, true);
			this.cmbBusinessPartner.ValueMember = null;
			// 
			// panelArea
			// 
			this.panelArea.Controls.Add(this.cmbArea);
			this.panelArea.Controls.Add(this.lblAreaFolderRegister);
			this.panelArea.Location = new System.Drawing.Point(0, 84);
			this.panelArea.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelArea.Name = "panelArea";
			this.presentationProvider.SetPresentationKey(this.panelArea, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelArea, null);
			this.panelArea.Size = new System.Drawing.Size(266, 23);
			this.panelArea.TabIndex = 8;
			this.presentationProvider.SetUseImage(this.panelArea, true);
			this.presentationProvider.SetUseText(this.panelArea, true);
			this.presentationProvider.SetUseToolTip(this.panelArea, true);
			// 
			// cmbArea
			// 
			this.cmbArea.AccessibleName = "ExtendedGridComboBox";
			this.cmbArea.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbArea.AutoComplete = false;
			this.cmbArea.DisplayMember = null;
			this.cmbArea.Location = new System.Drawing.Point(125, 1);
			this.cmbArea.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbArea.Name = "cmbArea";
			this.markerProvider.SetNoteLinkText(this.cmbArea, "");
			this.markerProvider.SetNoteText(this.cmbArea, "");
			this.cmbArea.OwnerWorkItem = null;
			this.cmbArea.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbArea, "IndexMask.Area");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbArea, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbArea.SelectedItem = null;
			this.cmbArea.SelectedRow = null;
			this.cmbArea.SelectedValue = null;
			this.cmbArea.Size = new System.Drawing.Size(141, 21);
			this.cmbArea.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbArea, true);
			this.presentationProvider.SetUseText(this.cmbArea, true);
			this.presentationProvider.SetUseToolTip(this.cmbArea, true);
			this.cmbArea.ValueMember = null;
			// 
			// lblAreaFolderRegister
			// 
			this.lblAreaFolderRegister.AutoSize = true;
			this.lblAreaFolderRegister.Location = new System.Drawing.Point(2, 5);
			this.lblAreaFolderRegister.Name = "lblAreaFolderRegister";
			this.presentationProvider.SetPresentationFormat(this.lblAreaFolderRegister, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblAreaFolderRegister, "IndexMask.AreaFolder");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblAreaFolderRegister, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblAreaFolderRegister.Size = new System.Drawing.Size(83, 13);
			this.lblAreaFolderRegister.TabIndex = 4;
			this.lblAreaFolderRegister.Text = "Bereich/Ordner:";
			this.presentationProvider.SetUseImage(this.lblAreaFolderRegister, true);
			this.presentationProvider.SetUseText(this.lblAreaFolderRegister, true);
			this.presentationProvider.SetUseToolTip(this.lblAreaFolderRegister, true);
			// 
			// panelFolder
			// 
			this.panelFolder.Controls.Add(this.cmbFolder);
			this.panelFolder.Location = new System.Drawing.Point(266, 84);
			this.panelFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelFolder.Name = "panelFolder";
			this.panelFolder.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.presentationProvider.SetPresentationKey(this.panelFolder, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelFolder, null);
			this.panelFolder.Size = new System.Drawing.Size(232, 23);
			this.panelFolder.TabIndex = 20;
			this.presentationProvider.SetUseImage(this.panelFolder, true);
			this.presentationProvider.SetUseText(this.panelFolder, true);
			this.presentationProvider.SetUseToolTip(this.panelFolder, true);
			// 
			// cmbFolder
			// 
			this.cmbFolder.AccessibleName = "ExtendedGridComboBox";
			this.cmbFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbFolder.AutoComplete = false;
			this.cmbFolder.DisplayMember = null;
			this.cmbFolder.Location = new System.Drawing.Point(28, 1);
			this.cmbFolder.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbFolder.Name = "cmbFolder";
			this.markerProvider.SetNoteLinkText(this.cmbFolder, "");
			this.markerProvider.SetNoteText(this.cmbFolder, "");
			this.cmbFolder.OwnerWorkItem = null;
			this.cmbFolder.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbFolder, "IndexMask.Folder");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbFolder, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbFolder.SelectedItem = null;
			this.cmbFolder.SelectedRow = null;
			this.cmbFolder.SelectedValue = null;
			this.cmbFolder.Size = new System.Drawing.Size(194, 21);
			this.cmbFolder.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbFolder, true);
			this.presentationProvider.SetUseText(this.cmbFolder, true);
			this.presentationProvider.SetUseToolTip(this.cmbFolder, true);
			this.cmbFolder.ValueMember = null;
			// 
			// panelRegister
			// 
			this.panelRegister.Controls.Add(this.lblRegister);
			this.panelRegister.Controls.Add(this.cmbRegister);
			this.panelRegister.Location = new System.Drawing.Point(0, 112);
			this.panelRegister.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelRegister.Name = "panelRegister";
			this.panelRegister.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.presentationProvider.SetPresentationKey(this.panelRegister, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelRegister, null);
			this.panelRegister.Size = new System.Drawing.Size(498, 23);
			this.panelRegister.TabIndex = 22;
			this.presentationProvider.SetUseImage(this.panelRegister, true);
			this.presentationProvider.SetUseText(this.panelRegister, true);
			this.presentationProvider.SetUseToolTip(this.panelRegister, true);
			// 
			// lblRegister
			// 
			this.lblRegister.AutoSize = true;
			this.lblRegister.Location = new System.Drawing.Point(2, 5);
			this.lblRegister.Name = "lblRegister";
			this.presentationProvider.SetPresentationFormat(this.lblRegister, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblRegister, "IndexMask.Register");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblRegister, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblRegister.Size = new System.Drawing.Size(49, 13);
			this.lblRegister.TabIndex = 5;
			this.lblRegister.Text = "Register:";
			this.presentationProvider.SetUseImage(this.lblRegister, true);
			this.presentationProvider.SetUseText(this.lblRegister, true);
			this.presentationProvider.SetUseToolTip(this.lblRegister, true);
			// 
			// cmbRegister
			// 
			this.cmbRegister.AccessibleName = "ExtendedGridComboBox";
			this.cmbRegister.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbRegister.AutoComplete = false;
			this.cmbRegister.DisplayMember = null;
			this.cmbRegister.Location = new System.Drawing.Point(125, 1);
			this.cmbRegister.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbRegister.Name = "cmbRegister";
			this.markerProvider.SetNoteLinkText(this.cmbRegister, "");
			this.markerProvider.SetNoteText(this.cmbRegister, "");
			this.cmbRegister.OwnerWorkItem = null;
			this.cmbRegister.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbRegister, "IndexMask.Register");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbRegister, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbRegister.SelectedItem = null;
			this.cmbRegister.SelectedRow = null;
			this.cmbRegister.SelectedValue = null;
			this.cmbRegister.Size = new System.Drawing.Size(141, 21);
			this.cmbRegister.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbRegister, true);
			this.presentationProvider.SetUseText(this.cmbRegister, true);
			this.presentationProvider.SetUseToolTip(this.cmbRegister, true);
			this.cmbRegister.ValueMember = null;
			// 
			// panelTopic
			// 
			this.panelTopic.Controls.Add(this.txtTopic);
			this.panelTopic.Controls.Add(this.cmbTopic);
			this.panelTopic.Controls.Add(this.lblTopic);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelTopic, true);
			this.panelTopic.Location = new System.Drawing.Point(0, 140);
			this.panelTopic.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelTopic.Name = "panelTopic";
			this.panelTopic.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.presentationProvider.SetPresentationKey(this.panelTopic, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelTopic, null);
			this.panelTopic.Size = new System.Drawing.Size(498, 23);
			this.panelTopic.TabIndex = 23;
			this.presentationProvider.SetUseImage(this.panelTopic, true);
			this.presentationProvider.SetUseText(this.panelTopic, true);
			this.presentationProvider.SetUseToolTip(this.panelTopic, true);
			// 
			// txtTopic
			// 
			this.txtTopic.AutoSetCaption = false;
			this.txtTopic.Caption = "Betreff:";
			this.txtTopic.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this.txtTopic.CaptionWidth = 107;
			this.txtTopic.Location = new System.Drawing.Point(2, 0);
			this.txtTopic.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.txtTopic.MaxLength = 254;
			this.txtTopic.Name = "txtTopic";
			this.markerProvider.SetNoteLinkText(this.txtTopic, "");
			this.markerProvider.SetNoteText(this.txtTopic, "");
			this.txtTopic.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.presentationProvider.SetPresentationFormat(this.txtTopic, "{0}:");
			this.presentationProvider.SetPresentationKey(this.txtTopic, "IndexMask.Topic");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.txtTopic, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.txtTopic.Size = new System.Drawing.Size(486, 22);
			this.txtTopic.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.txtTopic, true);
			this.presentationProvider.SetUseText(this.txtTopic, true);
			this.presentationProvider.SetUseToolTip(this.txtTopic, true);
			// 
			// cmbTopic
			// 
			this.cmbTopic.AccessibleName = "ExtendedGridComboBox";
			this.cmbTopic.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbTopic.DisplayMember = null;
			this.cmbTopic.Location = new System.Drawing.Point(125, 0);
			this.cmbTopic.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbTopic.Name = "cmbTopic";
			this.markerProvider.SetNoteLinkText(this.cmbTopic, "");
			this.markerProvider.SetNoteText(this.cmbTopic, "");
			this.cmbTopic.OwnerWorkItem = null;
			this.cmbTopic.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbTopic, "IndexMask.Topic");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbTopic, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbTopic.SelectedItem = null;
			this.cmbTopic.SelectedRow = null;
			this.cmbTopic.SelectedValue = null;
			this.cmbTopic.Size = new System.Drawing.Size(363, 21);
			this.cmbTopic.TabIndex = 2;
			this.presentationProvider.SetUseText(this.cmbTopic, true);
			this.cmbTopic.ValueMember = null;
			// 
			// lblTopic
			// 
			this.lblTopic.AutoSize = true;
			this.lblTopic.Location = new System.Drawing.Point(2, 5);
			this.lblTopic.Name = "lblTopic";
			this.presentationProvider.SetPresentationFormat(this.lblTopic, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblTopic, "IndexMask.Topic");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblTopic, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblTopic.Size = new System.Drawing.Size(41, 13);
			this.lblTopic.TabIndex = 6;
			this.lblTopic.Text = "Betreff:";
			this.presentationProvider.SetUseImage(this.lblTopic, true);
			this.presentationProvider.SetUseText(this.lblTopic, true);
			this.presentationProvider.SetUseToolTip(this.lblTopic, true);
			// 
			// panelYearOfAssessment
			// 
			this.panelYearOfAssessment.Controls.Add(this.txtYearOfAssessment);
			this.panelYearOfAssessment.Location = new System.Drawing.Point(0, 168);
			this.panelYearOfAssessment.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelYearOfAssessment.Name = "panelYearOfAssessment";
			this.panelYearOfAssessment.Padding = new System.Windows.Forms.Padding(2, 0, 10, 0);
			this.presentationProvider.SetPresentationKey(this.panelYearOfAssessment, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelYearOfAssessment, null);
			this.panelYearOfAssessment.Size = new System.Drawing.Size(240, 23);
			this.panelYearOfAssessment.TabIndex = 6;
			this.presentationProvider.SetUseImage(this.panelYearOfAssessment, true);
			this.presentationProvider.SetUseText(this.panelYearOfAssessment, true);
			this.presentationProvider.SetUseToolTip(this.panelYearOfAssessment, true);
			// 
			// txtYearOfAssessment
			// 
			this.txtYearOfAssessment.AutoSetCaption = false;
			this.txtYearOfAssessment.Caption = "Jahr:";
			this.txtYearOfAssessment.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this.txtYearOfAssessment.CaptionWidth = 107;
			this.txtYearOfAssessment.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			this.txtYearOfAssessment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtYearOfAssessment.FormatString = "####0";
			this.txtYearOfAssessment.InputMask = "######";
			this.txtYearOfAssessment.Location = new System.Drawing.Point(2, 0);
			this.txtYearOfAssessment.MaxLength = 4;
			this.txtYearOfAssessment.Name = "txtYearOfAssessment";
			this.markerProvider.SetNoteLinkText(this.txtYearOfAssessment, "");
			this.markerProvider.SetNoteText(this.txtYearOfAssessment, "");
			this.txtYearOfAssessment.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.EmptyToNull;
			this.txtYearOfAssessment.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.presentationProvider.SetPresentationFormat(this.txtYearOfAssessment, "{0}:");
			this.presentationProvider.SetPresentationKey(this.txtYearOfAssessment, "IndexMask.YearOfAssessment");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.txtYearOfAssessment, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.txtYearOfAssessment.Size = new System.Drawing.Size(228, 22);
			this.txtYearOfAssessment.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.txtYearOfAssessment, true);
			this.presentationProvider.SetUseText(this.txtYearOfAssessment, true);
			this.presentationProvider.SetUseToolTip(this.txtYearOfAssessment, true);
			// 
			// panelMonthOfAssessment
			// 
			this.panelMonthOfAssessment.Controls.Add(this.cmbMonthOfAssessment);
			this.panelMonthOfAssessment.Controls.Add(this.lblMonthOfAssessment);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelMonthOfAssessment, true);
			this.panelMonthOfAssessment.Location = new System.Drawing.Point(240, 168);
			this.panelMonthOfAssessment.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelMonthOfAssessment.Name = "panelMonthOfAssessment";
			this.presentationProvider.SetPresentationKey(this.panelMonthOfAssessment, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelMonthOfAssessment, null);
			this.panelMonthOfAssessment.Size = new System.Drawing.Size(258, 23);
			this.panelMonthOfAssessment.TabIndex = 7;
			this.presentationProvider.SetUseImage(this.panelMonthOfAssessment, true);
			this.presentationProvider.SetUseText(this.panelMonthOfAssessment, true);
			this.presentationProvider.SetUseToolTip(this.panelMonthOfAssessment, true);
			// 
			// cmbMonthOfAssessment
			// 
			this.cmbMonthOfAssessment.AccessibleName = "ExtendedGridComboBox";
			this.cmbMonthOfAssessment.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbMonthOfAssessment.AutoComplete = false;
			this.cmbMonthOfAssessment.DisplayMember = null;
			this.cmbMonthOfAssessment.Location = new System.Drawing.Point(50, 1);
			this.cmbMonthOfAssessment.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbMonthOfAssessment.Name = "cmbMonthOfAssessment";
			this.markerProvider.SetNoteLinkText(this.cmbMonthOfAssessment, "");
			this.markerProvider.SetNoteText(this.cmbMonthOfAssessment, "");
			this.cmbMonthOfAssessment.OwnerWorkItem = null;
			this.cmbMonthOfAssessment.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbMonthOfAssessment, "IndexMask.MonthOfAssessment");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbMonthOfAssessment, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbMonthOfAssessment.SelectedItem = null;
			this.cmbMonthOfAssessment.SelectedRow = null;
			this.cmbMonthOfAssessment.SelectedValue = null;
			this.cmbMonthOfAssessment.Size = new System.Drawing.Size(198, 21);
			this.cmbMonthOfAssessment.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbMonthOfAssessment, true);
			this.presentationProvider.SetUseText(this.cmbMonthOfAssessment, true);
			this.presentationProvider.SetUseToolTip(this.cmbMonthOfAssessment, true);
			this.cmbMonthOfAssessment.ValueMember = null;
			// 
			// lblMonthOfAssessment
			// 
			this.lblMonthOfAssessment.AutoSize = true;
			this.lblMonthOfAssessment.Location = new System.Drawing.Point(0, 5);
			this.lblMonthOfAssessment.Name = "lblMonthOfAssessment";
			this.lblMonthOfAssessment.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.presentationProvider.SetPresentationFormat(this.lblMonthOfAssessment, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblMonthOfAssessment, "IndexMask.MonthOfAssessment");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblMonthOfAssessment, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblMonthOfAssessment.Size = new System.Drawing.Size(42, 13);
			this.lblMonthOfAssessment.TabIndex = 4;
			this.lblMonthOfAssessment.Text = "Monat:";
			this.presentationProvider.SetUseImage(this.lblMonthOfAssessment, true);
			this.presentationProvider.SetUseText(this.lblMonthOfAssessment, true);
			this.presentationProvider.SetUseToolTip(this.lblMonthOfAssessment, true);
			// 
			// panelResponsible
			// 
			this.panelResponsible.Controls.Add(this.cmbResponsible);
			this.panelResponsible.Controls.Add(this.lblResponsible);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelResponsible, true);
			this.panelResponsible.Location = new System.Drawing.Point(0, 196);
			this.panelResponsible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelResponsible.Name = "panelResponsible";
			this.presentationProvider.SetPresentationKey(this.panelResponsible, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelResponsible, null);
			this.panelResponsible.Size = new System.Drawing.Size(498, 23);
			this.panelResponsible.TabIndex = 12;
			this.presentationProvider.SetUseImage(this.panelResponsible, true);
			this.presentationProvider.SetUseText(this.panelResponsible, true);
			this.presentationProvider.SetUseToolTip(this.panelResponsible, true);
			// 
			// cmbResponsible
			// 
			this.cmbResponsible.AccessibleName = "ExtendedGridComboBox";
			this.cmbResponsible.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbResponsible.DisplayMember = null;
			this.cmbResponsible.Location = new System.Drawing.Point(125, 2);
			this.cmbResponsible.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbResponsible.Name = "cmbResponsible";
			this.markerProvider.SetNoteLinkText(this.cmbResponsible, "");
			this.markerProvider.SetNoteText(this.cmbResponsible, "");
			this.cmbResponsible.OwnerWorkItem = null;
			this.cmbResponsible.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbResponsible, "IndexMask.Responsible");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbResponsible, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbResponsible.SelectedItem = null;
			this.cmbResponsible.SelectedRow = null;
			this.cmbResponsible.SelectedValue = null;
			this.cmbResponsible.Size = new System.Drawing.Size(363, 21);
			this.cmbResponsible.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbResponsible, true);
			this.presentationProvider.SetUseText(this.cmbResponsible, true);
			this.presentationProvider.SetUseToolTip(this.cmbResponsible, true);
			this.cmbResponsible.ValueMember = null;
			// 
			// lblResponsible
			// 
			this.lblResponsible.AutoSize = true;
			this.lblResponsible.Location = new System.Drawing.Point(2, 5);
			this.lblResponsible.Name = "lblResponsible";
			this.presentationProvider.SetPresentationFormat(this.lblResponsible, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblResponsible, "IndexMask.Responsible");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblResponsible, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblResponsible.Size = new System.Drawing.Size(103, 13);
			this.lblResponsible.TabIndex = 4;
			this.lblResponsible.Text = "Erlediger/Zuständig:";
			this.presentationProvider.SetUseImage(this.lblResponsible, true);
			this.presentationProvider.SetUseText(this.lblResponsible, true);
			this.presentationProvider.SetUseToolTip(this.lblResponsible, true);
			// 
			// panelDocumentState
			// 
			this.panelDocumentState.Controls.Add(this.cmbDocumentState);
			this.panelDocumentState.Controls.Add(this.lblDocumentState);
			this.panelDocumentState.Location = new System.Drawing.Point(0, 224);
			this.panelDocumentState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelDocumentState.Name = "panelDocumentState";
			this.panelDocumentState.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
			this.presentationProvider.SetPresentationKey(this.panelDocumentState, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelDocumentState, null);
			this.panelDocumentState.Size = new System.Drawing.Size(240, 23);
			this.panelDocumentState.TabIndex = 21;
			this.presentationProvider.SetUseImage(this.panelDocumentState, true);
			this.presentationProvider.SetUseText(this.panelDocumentState, true);
			this.presentationProvider.SetUseToolTip(this.panelDocumentState, true);
			// 
			// cmbDocumentState
			// 
			this.cmbDocumentState.AccessibleName = "ExtendedGridComboBox";
			this.cmbDocumentState.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.cmbDocumentState.AutoComplete = false;
			this.cmbDocumentState.DisplayMember = null;
			this.cmbDocumentState.Location = new System.Drawing.Point(125, 1);
			this.cmbDocumentState.MinimumSize = new System.Drawing.Size(50, 21);
			this.cmbDocumentState.Name = "cmbDocumentState";
			this.markerProvider.SetNoteLinkText(this.cmbDocumentState, "");
			this.markerProvider.SetNoteText(this.cmbDocumentState, "");
			this.cmbDocumentState.OwnerWorkItem = null;
			this.cmbDocumentState.PerformColumnsAutoResizeOnDropDown = false;
			this.presentationProvider.SetPresentationKey(this.cmbDocumentState, "IndexMask.DocumentState");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.cmbDocumentState, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.cmbDocumentState.SelectedItem = null;
			this.cmbDocumentState.SelectedRow = null;
			this.cmbDocumentState.SelectedValue = null;
			this.cmbDocumentState.Size = new System.Drawing.Size(103, 21);
			this.cmbDocumentState.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.cmbDocumentState, true);
			this.presentationProvider.SetUseText(this.cmbDocumentState, true);
			this.presentationProvider.SetUseToolTip(this.cmbDocumentState, true);
			this.cmbDocumentState.ValueMember = null;
			// 
			// lblDocumentState
			// 
			this.lblDocumentState.AutoSize = true;
			this.lblDocumentState.Location = new System.Drawing.Point(2, 5);
			this.lblDocumentState.Name = "lblDocumentState";
			this.presentationProvider.SetPresentationFormat(this.lblDocumentState, "{0}:");
			this.presentationProvider.SetPresentationKey(this.lblDocumentState, "IndexMask.DocumentState");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.lblDocumentState, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.lblDocumentState.Size = new System.Drawing.Size(92, 13);
			this.lblDocumentState.TabIndex = 4;
			this.lblDocumentState.Text = "Dokument-Status:";
			this.presentationProvider.SetUseImage(this.lblDocumentState, true);
			this.presentationProvider.SetUseText(this.lblDocumentState, true);
			this.presentationProvider.SetUseToolTip(this.lblDocumentState, true);
			// 
			// panelReminderDate
			// 
			this.panelReminderDate.Controls.Add(this.dtReminderDate);
			this.panelReminderDate.Location = new System.Drawing.Point(240, 224);
			this.panelReminderDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelReminderDate.Name = "panelReminderDate";
			this.panelReminderDate.Padding = new System.Windows.Forms.Padding(2, 0, 10, 0);
			this.presentationProvider.SetPresentationKey(this.panelReminderDate, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelReminderDate, null);
			this.panelReminderDate.Size = new System.Drawing.Size(258, 23);
			this.panelReminderDate.TabIndex = 18;
			this.presentationProvider.SetUseImage(this.panelReminderDate, true);
			this.presentationProvider.SetUseText(this.panelReminderDate, true);
			this.presentationProvider.SetUseToolTip(this.panelReminderDate, true);
			// 
			// dtReminderDate
			// 
			this.dtReminderDate.AutoSetCaption = false;
			this.dtReminderDate.Caption = "Wiedervorlagedatum";
			this.dtReminderDate.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this.dtReminderDate.CaptionPaddingX = 0;
			this.dtReminderDate.CaptionPaddingY = 0;
			this.dtReminderDate.CaptionWidth = 122;
			this.dtReminderDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtReminderDate.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.dtReminderDate.Location = new System.Drawing.Point(2, 0);
			this.dtReminderDate.MaxLength = 10;
			this.dtReminderDate.Name = "dtReminderDate";
			this.markerProvider.SetNoteLinkText(this.dtReminderDate, "");
			this.markerProvider.SetNoteText(this.dtReminderDate, "");
			this.dtReminderDate.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.EmptyToNull;
			this.presentationProvider.SetPresentationFormat(this.dtReminderDate, "{0}:");
			this.presentationProvider.SetPresentationKey(this.dtReminderDate, "IndexMask.ReminderDate");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.dtReminderDate, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.dtReminderDate.Size = new System.Drawing.Size(246, 22);
			this.dtReminderDate.TabIndex = 2;
			this.dtReminderDate.TextBoxType = Torderel.Framework.Windows.Controls.ExtendedTextBox.TextBoxTypes.Date;
			this.presentationProvider.SetUseImage(this.dtReminderDate, true);
			this.presentationProvider.SetUseText(this.dtReminderDate, true);
			this.presentationProvider.SetUseToolTip(this.dtReminderDate, true);
			// 
			// panelNoticeEmployees
			// 
			this.panelNoticeEmployees.Controls.Add(this.txtNoticeEmployee);
			this.panelNoticeEmployees.Controls.Add(this.btnBrowseNoticeEmployee);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelNoticeEmployees, true);
			this.panelNoticeEmployees.Location = new System.Drawing.Point(0, 252);
			this.panelNoticeEmployees.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelNoticeEmployees.Name = "panelNoticeEmployees";
			this.presentationProvider.SetPresentationKey(this.panelNoticeEmployees, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelNoticeEmployees, null);
			this.panelNoticeEmployees.Size = new System.Drawing.Size(498, 23);
			this.panelNoticeEmployees.TabIndex = 18;
			this.presentationProvider.SetUseImage(this.panelNoticeEmployees, true);
			this.presentationProvider.SetUseText(this.panelNoticeEmployees, true);
			this.presentationProvider.SetUseToolTip(this.panelNoticeEmployees, true);
			// 
			// txtNoticeEmployee
			// 
			this.txtNoticeEmployee.AutoSetCaption = false;
			this.txtNoticeEmployee.AutoSetTextAlign = false;
			this.txtNoticeEmployee.Caption = "Zur Kenntnis:";
			this.txtNoticeEmployee.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this.txtNoticeEmployee.CaptionWidth = 107;
			this.txtNoticeEmployee.Location = new System.Drawing.Point(2, 0);
			this.txtNoticeEmployee.MaxLength = 0;
			this.txtNoticeEmployee.Name = "txtNoticeEmployee";
			this.markerProvider.SetNoteLinkText(this.txtNoticeEmployee, "");
			this.markerProvider.SetNoteText(this.txtNoticeEmployee, "");
			this.txtNoticeEmployee.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.presentationProvider.SetPresentationFormat(this.txtNoticeEmployee, "{0}:");
			this.presentationProvider.SetPresentationKey(this.txtNoticeEmployee, "IndexMask.NoticeEmployees");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.txtNoticeEmployee, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.txtNoticeEmployee.Size = new System.Drawing.Size(456, 22);
			this.txtNoticeEmployee.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.txtNoticeEmployee, true);
			this.presentationProvider.SetUseText(this.txtNoticeEmployee, true);
			this.presentationProvider.SetUseToolTip(this.txtNoticeEmployee, true);
			// 
			// btnBrowseNoticeEmployee
			// 
			this.btnBrowseNoticeEmployee.Location = new System.Drawing.Point(466, 0);
			this.btnBrowseNoticeEmployee.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnBrowseNoticeEmployee.Name = "btnBrowseNoticeEmployee";
			this.markerProvider.SetNoteLinkText(this.btnBrowseNoticeEmployee, "");
			this.markerProvider.SetNoteText(this.btnBrowseNoticeEmployee, "");
			this.presentationProvider.SetPresentationKey(this.btnBrowseNoticeEmployee, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.btnBrowseNoticeEmployee, null);
			this.btnBrowseNoticeEmployee.Size = new System.Drawing.Size(22, 20);
			this.btnBrowseNoticeEmployee.TabIndex = 2;
			this.presentationProvider.SetUseImage(this.btnBrowseNoticeEmployee, true);
			this.presentationProvider.SetUseText(this.btnBrowseNoticeEmployee, true);
			this.presentationProvider.SetUseToolTip(this.btnBrowseNoticeEmployee, true);
			this.btnBrowseNoticeEmployee.UseVisualStyleBackColor = true;
			this.btnBrowseNoticeEmployee.Click += new System.EventHandler(this.btnBrowseNoticeEmployee_Click);
			// 
			// panelNote
			// 
			this.panelNote.Controls.Add(this.txtNote);
			this.flowLayoutArchiveData.SetFlowBreak(this.panelNote, true);
			this.panelNote.Location = new System.Drawing.Point(0, 280);
			this.panelNote.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.panelNote.Name = "panelNote";
			this.panelNote.Padding = new System.Windows.Forms.Padding(2, 0, 10, 0);
			this.presentationProvider.SetPresentationKey(this.panelNote, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.panelNote, null);
			this.panelNote.Size = new System.Drawing.Size(498, 35);
			this.panelNote.TabIndex = 13;
			this.presentationProvider.SetUseImage(this.panelNote, true);
			this.presentationProvider.SetUseText(this.panelNote, true);
			this.presentationProvider.SetUseToolTip(this.panelNote, true);
			// 
			// txtNote
			// 
			this.txtNote.AutoSetCaption = false;
			this.txtNote.Caption = "Bemerkung/Notiz:";
			this.txtNote.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.TopLeft;
			this.txtNote.CaptionWidth = 107;
			this.txtNote.Controls.Add(this.chkShowNote);
			this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNote.Location = new System.Drawing.Point(2, 0);
			this.txtNote.MaxLength = 250;
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.markerProvider.SetNoteLinkText(this.txtNote, "");
			this.markerProvider.SetNoteText(this.txtNote, "");
			this.presentationProvider.SetPresentationFormat(this.txtNote, "{0}:");
			this.presentationProvider.SetPresentationKey(this.txtNote, "IndexMask.Note");
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.txtNote, "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
			this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNote.Size = new System.Drawing.Size(486, 35);
			this.txtNote.TabIndex = 1;
			this.presentationProvider.SetUseImage(this.txtNote, true);
			this.presentationProvider.SetUseText(this.txtNote, true);
			this.presentationProvider.SetUseToolTip(this.txtNote, true);
			// 
			// chkShowNote
			// 
			this.chkShowNote.AutoSize = true;
			this.chkShowNote.Checked = true;
			this.chkShowNote.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowNote.Location = new System.Drawing.Point(4, 15);
			this.chkShowNote.Name = "chkShowNote";
			this.presentationProvider.SetPresentationKey(this.chkShowNote, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this.chkShowNote, null);
			this.chkShowNote.Size = new System.Drawing.Size(69, 17);
			this.chkShowNote.TabIndex = 2;
			this.chkShowNote.Text = "anzeigen";
			this.presentationProvider.SetUseImage(this.chkShowNote, true);
			this.presentationProvider.SetUseText(this.chkShowNote, true);
			this.presentationProvider.SetUseToolTip(this.chkShowNote, true);
			this.chkShowNote.UseVisualStyleBackColor = true;
			// 
			// CompanyArchiveDataView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.flowLayoutArchiveData);
			this.Name = "CompanyArchiveDataView";
			this.presentationProvider.SetPresentationKey(this, null);
			this.presentationProvider.SetPresentationResourceDictionaryKey(this, null);
			this.Size = new System.Drawing.Size(498, 390);
			this.presentationProvider.SetUseImage(this, true);
			this.presentationProvider.SetUseText(this, true);
			this.presentationProvider.SetUseToolTip(this, true);
			((System.ComponentModel.ISupportInitialize)(this.markerProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.presentationProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.informationProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panelBusinessPartnerType.ResumeLayout(false);
			this.panelBusinessPartnerType.PerformLayout();
			this.flowLayoutArchiveData.ResumeLayout(false);
			this.panelDocumentInbound.ResumeLayout(false);
			this.panelDocumentOutbound.ResumeLayout(false);
			this.panelCompany.ResumeLayout(false);
			this.panelCompany.PerformLayout();
			this.panelBusinessPartner.ResumeLayout(false);
			this.panelArea.ResumeLayout(false);
			this.panelArea.PerformLayout();
			this.panelFolder.ResumeLayout(false);
			this.panelRegister.ResumeLayout(false);
			this.panelRegister.PerformLayout();
			this.panelTopic.ResumeLayout(false);
			this.panelTopic.PerformLayout();
			this.panelYearOfAssessment.ResumeLayout(false);
			this.panelMonthOfAssessment.ResumeLayout(false);
			this.panelMonthOfAssessment.PerformLayout();
			this.panelResponsible.ResumeLayout(false);
			this.panelResponsible.PerformLayout();
			this.panelDocumentState.ResumeLayout(false);
			this.panelDocumentState.PerformLayout();
			this.panelReminderDate.ResumeLayout(false);
			this.panelNoticeEmployees.ResumeLayout(false);
			this.panelNote.ResumeLayout(false);
			this.txtNote.ResumeLayout(false);
			this.txtNote.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboCompany)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboBusinessPartner2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceEnabledBusinessPartner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboBusinessPartnerTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboArea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboRegister)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboTopic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboMonthOfAssessment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboDocumentState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceComboDmsUsers)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
