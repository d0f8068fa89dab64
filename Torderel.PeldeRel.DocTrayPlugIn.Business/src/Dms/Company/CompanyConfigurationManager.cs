/*
 * Reads invoice-check configuration from cached settings through ISaperionAccessController and
 * exposes it as check processes, step definitions, account options, posting and e-invoice
 * settings, and filing-plan mappings. Numbered process sections are probed in order until one has
 * no Name key, and then the base section is appended as the default process. That list is built on
 * the first call to GetActiveProcess or GetInvoiceProcessCount and then kept for the life of the
 * instance. Filing-plan lookups are cached per key. Group checks and archive info wait for login
 * before asking the controller about the user.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Sam;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Threading;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company
{
	[Service(typeof(ICompanyConfigurationManager))]
	public class CompanyConfigurationManager : ICompanyConfigurationManager
	{
		#region Memberveriables

		private readonly WorkItem _workItem;
		private ISaperionAccessController _saperionAccessController;

		private const string FILINGPLANSECTION = "TORDEREL Rechnungspruefung.ARPMapping";

		private const string INVOICECHECKSECTION = "TORDEREL Rechnungspruefung";
		private const string INVOICECHECKPROCESSSECTION = "TORDEREL Rechnungspruefung.Pruefungsprozess";
		/// <summary>
		/// Process n reads its sub-sections as the base section plus ".Pruefungsprozess" + n plus
		/// one of the postfixes below, e.g. "TORDEREL Rechnungspruefung.Pruefungsprozess2.Umsatz";
		/// the default process uses an empty postfix, giving "TORDEREL Rechnungspruefung.Umsatz".
		/// </summary>
		private const string INVOICECHECKPROCESSSECTIONPOSTFIX = "Pruefungsprozess";
		private const string DEPENDENDSTEPSSECTIONPOSTFIX = ".VierAugenPrinzip";
		private const string ADDITIONALSTEPSECTIONPOSTFIX = ".Umsatz";
		private const string ACCOUNTINGSECTION = "TORDEREL Rechnungspruefung.Buchung";
		private const string ZUGFeRDSECTION = "TORDEREL Rechnungspruefung.ZUGFeRD";

		private const string KEY_PROCESSNAME = "Name";
		private const string KEY_PROCESSCONDITIONPREFIX = "Condition";
		private const string KEY_STEPCOUNT = "ANZAHL_PRUEFUNGEN";
		private const string KEY_STATEBEFORECHECK = "STATUS_VOR_PRUEFUNG";
		private const string KEY_STATEAFTERCHECK = "STATUS_NACH_PRUEFUNG";
		private const string KEY_AMOUNT = "Betrag";
		private const string KEY_ACTIVEORDERMANAGEMENT = "WawiNutzung";
		private const string KEY_SH = "SH";
		private const string KEY_COUNTERACCOUNT = "GegenKonto";
		private const string KEY_ACCOUNT = "Konto";
		private const string ACCOUNTINGPROPOSALSECTION = "TORDEREL Rechnungspruefung.Buchung.Vorschlag";

		/// <summary>
		/// Caches filing-plan results per composed key, including fallback values, so a key is read
		/// from the settings only once per instance and later setting changes are not seen.
		/// </summary>
		private readonly Dictionary<string, string> _filingPlanMappings = new Dictionary<string, string>();

		#endregion

		#region Propertes

		protected ISaperionAccessController SaperionAccessController
		{
			// Resolved from the work item on first access and reused afterwards.
			get { return _saperionAccessController ?? (_saperionAccessController = _workItem.Services.Get<ISaperionAccessController>(true)); }
		}

		/// <summary>
		/// Stays null until a caller first needs the processes; a failed build leaves it null, so
		/// the next call tries again.
		/// </summary>
		private IList<IInvoiceProcess> InvoiceProcesses { get; set; }

		#endregion

		#region CTor/DTor

		[InjectionConstructor]
		public CompanyConfigurationManager([ServiceDependency] WorkItem workItem)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, workItem))
			{
				_workItem = workItem;
			}
		}

		#endregion
		#region Methods

		/// <summary>
		/// Returns the first process, numbered ones before the default, whose every condition pair
		/// (key and value) appears in fieldDictionary; e.g. the condition Firma=01 matches only a
		/// dictionary with Firma set to "01". A process with no conditions matches any non-empty
		/// dictionary.
		/// </summary>
		public IInvoiceProcess GetActiveProcess(IDictionary<string, string> fieldDictionary)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
			{
				if (InvoiceProcesses == null)
				{
					InvoiceProcesses = GetInvoiceProcesses();
				}

				// A null or empty dictionary skips matching and goes straight to the default
				// process.
				if (fieldDictionary != null && fieldDictionary.Count > 0)
				{
					// Bedingungen prüfen
					foreach (IInvoiceProcess process in InvoiceProcesses)
					{
						if (process.Conditions.All(condition => fieldDictionary.Contains(condition)))
						{
							Tracer.Information(Namespace.TraceCategory, "Aktiviere Pruefungsprozess: {0}", process.Name);
							return process;
						}
					}
				}

				// Bedingung trifft auf keine Regel zu, dann Default
				Tracer.Information(Namespace.TraceCategory, "Aktiviere Default-Prozess");
				// GetInvoiceProcesses always appends the default process, so this finds it
				// whenever the list was built.
				return InvoiceProcesses.FirstOrDefault(process => process.IsDefault);
			}
		}

		public int GetInvoiceProcessCount()
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
			{
				if (InvoiceProcesses == null)
				{
					InvoiceProcesses = GetInvoiceProcesses();
				}

				// Includes the default process, so a built list always counts at least one.
				return InvoiceProcesses.Count;
			}
		}

		private IList<IInvoiceProcess> GetInvoiceProcesses()
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
			{
				var processes = new List<IInvoiceProcess>();
				Tracer.Information(Namespace.TraceCategory, "Pruefungsprozesse werden ermittelt");

				var anotherCheck = true;
				// A fresh GUID as fallback value tells a missing Name key apart from one set to an
				// empty string.
				var stringCheck = Guid.NewGuid().ToString();
				var count = 1;
				// Probing stops at the first gap: with sections 1, 2 and 4 configured, only 1 and
				// 2 are read.
				while (anotherCheck)
				{
					var propsection = INVOICECHECKPROCESSSECTION + count;
					var iterationName = SaperionAccessController.ReadCachedString(propsection, KEY_PROCESSNAME, stringCheck);
					if (iterationName != stringCheck)
					{
						// For count 2 this reads section "TORDEREL
						// Rechnungspruefung.Pruefungsprozess2" with postfix ".Pruefungsprozess2"
						// for its Umsatz and VierAugenPrinzip sub-sections.
						var process = GetInvoiceProcess(INVOICECHECKPROCESSSECTION + count, "." + INVOICECHECKPROCESSSECTIONPOSTFIX + count);
						if (process != null)
						{
							TraceInvoiceProcess(process);
							processes.Add(process);
						}
						count++;
					}
					else
					{
						anotherCheck = false;
					}
				}
				// The base section goes last so that any matching numbered process wins; its
				// configured name is replaced by "Default".
				var defaultprocess = GetInvoiceProcess(INVOICECHECKSECTION, string.Empty);
				if (defaultprocess != null)
				{
					defaultprocess.IsDefault = true;
					defaultprocess.Name = "Default";
					TraceInvoiceProcess(defaultprocess);
					processes.Add(defaultprocess);
				}

				return processes;
			}
		}

		private void TraceInvoiceProcess(IInvoiceProcess process)
		{
			Tracer.Information(Namespace.TraceCategory, "Pruefungsprozess hinzugefügt:");
			Tracer.Information(Namespace.TraceCategory, "- Name: {0}", process.Name);
			Tracer.Information(Namespace.TraceCategory, "- Anzahl Pruefschritte: {0}", process.InvoiceStepCount);
			Tracer.Information(Namespace.TraceCategory, "- Status vor Buchung: {0}", process.StateBeforeCheck);
			Tracer.Information(Namespace.TraceCategory, "- Status nach Buchung: {0}", process.StateAfterCheck);
			Tracer.Information(Namespace.TraceCategory, "- Betrag zusätzlicher Schritt: {0}", process.AmountAdditionalCheck);
			foreach (var condition in process.Conditions)
			{
				Tracer.Information(Namespace.TraceCategory, "- Bedingung: {0} = {1}", condition.Key, condition.Value);
			}
			foreach (var step in process.StepDefinitions)
			{
				Tracer.Information(Namespace.TraceCategory, "- Schritt: {0}, Rechte: {1}, Abhängiger Schritt: {2}", step.Title, step.AllowedGroup, step.DependendStep);
			}
		}

		/// <summary>
		/// Always returns a new process, whatever is configured. The amount is read first, and the
		/// step count is lowered only after all step definitions have been read.
		/// </summary>
		private IInvoiceProcess GetInvoiceProcess(string sectionName, string sectionPostfix)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
			{
				InvoiceProcess process = new InvoiceProcess();

				process.Name = SaperionAccessController.ReadCachedString(sectionName, KEY_PROCESSNAME, string.Empty);
				process.AmountAdditionalCheck = GetAmountAdditionalCheck(sectionPostfix);
				process.InvoiceStepCount = GetInvoiceStepCount(sectionName);
				process.StateBeforeCheck = GetStateBeforeCheck(sectionName);
				process.StateAfterCheck = GetStateAfterCheck(sectionName);
				process.StepDefinitions = new List<IInvoiceStepDefinition>();
				process.Conditions = GetConditions(sectionName);

				// With ANZAHL_PRUEFUNGEN=4 and an Umsatz amount, four definitions are created and
				// InvoiceStepCount ends as 3. float.TryParse writes 0 when it fails, so a
				// non-blank Betrag that cannot be parsed also lowers the count.
				for (int i = 1; i <= process.InvoiceStepCount; i++)
				{
					IInvoiceStepDefinition step = GetStepDefinition(sectionName, sectionPostfix, i);
					process.StepDefinitions.Add(step);
				}

				//existiert ein zusätzlicher Prüfungsschritt, so muss dieser abgezogen werden - da dieser im Workflow immer Step4 hat.
				if (process.AmountAdditionalCheck > -1 && process.InvoiceStepCount > 0)
					process.InvoiceStepCount -= 1;

				return process;
			}
		}

		/// <summary>
		/// All keys read here carry the step number, e.g. TITEL_PRUEFUNG2 and RECHTE_PRUEFUNG2 for
		/// step 2.
		/// </summary>
		private IInvoiceStepDefinition GetStepDefinition(string sectionName, string sectionPostfix, int stepNumber)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
			{
				InvoiceStepDefinition step = new InvoiceStepDefinition();

				step.Title = GetTitle(sectionName, stepNumber);
				step.DependendStep = GetDependendControlStep(sectionPostfix, stepNumber);
				step.AllowedGroup = GetAllowedGroup(sectionName, stepNumber);
				step.MandatoryFields = GetMandatoryFields(sectionName, stepNumber);

				return step;
			}
		}

		private int GetInvoiceStepCount(string sectionName)
		{
			try
			{
				// A missing key gives three steps. A non-numeric value is logged and the
				// FormatException is rethrown, which aborts building the whole process list.
				return int.Parse(SaperionAccessController.ReadCachedString(sectionName, KEY_STEPCOUNT, "3"));
			}
			catch (FormatException e)
			{
				Tracer.Error(Namespace.TraceCategory, "Anzahl der Pruefungsschritte hat ein falsches Format.");
				Tracer.ErrorException(Namespace.TraceCategory, e);
				throw;
			}
		}

		/// <summary>
		/// Reads Condition1, Condition2, … until the first missing key; each value has the form
		/// "Key=Value" and is used without trimming, so "Firma = 01" yields the key "Firma ". A
		/// value with no "=" or with more than one is logged and skipped while numbering goes on. A
		/// repeated key makes Add throw.
		/// </summary>
		private IDictionary<string, string> GetConditions(string sectionName)
		{
			var conditions = new Dictionary<string, string>();

			var anotherCondition = true;
			var stringCondition = Guid.NewGuid().ToString();
			var conditionNumber = 1;
			while (anotherCondition)
			{
				var conditionResult = SaperionAccessController.ReadCachedString(sectionName, KEY_PROCESSCONDITIONPREFIX + conditionNumber, stringCondition);
				if (conditionResult != stringCondition)
				{
					var split = conditionResult.Split('=');

					if (split.Length == 2)
					{
						conditions.Add(split[0], split[1]);
					}
					else
					{
						Tracer.Error(Namespace.TraceCategory, "Bedingung für Pruefungsprozess liegt im falschen Format vor.");
					}

					conditionNumber++;
				}
				else
				{
					anotherCondition = false;
				}
			}

			return conditions;
		}

		/// <summary>
		/// Returns -1 when the Umsatz sub-section has no Betrag; otherwise it returns the parsed
		/// amount, using the current culture's number format.
		/// </summary>
		private float GetAmountAdditionalCheck(string sectionPostfix)
		{
			float amountAdditionalCheck = -1;
			//hat der aktuelle Prozess einen Umsatzprozess
			string sectionAdditionalName = INVOICECHECKSECTION + sectionPostfix + ADDITIONALSTEPSECTIONPOSTFIX;
			string amountAdditionalCheckString = SaperionAccessController.ReadCachedString(sectionAdditionalName, KEY_AMOUNT, string.Empty);

			if (!string.IsNullOrWhiteSpace(amountAdditionalCheckString))
			{
				float.TryParse(amountAdditionalCheckString, out amountAdditionalCheck);
			}

			return amountAdditionalCheck;
		}

		private string GetStateBeforeCheck(string sectionName)
		{
			// A missing key falls back to "offen" here and to "zu buchen" for the state after the
			// check.
			return SaperionAccessController.ReadCachedString(sectionName, KEY_STATEBEFORECHECK, "offen");
		}

		private string GetStateAfterCheck(string sectionName)
		{
			return SaperionAccessController.ReadCachedString(sectionName, KEY_STATEAFTERCHECK, "zu buchen");
		}

		private string GetTitle(string sectionName, int stepNumber)
		{
			// Built-in titles for steps 1 to 5 serve only as fallbacks for the TITEL_PRUEFUNGn
			// key; higher steps fall back to an empty title.
			string title = string.Empty;
			//Defaultbezeichnung generieren
			switch (stepNumber)
			{
				case 1:
					title = "Formale Prüfung";
					break;
				case 2:
					title = "Sachliche Prüfung";
					break;
				case 3:
					title = "Buchungsfreigabe";
					break;
				case 4:
					title = "Prüfung 4";
					break;
				case 5:
					title = "Prüfung 5";
					break;
			}
			//Titel für einzelne Prüfung
			string bezKey = "TITEL_PRUEFUNG" + stepNumber.ToString(CultureInfo.InvariantCulture);
			return SaperionAccessController.ReadCachedString(sectionName, bezKey, title);
		}

		private IList<string> GetMandatoryFields(string sectionName, int stepNumber)
		{
			var mandatoryFields = new List<string>();
			//Pflichtfelder für einzelne Prüfung
			string mandatoryKey = "PFLICHTFELD_PRUEFUNG" + stepNumber.ToString(CultureInfo.InvariantCulture);
			string mandatoryString = SaperionAccessController.ReadCachedString(sectionName, mandatoryKey, string.Empty);
			if (!string.IsNullOrWhiteSpace(mandatoryString))
			{
				// Splits on ';' without trimming; "Kostenstelle;Projekt" gives two fields, while
				// "A;;B" also yields an empty entry.
				string[] split = mandatoryString.Split(';');
				mandatoryFields.AddRange(split);
			}
			return mandatoryFields;
		}

		/// <summary>
		/// A step depends on another only when the VierAugenPrinzip keys point to each other: for
		/// step 3, P3=P1 and P1=P3 yield 1. A missing key or a one-sided link yields 0. Only the
		/// second character is parsed, so "P12" yields 1, and a one-character value makes Substring
		/// throw.
		/// </summary>
		private int GetDependendControlStep(string sectionPostfix, int step)
		{
			int dependend = 0;

			string sectionDependend = INVOICECHECKSECTION + sectionPostfix + DEPENDENDSTEPSSECTIONPOSTFIX;
			string keyAbhaendigkeit = "P" + step.ToString(CultureInfo.InvariantCulture);
			string dependedValue = SaperionAccessController.ReadCachedString(sectionDependend, keyAbhaendigkeit, string.Empty);

			if (!string.IsNullOrEmpty(dependedValue))
			{
				string keyAbhaendigkeitDependend = SaperionAccessController.ReadCachedString(sectionDependend, dependedValue, string.Empty);
				if (!string.IsNullOrEmpty(keyAbhaendigkeitDependend))
				{
					if (keyAbhaendigkeitDependend == keyAbhaendigkeit)
						dependend = int.Parse(dependedValue.Substring(1, 1));
				}
			}
			return dependend;
		}

		private string GetAllowedGroup(string sectionName, int step)
		{
			string keyGroup = "RECHTE_PRUEFUNG" + step.ToString(CultureInfo.InvariantCulture);
			// Empty when not configured; IsCurrentUserInGroup treats "ALLE" as open to every user.
			return SaperionAccessController.ReadCachedString(sectionName, keyGroup, string.Empty);
		}

		/// <summary>
		/// Gets the foldernr for the filingplan by using the filingplaninfos configured in the filing plan mapping section.
		/// </summary>
		/// <param name="area">Area to search for</param>
		/// <param name="folder">Folder to search for</param>
		/// <param name="register">Register to search for</param>
		/// <returns>foldernr or null.</returns>
		public string GetFilingPlanMapping(string area, string folder, string register)
		{
			// Tries the most specific key first. With folder "F" and register null, "A;F" is
			// tried, then "A" with "A" as its own fallback, so a non-null area with no mapping
			// comes back unchanged. A null area returns null.
			if (area == null)
			{
				return null;
			}

			string mappedvalue = null;

			// Mapping mit Bereich - Ordner - Register ermitteln
			if (folder != null && register != null)
			{
				mappedvalue = GetCachedMapping(area + ";" + folder + ";" + register, String.Empty);
			}

			// Mapping mit Bereich - Ordner ermitteln, falls noch kein Wert
			if (String.IsNullOrWhiteSpace(mappedvalue) && folder != null)
			{
				mappedvalue = GetCachedMapping(area + ";" + folder, String.Empty);
			}

			// Mapping mit nur Bereich ermitteln, falls noch kein Wert
			if (String.IsNullOrWhiteSpace(mappedvalue))
			{
				mappedvalue = GetCachedMapping(area, area);

			}

			return mappedvalue;
		}

		public bool IsCurrentUserInGroup(string group)
		{
			// Case-sensitive "ALLE" grants access without waiting for login; any other group needs
			// a logged-in user who belongs to that group.
			if (group == "ALLE")
			{
				return true;
			}

			this.SaperionAccessController.WaitForLogIn();

			return SaperionAccessController.IsUserLogged
				   && SaperionAccessController.CurrentUserGroups.Contains(group);
		}

		/// <summary>
		/// Prepare the entry for ARPINFIS
		/// </summary>
		/// <returns>string with information</returns>
		public string GetArchiveInfo()
		{
			// Going through the property here resolves the controller field, which the next
			// statement then reads directly.
			SaperionAccessController.WaitForLogIn();
			if (this.SaperionAccessController.IsUserLogged)
			{
				return this._saperionAccessController.GetCurrentUserLangname()
					   + " - "
					   + DateTimeHelper.ToDmsRemarkString(DateTime.Now);
			}

			return null;
		}

		/// <summary>
		/// Returns the configured wawi system
		/// </summary>
		public string ActiveOrderManagementSystem
		{
			get
			{
				// Empty string when no WawiNutzung value is configured.
				return SaperionAccessController.ReadCachedString(INVOICECHECKSECTION, KEY_ACTIVEORDERMANAGEMENT, string.Empty);
			}
		}

		/// <summary>
		/// Gets the account options from the configuration
		/// </summary>
		public AccountOption Account
		{
			get
			{
				return GetAccountOption(KEY_ACCOUNT);
			}
		}

		/// <summary>
		/// Gets the counter account options from the configuration
		/// </summary>
		public AccountOption CounterAccount
		{
			get
			{
				return GetAccountOption(KEY_COUNTERACCOUNT);
			}
		}

		/// <summary>
		/// /Gets the possible options for the H/S buchungs settings
		/// </summary>
		/// <returns>string value of the option</returns>
		public string GetShSetting(string defaultValue)
		{
			return SaperionAccessController.ReadCachedString(ACCOUNTINGSECTION, KEY_SH, defaultValue);
		}

		/// <summary>
		/// Used to retrieve the Configuration-Settings of the "Account"-Column related options.
		/// </summary>
		public string GetAccountSetting(string key, string defaultValue)
		{
			return SaperionAccessController.ReadCachedString(ACCOUNTINGSECTION, key, defaultValue);
		}

		/// <summary>
		/// Used to retrieve the Configuration-Settings of the "ZUGFeRD"-Column related options.
		/// </summary>
		public string GetZugferdSetting(string key, string defaultValue)
		{
			return SaperionAccessController.ReadCachedString(ZUGFeRDSECTION, key, defaultValue);
		}

		public bool GetAccountProposalSetting(string key, string defaultValue)
		{
			// bool.TryParse accepts only "true" or "false" (any casing); every other value,
			// including an unparsable defaultValue, yields true.
			if (bool.TryParse(SaperionAccessController.ReadCachedString(ACCOUNTINGPROPOSALSECTION, key, defaultValue), out var retVal))
				return retVal;
			else
				return true;
		}
		#endregion

		#region Private Members
		private AccountOption GetAccountOption(string configKey)
		{
			// Exact, case-sensitive match: "DEBKRED_ABW_NR" gives Variante, "SACHKONTO_NR" gives
			// Sachkonto, and any other or missing value gives Kreditor.
			string valueFromIni = SaperionAccessController.ReadCachedString(ACCOUNTINGSECTION, configKey, string.Empty);

			switch (valueFromIni)
			{
				case "DEBKRED_ABW_NR":
					{
						return AccountOption.Variante;
					}
				case "SACHKONTO_NR":
					{
						return AccountOption.Sachkonto;
					}
				default:
					{
						return AccountOption.Kreditor;
					}
			}
		}

		private string GetCachedMapping(string key, string defaultValue)
		{
			if (_filingPlanMappings.ContainsKey(key))
			{
				return _filingPlanMappings[key];
			}

			// A blank configured value is replaced by defaultValue, and that result is cached as
			// well, so a miss is not read again.
			string value = SaperionAccessController.ReadCachedString(FILINGPLANSECTION, key, defaultValue);

			if (String.IsNullOrWhiteSpace(value))
			{
				value = defaultValue;
			}

			_filingPlanMappings.Add(key, value);

			return value;

		}
		#endregion
	}
}
