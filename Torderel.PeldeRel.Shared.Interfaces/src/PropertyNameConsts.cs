/*
 * Defines the text keys under which settings are stored, so that every reader and writer of a
 * setting uses the same spelling.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public static class PropertyNameConsts
  {
    #region Konstantenbezeichnungen

    public const string Configuration = "Configuration";
    public const string DbVersion = "DbVersion";
    public const string ExpirationTime = "ExpirationTime";
    public const string InstallScenario = "InstallScenario";
    // Prop für die Steuerung von Datenimport und Listenanzeige
    public const string MaxDocuments = "MaxDocuments";
    public const string MinDocuments = "MinDocuments";
    // Steuerung Transport
    public const string RowsPerPage = "RowsPerPage";
    public const string TransSingleComFields = "TransSingleComFields";
    // Flags für Voll Download
    public const string TransAllCaseFilesOk = "TransAllCaseFilesOk";
    /// <summary>
    /// The stored key is shortened to TransChaCaseFilesOk. Renaming the constant does no harm, but
    /// changing the string leaves values saved under the old key unread.
    /// </summary>
    public const string TransChangedCaseFilesOk = "TransChaCaseFilesOk";
    public const string TransAllClientsOk = "TransAllClientsOk";
    public const string TransAllOrdersOk = "TransAllOrdersOk";
    /// <summary>
    /// This key uses the same short Cha spelling as the case file key. The string, not the constant
    /// name, is what gets stored.
    /// </summary>
    public const string TransChangedOrdersOk = "TransChaOrdersOk";
    public const string CaseFilePackSize = "CaseFilePackSize";
    // File-Transfer
    public const string TransCaseFileXml = "TransCaseFileXml";
    public const string CaseFilePackSizeXml = "CaseFilePackSizeXml";
    public const string TransOrderXml = "TransOrderXml";
    public const string OrderPackSizeXml = "OrderPackSizeXml";
    public const string TransClientXml = "TransClientXml";
    public const string ClientPackSizeXml = "ClientPackSizeXml";
    // DQ-Tool
    public const string DQToolAnalyzeDate = "DQ.AnalyzeDate";
    public const string DQToolRevisionDate = "DQ.RevisionDate";
    #endregion
  }
}
