/*
 * Maps an exception raised while saving document metadata to a pair of user texts, a description
 * and a resolution hint, handed back through out parameters. The single internal entry point first
 * tries the DMS-specific path, which looks up the exception's error code in a lazily built
 * code-to-handler table; each handler fills a shared DmsExceptionInfoData object from resource
 * texts. Whenever that path yields no description, a generic technical handler runs instead and
 * overwrites both outputs. Texts come from a resource manager fetched lazily from the work item's
 * services.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ResourceDataModel;

using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
		/* Helper-Klasse zur Ermittlung der Fehlerbeschreibung und des Lösungshintweises anhand des übergebenen Exception-Objekts
		 */
		internal sealed class DmsMultiIndexErrorHelper
		{
				#region internal (IXyYx) members

				/// <summary>
				/// The work item is only stored here; its services are first used when the first
				/// resource text is needed, so they must provide an IResourceDataManager by then.
				/// </summary>
				internal DmsMultiIndexErrorHelper(WorkItem workItem)
				{
						this.WorkItem = workItem;
				}
																																																		
				/* GetErrorInformationFromException
				 * ermittelt anhand des eingehenden Exception-Objekts die anzuzeigenden Fehlerinformationen weiter
				 * -> Aufruf führt Prüfungen zu Existenz einer Fehlermeldung und deren Ursache durch, Aufruf für DMS-Exceptions mit expliziten Merkmalen für definierte UI-Texte leitet Aufruf weiter an GetErrorInformationFromDmsBaseException, allgemeine Texte für unspezifische technische Exceptions werden über GetErrorInformationFromTechnicalException zurückgeliefert
				 */
				internal void GetErrorInformationFromException(Exception exception, out string errorDescription, out string errorResolveHint)
				{
						// Both outputs start as null so a null exception, which matches neither
						// path, returns null for description and hint.
						errorDescription = null;		//init übergebenen Parameter zurück
						errorResolveHint = null;
						
					//bei Treffer gezielt für korrekte Exceptiong die definierten Fehlertexte ermitteln
						if (exception is DmsBaseException)
						{
								// For a mapped code such as 104 the locked-by-user handler fills
								// both texts; for an unmapped code such as 103 both stay null and
								// the fallback below takes over.
								GetErrorInformationFromDmsBaseException((exception as DmsBaseException), out errorDescription, out errorResolveHint);
						}

					//in ALLEN anderen Fällen (d.h. nichts zurückgelefert: keine DMS-Exception oder keine Info fürs Mapping) liefere zumindest Fehlermeldung + Hinweis zu generic technical exception!
						if (string.IsNullOrEmpty(errorDescription))
						{
								// The fallback is keyed on the description only, so a mapped
								// handler whose resource text is empty also ends here and its hint
								// is replaced by the generic one.
								GetErrorInformationFromTechnicalException(exception, out errorDescription, out errorResolveHint);
						}
				}

				#endregion //internal (IXyYx) members

				#region private members

				/* private WorkItem WorkItem property */
				private WorkItem WorkItem
				{
						// Set once in the constructor and read only by the resource manager
						// property.
						get; 
						set;
				}
		
				/* Fehlercodes und entsprechende Handling-Strategien */
				private IReadOnlyDictionary<int, Action<DmsExceptionInfoData>> _exceptionInfoStrategyMap;
				/// <summary>
				/// Built on first access and then reused for the lifetime of this helper; the
				/// handlers are bound to this instance, so they share its resource manager.
				/// </summary>
				private IReadOnlyDictionary<int, Action<DmsExceptionInfoData>> ExceptionInfoStrategyMap
				{
						get
						{
								if (_exceptionInfoStrategyMap == null)
								{
										// Each code must appear once, since the collection
										// initializer calls Add and a duplicate key would throw
										// when the table is built; the order of the entries has no
										// effect on lookup.
										_exceptionInfoStrategyMap = new Dictionary<int, Action<DmsExceptionInfoData>>
										{
												{ 101, GetInfoForMissingMandatoryDocumentProperty },
												{ 102, GetInfoForDocumentSaveChangesFailed },
												{ 105, GetInfoForDocumentCheckedOutByUser },
												{ 104, GetInfoForDocumentLockedByUser },
										};
								}
								return _exceptionInfoStrategyMap;
						}
				}
		
				/* DataManager-Member (da einige Ressourcen referenziert/geladen werden) */
				private IResourceDataManager _resourceDataManager;
				/// <summary>
				/// Resolved on first use and cached, so the service lookup on the work item happens
				/// at most once per helper unless it returns null.
				/// </summary>
				private IResourceDataManager ResourceDataManager
				{
						get
						{
								if (_resourceDataManager == null)
								{
										_resourceDataManager = WorkItem.Services.Get <IResourceDataManager>();
								}
								return _resourceDataManager;
						}
				}
		
				/* GetErrorInformationFromDmsBaseException, 
				 * kontrolliert den Code der BaseException, erstellt zugehöriges DmsExceptionInfoData-Objekt, übergibt dieses an entsprechende Methode anhand des Mappings und bestückt die zurückgelieferten Ergebnisse in angeforderten out-Parametern 
				 */
				private void GetErrorInformationFromDmsBaseException(DmsBaseException exception, out string errorDescription, out string errorResolveHint)
				{
					//initialisiere übergebene Parameter
						errorDescription = null;
						// Outputs stay null when the code has no handler, which the caller reads
						// as the signal to use the generic technical texts.
						errorResolveHint = null;
				
					//nach allgemeiner Prüfung auf Werte in Exception mit Hilfe der StrategyMap ..
						if ((exception != null) && ExceptionInfoStrategyMap.ContainsKey(exception.ErrorCode))
						{
								// Werte für //out param zurückliefern!
								DmsExceptionInfoData exceptionInfo = new DmsExceptionInfoData {	Exception = exception };
								// The handler writes its results into exceptionInfo in place
								// rather than returning them, so the two fields are read back only
								// after the call.
								ExceptionInfoStrategyMap[exception.ErrorCode](exceptionInfo);
								errorDescription = exceptionInfo.ErrorDescription;
								errorResolveHint = exceptionInfo.ErrorResolveHint;
						}
				}
		
				/* GetErrorInformationFromTechnicalException 
				 * stellt Fehlerbeschreibung/Fehlerhinweis für technische Exceptions zur Verfügung, Merkmal der technischen Exception explizit an Methode übergeben! 
				 */
				private void GetErrorInformationFromTechnicalException(Exception technicalException, out string errorDescription, out string errorResolveHint)
				{
						//initialisiere übergebene Parameter
						errorDescription = null;
						errorResolveHint = null;

					//Verarbeitung des erstellten DataObjects - ist übergeben worden, verarbeite und übergib gleichzeitg die gelieferten Out-Params
						if (technicalException != null)
						{
								// Only TechnicalException is set here, which is the field the
								// generic handler checks; Exception stays null because this path
								// also serves non-DMS exceptions.
								DmsExceptionInfoData exceptionInfo = new DmsExceptionInfoData {	TechnicalException = technicalException };  //erzeuge ein DataObject (speziell für technical Exceptions!)
								// Unlike the DMS path there is no code lookup: every exception
								// reaching this point gets the same generic texts.
								GetInfoForGeneralTechnicalError(exceptionInfo);
								errorDescription = exceptionInfo.ErrorDescription;
								errorResolveHint = exceptionInfo.ErrorResolveHint;
						}
				}
				
				/* GetInfoForMissingMandatoryDocumentProperty 
				 * liefert die Info fuer fehlende Pflichtindexierung zurueck
				 */
				private void GetInfoForMissingMandatoryDocumentProperty(DmsExceptionInfoData exceptionInfoData)
				{
						//kontroliere ALLE eintreffenden Objecte (darf nicht <null> sein)
						if (exceptionInfoData == null) {
								// Handlers are only called through the strategy table with a
								// freshly created object, so these guards document the contract
								// rather than an expected case.
								throw new ArgumentNullException("exceptionInfoData", "NO exceptionInfoData given!");
						}
						if (exceptionInfoData.Exception == null) {
								throw new ArgumentException("Exception object is <null>!", "exceptionInfoData");
						}
				
						//Holen additional data aus Exception
						string additionalData = !string.IsNullOrEmpty(exceptionInfoData.Exception.AdditionalData)  ?  exceptionInfoData.Exception.AdditionalData  :  "<keine Angabe>";
						
						//Fehlerbeschreibung angereichert mit AdditionalData
						exceptionInfoData.ErrorDescription = string.Format(CultureInfo.CurrentCulture, ResourceDataManager.Get<string>("Backend_MandatoryDocumentPropertyMissing", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text"), additionalData);

						//Lösungshinweis aus Ressourcen
						exceptionInfoData.ErrorResolveHint = ResourceDataManager.Get<string>("Backend_Hint_MandatoryDocumentPropertyMissing", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");
						if (!string.IsNullOrEmpty(exceptionInfoData.ErrorResolveHint)) {
								// Resource texts store line breaks as the two characters backslash
								// and n; this turns them into real newlines, e.g. a hint stored as
								// "Line A\nLine B" is shown on two lines.
								exceptionInfoData.ErrorResolveHint = exceptionInfoData.ErrorResolveHint.Replace(@"\n", "\n"); 
						}
				}
				
				
				/* GetInfoForDocumentSaveChangesFailed
				 * liefert die Info für allgemeine  Fehler der Saperion-Datenänderung zurueck
				 */
				private void GetInfoForDocumentSaveChangesFailed(DmsExceptionInfoData exceptionInfoData)
				{
						//kontroliere ALLE eintreffenden Objecte (darf nicht <null> sein)
						if (exceptionInfoData == null) {
								throw new ArgumentNullException("exceptionInfoData", "NO exceptionInfoData given!");
						}
						if (exceptionInfoData.Exception == null) {
								throw new ArgumentException("Exception object is <null>!", "exceptionInfoData");
						}
				
						//Holen additional data aus Exception
						string additionalData = !string.IsNullOrEmpty(exceptionInfoData.Exception.AdditionalData)  ?  exceptionInfoData.Exception.AdditionalData  :  "<keine Angabe>";
						
						//Fehlerbeschreibung angereichert mit AdditionalData
						exceptionInfoData.ErrorDescription = string.Format(CultureInfo.CurrentCulture, ResourceDataManager.Get<string>("Backend_DocumentSaveChangesFailed", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text"), additionalData);

						//Lösungshinweis aus Ressourcen
						exceptionInfoData.ErrorResolveHint = ResourceDataManager.Get<string>("Backend_Hint_DocumentSaveChangesFailed", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");
						if (!string.IsNullOrEmpty(exceptionInfoData.ErrorResolveHint)) {
								// Converts escaped line breaks in the hint into real newlines, as
								// in the other handlers.
								exceptionInfoData.ErrorResolveHint = exceptionInfoData.ErrorResolveHint.Replace(@"\n", "\n"); 
						}
				}
				
				
				/// <summary>
				/// Handles code 105 and fills the description and hint with the checked-out texts,
				/// inserting the exception's additional data into the description.
				/// </summary>
				private void GetInfoForDocumentCheckedOutByUser(DmsExceptionInfoData exceptionInfoData)
				{
						//kontroliere ALLE eintreffenden Objecte (darf nicht <null> sein)
						if (exceptionInfoData == null) {
								throw new ArgumentNullException("exceptionInfoData", "NO exceptionInfoData given!");
						}
						if (exceptionInfoData.Exception == null) {
								throw new ArgumentException("Exception object is <null>!", "exceptionInfoData");
						}
				
						//Holen additional data aus Exception
						string additionalData = !string.IsNullOrEmpty(exceptionInfoData.Exception.AdditionalData)  ?  exceptionInfoData.Exception.AdditionalData  :  "<keine Angabe>";
						
						//Fehlerbeschreibung angereichert mit AdditionalData
						exceptionInfoData.ErrorDescription = string.Format(CultureInfo.CurrentCulture, ResourceDataManager.Get<string>("Backend_DocumentCheckedOutByUser", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text"), additionalData);

						//Lösungshinweis aus Ressourcen
						exceptionInfoData.ErrorResolveHint = ResourceDataManager.Get<string>("Backend_Hint_DocumentCheckedOutByUser", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");
						if (!string.IsNullOrEmpty(exceptionInfoData.ErrorResolveHint)) {
								// Escaped line breaks in the resource hint become real newlines
								// before display.
								exceptionInfoData.ErrorResolveHint = exceptionInfoData.ErrorResolveHint.Replace(@"\n", "\n"); 
						}
				}
				
				/// <summary>
				/// Handles code 104 and works exactly like the checked-out handler but with the
				/// locked-by-user resource keys.
				/// </summary>
				private void GetInfoForDocumentLockedByUser(DmsExceptionInfoData exceptionInfoData)
				{
						//kontroliere ALLE eintreffenden Objecte (darf nicht <null> sein)
						if (exceptionInfoData == null) {
								throw new ArgumentNullException("exceptionInfoData", "NO exceptionInfoData given!");
						}
						if (exceptionInfoData.Exception == null) {
								throw new ArgumentException("Exception object is <null>!", "exceptionInfoData");
						}
				
						//Holen additional data aus Exception
						string additionalData = !string.IsNullOrEmpty(exceptionInfoData.Exception.AdditionalData)  ?  exceptionInfoData.Exception.AdditionalData  :  "<keine Angabe>";
						
						//Fehlerbeschreibung angereichert mit AdditionalData
						exceptionInfoData.ErrorDescription = string.Format(CultureInfo.CurrentCulture, ResourceDataManager.Get<string>("Backend_DocumentLockedByUser", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text"), additionalData);

						//Lösungshinweis aus Ressourcen
						exceptionInfoData.ErrorResolveHint = ResourceDataManager.Get<string>("Backend_Hint_DocumentLockedByUser", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");
						if (!string.IsNullOrEmpty(exceptionInfoData.ErrorResolveHint)) {
								// Escaped line breaks in the resource hint become real newlines
								// before display.
								exceptionInfoData.ErrorResolveHint = exceptionInfoData.ErrorResolveHint.Replace(@"\n", "\n"); 
						}
				}

				/// <summary>
				/// Generic handler for every exception without a mapped code; it reverses the
				/// pattern of the DMS handlers, keeping the description fixed and putting the
				/// exception message into the hint.
				/// </summary>
				private void GetInfoForGeneralTechnicalError(DmsExceptionInfoData exceptionInfoData)
				{
						//kontroliere ALLE eintreffenden Objecte (darf nicht <null> sein)
						if (exceptionInfoData == null) {
								throw new ArgumentNullException("exceptionInfoData", "NO exceptionInfoData given!");
						}
						// This handler reads TechnicalException, not Exception, so a data object
						// prepared for the DMS path would be rejected here.
						if (exceptionInfoData.TechnicalException == null) {
								throw new ArgumentException("Technical exception object is <null>!", "exceptionInfoData");
						}

						//Fehlerbeschreibung aus Ressourcen
						exceptionInfoData.ErrorDescription = ResourceDataManager.Get<string>("Backend_ExceptionOccured", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");

						//Lösungshinweis angereichert mit Text aus Technical Exception
						exceptionInfoData.ErrorResolveHint = string.Format(CultureInfo.CurrentCulture, ResourceDataManager.Get<string>("Backend_Hint_ExceptionOccured", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text"), exceptionInfoData.TechnicalException.Message);
						if (!string.IsNullOrEmpty(exceptionInfoData.ErrorResolveHint)) {
								// Escaped line breaks are expanded after formatting, so a message
								// that itself contains backslash-n sequences is converted as well.
								exceptionInfoData.ErrorResolveHint = exceptionInfoData.ErrorResolveHint.Replace(@"\n", "\n"); 
						}
				}
    
    
				#endregion //private members
		
				
		}  //DmsMultiIndexErrorHelper

		
		/* Hilfs-Class DmsExceptionInfoData */
		internal sealed class DmsExceptionInfoData
		{
				/* [internal] Exception-Member (erlaubt sind DMS-Exception und Technical Exceptions) */
				internal DmsBaseException Exception { get; set; }		//DMS Exception
				/// <summary>
				/// Filled only on the generic path; the DMS handlers read Exception instead, so
				/// exactly one of the two is set per use.
				/// </summary>
				internal Exception TechnicalException { get; set; }	//Technische Exception

				/* [internal] Storagemember für Aufruf-Parameter */
				internal string ErrorDescription { get; set; }
				/// <summary>
				/// Both result fields start as null and are written by whichever handler receives
				/// this object; the callers copy them to their out parameters afterwards.
				/// </summary>
				internal string ErrorResolveHint { get; set; }

		}  //DmsExceptionInfoData

}  //namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
