/*
 * Lists the message ids the diagnostics tool uses to report outcomes, one constant per case. The
 * cases cover service actions, tracing, log folders, analysis, configuration saving, the file
 * system watcher, role checks, subject mappings and the setup steps of the recognition service.
 * Each value is an opaque string under a common namespace, ending in a PEA-prefixed number, and
 * callers refer to the constant rather than the text.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    /// <summary>
    /// A value is matched as whole text, so the count of digits after the prefix is part of the
    /// key. PEA80240001 and PEA802400001 would be two different ids.
    /// </summary>
    public static class MessageIds
    {
        /// <summary>
        /// The first thirteen ids use the shorter suffix and count from 1 to 13.
        /// </summary>
        public const String ServiceStarted = "PeldeRel.Pea.Diag.Messages.PEA80240001";
        public const String ServiceStopped = "PeldeRel.Pea.Diag.Messages.PEA80240002";
        public const String ServiceRestarted = "PeldeRel.Pea.Diag.Messages.PEA80240003";
        public const String ServiceActionFailed = "PeldeRel.Pea.Diag.Messages.PEA80240004";
        public const String OpenLogFolderFailed = "PeldeRel.Pea.Diag.Messages.PEA80240005";
        public const String TracingSet = "PeldeRel.Pea.Diag.Messages.PEA80240006";
        public const String SetTracingFailed = "PeldeRel.Pea.Diag.Messages.PEA80240007";
        public const String EmptyLogFolder = "PeldeRel.Pea.Diag.Messages.PEA80240008";
        public const String AnalyseFailed = "PeldeRel.Pea.Diag.Messages.PEA80240009";
        public const String AnalyseDuration = "PeldeRel.Pea.Diag.Messages.PEA80240010";
        public const String FullAnalyseDuration = "PeldeRel.Pea.Diag.Messages.PEA80240011";
        public const String DbCouldNotBeRead = "PeldeRel.Pea.Diag.Messages.PEA80240012";
        public const String DifferentEndpoints = "PeldeRel.Pea.Diag.Messages.PEA80240013";
        /// <summary>
        /// From here the suffix gains a digit and carries on from 14, so a new id in this run must
        /// use the longer form.
        /// </summary>
        public const String GetAnalyseResultsFailed = "PeldeRel.Pea.Diag.Messages.PEA802400014";
        public const String GetServiceFailed = "PeldeRel.Pea.Diag.Messages.PEA802400015";
        public const String ConfigSaved = "PeldeRel.Pea.Diag.Messages.PEA802400017";
        public const String ConfigNotSaved = "PeldeRel.Pea.Diag.Messages.PEA802400018";
        public const String ConfigKeyNotValid = "PeldeRel.Pea.Diag.Messages.PEA802400019";
        /// <summary>
        /// Declaration order does not follow the numbers. This id carries 16, while its neighbours
        /// carry 19 and 20, so check every suffix rather than the last line before choosing a new
        /// number.
        /// </summary>
        public const String SaveFileSuccessful = "PeldeRel.Pea.Diag.Messages.PEA802400016";
        public const String StartFswSuccessful = "PeldeRel.Pea.Diag.Messages.PEA802400020";
        public const String StopFswSuccessful = "PeldeRel.Pea.Diag.Messages.PEA802400021";
        public const String FswNotActive = "PeldeRel.Pea.Diag.Messages.PEA802400022";
        public const String MissingNukoRole = "PeldeRel.Pea.Diag.Messages.PEA802400023";
        public const String DocTypesNotReadable = "PeldeRel.Pea.Diag.Messages.PEA802400024";
        public const String SubjectsNotReadable = "PeldeRel.Pea.Diag.Messages.PEA802400025";
        public const String SubjectMappingSaved = "PeldeRel.Pea.Diag.Messages.PEA802400026";
        public const String SubjectMappingNotSaved = "PeldeRel.Pea.Diag.Messages.PEA802400027";
        public const String SubjectAutoMappingFinished = "PeldeRel.Pea.Diag.Messages.PEA802400028";
        public const String SubjectAutoMappingFailed = "PeldeRel.Pea.Diag.Messages.PEA802400029";
        public const String LogPerFileFailed = "PeldeRel.Pea.Diag.Messages.PEA802400030";
        public const String ReinitializeSubjectMappingSucceeded = "PeldeRel.Pea.Diag.Messages.PEA802400031";
        public const String ReinitializeSubjectMappingFailed = "PeldeRel.Pea.Diag.Messages.PEA802400032";
        public const String ServiceSetToAutomatic = "PeldeRel.Pea.Diag.Messages.PEA802400033";
        public const String ServiceSetToManual = "PeldeRel.Pea.Diag.Messages.PEA802400034";
        /// <summary>
        /// Ids 35 to 51 cover the setup of the recognition service. Most come in pairs of a success
        /// id and a not-reached id, for example DdaCcsSetted with 38 and DdaCcsNotSetted with 39.
        /// </summary>
        public const String DdaConfigurationMessage = "PeldeRel.Pea.Diag.Messages.PEA802400035";
        public const String DdaConfigurationNoMessages = "PeldeRel.Pea.Diag.Messages.PEA802400036";
        public const String DdaInitializationFinished = "PeldeRel.Pea.Diag.Messages.PEA802400037";
        /// <summary>
        /// The step names in these pairs follow the bare step names in EventKeys, such as
        /// CcsSetted, DatapathSetted and SmartfixStarted.
        /// </summary>
        public const String DdaCcsSetted = "PeldeRel.Pea.Diag.Messages.PEA802400038";
        public const String DdaCcsNotSetted = "PeldeRel.Pea.Diag.Messages.PEA802400039";
        public const String DdaServerNamePublished = "PeldeRel.Pea.Diag.Messages.PEA802400040";
        public const String DdaServerNameNotPublished = "PeldeRel.Pea.Diag.Messages.PEA802400041";
        public const String DdaDataSourceNameSetted = "PeldeRel.Pea.Diag.Messages.PEA802400042";
        public const String DdaDataSourceNameNotSetted = "PeldeRel.Pea.Diag.Messages.PEA802400043";
        public const String DdaDatapathSetted = "PeldeRel.Pea.Diag.Messages.PEA802400044";
        public const String DdaDatapathNotSetted = "PeldeRel.Pea.Diag.Messages.PEA802400045";
        public const String DdaSmartfixStarted = "PeldeRel.Pea.Diag.Messages.PEA802400046";
        public const String DdaSmartfixNotStarted = "PeldeRel.Pea.Diag.Messages.PEA802400047";
        public const String DdaSmartfixLogin = "PeldeRel.Pea.Diag.Messages.PEA802400048";
        public const String DdaNoSmartfixLogin = "PeldeRel.Pea.Diag.Messages.PEA802400049";
        public const String DdaNoDiagnosticService = "PeldeRel.Pea.Diag.Messages.PEA802400050";
        public const String DdaNoDiagnosticServiceOnDefinedServer = "PeldeRel.Pea.Diag.Messages.PEA802400051";
        /// <summary>
        /// The last id goes back to the shorter suffix with number 52, one past 51, the last value
        /// of the longer run.
        /// </summary>
        public const String SmartfixRestart = "PeldeRel.Pea.Diag.Messages.PEA80240052";
    }
}
