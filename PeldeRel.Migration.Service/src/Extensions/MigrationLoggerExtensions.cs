/*
 * Converts migration log rows into a RemoteMigrationErrorCollection, one RemoteMigrationError per
 * row in list order. The error type pairs the two error enums, each converted by name through
 * ConvertEnum. Free text is passed on as the comment only when AenderungsNummer is
 * Benutzerdefiniert.
 */
using System.Collections.Generic;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Extensions;

public static class MigrationLoggerExtensions
{
    public static RemoteMigrationErrorCollection ConvertToRemoteMigrationErrorCollection(this List<MigrationLog> migrationLogs)
    {
        var remoteMigrationErrors = new RemoteMigrationErrorCollection();

        // A null list yields an empty collection rather than an exception.
        if (migrationLogs == null)
        {
            return remoteMigrationErrors;
        }

        foreach (var migrationLog in migrationLogs)
        {
            // The identifier is built from UniqueDocId and DokNr, which fill the two classic
            // document keys.
            var remoteMigrationError = new RemoteMigrationError
            {
                Identifier = new RemoteDocumentIdentifier
                {
                    DocumentGuidClassic = migrationLog.UniqueDocId,
                    DocumentIdClassic = migrationLog.DokNr
                },
                Type = GetMigrationErrorType(migrationLog.FehlerNummer, migrationLog.AenderungsNummer),
                Comment = GetMigrationLogComment(migrationLog),
                ClientId = migrationLog.KorrespondenzPartnerNummer,
                ClientName = migrationLog.KorrespondenzPartnerBezeichung,
                Description = migrationLog.Beschreibung,
                Area = migrationLog.Bereichsbezeichung,
                IsBeleg = migrationLog.Beleg
            };

            remoteMigrationErrors.Add(remoteMigrationError);
        }

        return remoteMigrationErrors;
    }

    private static RemoteMigrationErrorType GetMigrationErrorType(EnumFehlerNummer fehlerNummer, EnumAenderungsNummer aenderungsNummer)
    {
        // Either conversion throws ArgumentException when a name has no counterpart in the remote
        // enum, and that aborts the whole collection.
        return new RemoteMigrationErrorType(fehlerNummer.ConvertEnum<EnumFehlerNummer, RemoteMigrationErrorReason>(), aenderungsNummer.ConvertEnum<EnumAenderungsNummer, RemoteMigrationErrorChangeReason>());
    }

    private static string GetMigrationLogComment(MigrationLog migrationLog)
    {
        // Any other AenderungsNummer gives an empty comment, even when FehlerText is set.
        return migrationLog.AenderungsNummer == EnumAenderungsNummer.Benutzerdefiniert ? migrationLog.FehlerText : string.Empty;
    }
}
