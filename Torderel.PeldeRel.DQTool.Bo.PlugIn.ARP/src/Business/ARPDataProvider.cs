/*
 * Supplies area, folder and register choices and pre-filled names to other plug-ins from the
 * shared data layer. ProvideDmsData first drops stale child selections from the caller's
 * filledControls when a parent has changed. It then builds a one-table DataSet of IDs and names
 * for the requested property, with the private helpers narrowing folders by area and registers by
 * folder or area. GetPreallocationData derives the parent name that follows from a newly chosen
 * folder or register. The size check always reports small lists, and browsing returns no data.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Business
{
  using System.Collections.Generic;
  using System.Data;

  using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Data;
  using Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

  /// <summary>
  /// Stellt die Bereichs-, Ordner- und Registerdaten für eine Integrierung in ein anderes Plug-In zur Verfügung
  /// </summary>
  public class ARPDataProvider
  {
    /// <summary>
    /// Data layer set by the constructor and used for every lookup.
    /// </summary>
    private ARPSharedLayerAccess SharedLayerAccess { get; set; }
    /// <summary>
    /// Initializes a new instance of the <see cref="ARPDataProvider"/> class.
    /// </summary>
    /// <param name="sharedLayerAccess">Der Datenzugriff.</param>
    public ARPDataProvider(ARPSharedLayerAccess sharedLayerAccess)
    {
      this.SharedLayerAccess = sharedLayerAccess;
    }

    /// <summary>
    /// Erzeugt ein DataSet mit vorhandenen Bereichs-, Ordner- oder Registerdaten.
    /// </summary>
    /// <param name="property">Die Eigenschaft, nach der gesucht wird.</param>
    /// <param name="changedProperty">Die Eigenschaft, die geändert wurde.</param>
    /// <param name="filledControls">Auflistung bisher gefüllter Controls.</param>
    /// <returns>Die vorhandenen Bereichs-, Ordner- oder Registerdaten, sowie ihre Bezeichnungen.</returns>
    public DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
    {
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Diagnostic, ARPDataProviderModule.ProvideDmsData, property + " - " + changedProperty))
      {
        DataSet result = new DataSet();

        // The table is always named Result and is the only one, which is why the code below
        // addresses it as Tables[0].
        result.Tables.Add("Result");

        // Changes the caller's dictionary in place: a new area drops the chosen folder and
        // register, and a new folder drops the register, so the filters below never use a child of
        // the old parent. Removing a missing key does nothing.
        switch (changedProperty)
        {
          case "ARP_BEREICH_ID":
            filledControls.Remove("ARP_ORDNER_ID");
            filledControls.Remove("ARP_REGISTER_ID");
            break;
          case "ARP_ORDNER_ID":
            filledControls.Remove("ARP_REGISTER_ID");
            break;
        }
        // An unknown property leaves the table without columns or rows, so callers get an empty
        // table rather than null.
        switch (property)
        {
          case "ARP_BEREICH_ID":
            // Columns added by name default to string, so the integer keys are stored as text.
            result.Tables[0].Columns.Add("ARP_BEREICH_ID");
            result.Tables[0].Columns.Add("ARP_BEREICH_BEZ");

            // All areas are listed with no filter.
            foreach (KeyValuePair<int, string> index in this.SharedLayerAccess.GetBereichDescriptions())
            {
              DataRow row = result.Tables[0].NewRow();
              row["ARP_BEREICH_ID"] = index.Key;
              row["ARP_BEREICH_BEZ"] = index.Value;

              result.Tables[0].Rows.Add(row);
            }

            break;
          case "ARP_ORDNER_ID":
            result.Tables[0].Columns.Add("ARP_ORDNER_ID");
            result.Tables[0].Columns.Add("ARP_ORDNER_BEZ");

            // Folders are narrowed by area when an area is filled.
            foreach (KeyValuePair<int, string> index in this.GetOrdnerDescriptions(filledControls))
            {
              DataRow row = result.Tables[0].NewRow();
              row["ARP_ORDNER_ID"] = index.Key;
              row["ARP_ORDNER_BEZ"] = index.Value;

              result.Tables[0].Rows.Add(row);
            }

            break;
          case "ARP_REGISTER_ID":
            result.Tables[0].Columns.Add("ARP_REGISTER_ID");
            result.Tables[0].Columns.Add("ARP_REGISTER_BEZ");

            // Registers are narrowed by folder first, then by area, as GetRegisterDescriptions
            // decides.
            foreach (KeyValuePair<int, string> index in this.GetRegisterDescriptions(filledControls))
            {
              DataRow row = result.Tables[0].NewRow();
              row["ARP_REGISTER_ID"] = index.Key;
              row["ARP_REGISTER_BEZ"] = index.Value;

              result.Tables[0].Rows.Add(row);
            }

            break;
        }

        scope.SetScopeReturnValue(result);
        return result;
      }
    }

    /// <summary>
    /// Returns false for every input, so callers always use the dropdown list from ProvideDmsData.
    /// </summary>
    public bool IsDmsProviderDataToLarge(string property, string changedProperty, IDictionary<string, string> filledControls)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, ARPDataProviderModule.IsDmsProviderDataToLarge, property + " - " + changedProperty))
      {
        // ARP hat keine "großen" Datenmengen, für die Automatic Completion ist eine Dropdown-Liste in Ordnung,
        // die in der Suchliste über Eingabe eines Suchbegriffs vorgefiltert werden kann.
#pragma warning disable S2589 // Boolean expressions should not be gratuitous
        return false;
#pragma warning restore S2589 // Boolean expressions should not be gratuitous
      }
    }

    /// <summary>
    /// Returns null for every property, so callers receive no DataSet to browse.
    /// </summary>
    public DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
    {
      using (DmsRecorder.RecordScope(Reasons.Diagnostic, ARPDataProviderModule.OnBrowsingRequested, property ?? ""))
      {
        // ARP hat keinerlei Suchdialoge.
        return null;
      }
    }

    /// <summary>
    /// Gibt die vorallokierten Eigenschaftswerte zurück.
    /// </summary>
    /// <param name="property">Die Eigenschaft, nach deren Wert gefragt wird.</param>
    /// <param name="changedProperty">Die Eigenschaft, die bereits angepasst wurde.</param>
    /// <param name="filledControls">Auflistung bisher gefüllter Controls.</param>
    /// <returns>Der zur vorallokierten Eigenschaftsnummer und Eigenschaft zugehörige Wert.</returns>
    public string GetPreallocationData(string property, string changedProperty, IDictionary<string, string> filledControls)
    {
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Diagnostic, ARPDataProviderModule.GetPreallocationData, property + "-" + changedProperty))
      {
        string result = null;
        // Only area and folder names are pre-filled; any other property, or a combination not
        // handled below, returns null.
        switch (property)
        {
          case "ARP_BEREICH_ID":
            switch (changedProperty)
            {
              case "ARP_REGISTER_ID":
                // When no register is filled, folder ID 0 is passed on, so the area name is still
                // looked up for folder "0" rather than skipped.
                int ordnerId = 0;
                if (filledControls.ContainsKey("ARP_REGISTER_ID"))
                {
                  // For example, register "34" yields its folder ID, say 12, and the area name of
                  // folder 12 is returned.
                  ordnerId = this.SharedLayerAccess.GetOrdnerIdByRegisterId(filledControls["ARP_REGISTER_ID"]);
                }

                result = this.SharedLayerAccess.GetBereichBezByOrdnerId(ordnerId.ToString());
                break;
              case "ARP_ORDNER_ID":
                // Unlike the register case, a missing folder leaves the result null instead of
                // querying.
                if (filledControls.ContainsKey("ARP_ORDNER_ID"))
                {
                  result = this.SharedLayerAccess.GetBereichBezByOrdnerId(filledControls["ARP_ORDNER_ID"]);
                }

                break;
            }

            break;
          case "ARP_ORDNER_ID":
            // Folder names are pre-filled only from a changed register, never from a changed area.
            if (changedProperty == "ARP_REGISTER_ID" && filledControls.ContainsKey("ARP_REGISTER_ID"))
            {
              result = this.SharedLayerAccess.GetOrdnerBezByRegisterId(filledControls["ARP_REGISTER_ID"]);
            }

            break;
        }

        scope.SetScopeReturnValue(result);
        return result;
      }
    }

    /// <summary>
    /// Ermittelt die verfügbaren Ordner ausgehend von einer vorliegenden Bereichsnummer.
    /// </summary>
    /// <param name="filledControls">Auflistung bisher gefüllter Controls.</param>
    /// <returns>Die Ordnernummern mit ihren Bezeichnungen.</returns>
    private IDictionary<int, string> GetOrdnerDescriptions(IDictionary<string, string> filledControls)
    {
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Diagnostic, ARPDataProviderModule.GetOrdnerDescriptions))
      {
        IDictionary<int, string> result;
        // With an area filled, only that area's folders are returned; otherwise all folders are.
        if (filledControls.ContainsKey("ARP_BEREICH_ID"))
        {
          result = this.SharedLayerAccess.GetOrdnerDescriptionsRelatedByBereichId(filledControls["ARP_BEREICH_ID"]);
        }
        else
        {
          result = this.SharedLayerAccess.GetOrdnerDescriptions();
        }

        scope.SetScopeReturnValue(result);
        return result;
      }
    }

    /// <summary>
    /// Ermittelt die verfügbaren Register ausgehend von einem vorliegenden Ordner und Bereich.
    /// </summary>
    /// <param name="filledControls">Auflistung bisher gefüllter Controls.</param>
    /// <returns>Die Registernummern mit ihren Bezeichnungen.</returns>
    private IDictionary<int, string> GetRegisterDescriptions(IDictionary<string, string> filledControls)
    {
      using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Diagnostic, ARPDataProviderModule.GetRegisterDescriptions))
      {
        IDictionary<int, string> result;
        // The folder filter takes precedence over the area filter: with both filled, only the
        // folder's registers are returned, and with neither, all registers are.
        if (filledControls.ContainsKey("ARP_ORDNER_ID"))
        {
          result = this.SharedLayerAccess.GetRegisterDescriptionsRelatedByOrdnerId(filledControls["ARP_ORDNER_ID"]);
        }
        else if (filledControls.ContainsKey("ARP_BEREICH_ID"))
        {
          result = this.SharedLayerAccess.GetRegisterDescriptionsRelatedByBereichId(filledControls["ARP_BEREICH_ID"]);
        }
        else
        {
          result = this.SharedLayerAccess.GetRegisterDescriptions();
        }

        scope.SetScopeReturnValue(result);
        return result;
      }
    }
  }
}
