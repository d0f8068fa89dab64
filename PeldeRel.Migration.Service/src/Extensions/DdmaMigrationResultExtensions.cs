/*
 * Copies a DdmaMigrationResult into its remote contract object. The application name is taken over
 * directly, and each data path result becomes a new RemoteDdmaMigrationDataPathResult in the same
 * order. The per-item helpers are private, so callers see only the top-level conversion.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Ddma.Interfaces;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions;

public static class DdmaMigrationResultExtensions
{
    public static RemoteDdmaMigrationPlugInResult ConvertToRemoteDdmaMigrationPlugInResult(this DdmaMigrationResult ddmaMigrationResult)
    {
        // Only the result itself is guarded; a null DataPathResults list throws when it is
        // enumerated.
        Guard.ArgumentNotNull(ddmaMigrationResult, nameof(ddmaMigrationResult));

        var remoteDdmaMigrationPlugInResult = new RemoteDdmaMigrationPlugInResult
        {
            ApplicationName = ddmaMigrationResult.ApplicationName,
            DataPathResults = ddmaMigrationResult.DataPathResults.ConvertToRemoteDdmaMigrationDataPathResults()
        };

        return remoteDdmaMigrationPlugInResult;
    }

    private static IList<RemoteDdmaMigrationDataPathResult> ConvertToRemoteDdmaMigrationDataPathResults(this IList<DdmaMigrationDataPathResult> ddmaMigrationDataPathResults)
    {
        // A new list of new objects is always built, so later changes to the source list don't
        // reach the remote object.
        IList<RemoteDdmaMigrationDataPathResult> remoteDdmaMigrationDataPathResults = new List<RemoteDdmaMigrationDataPathResult>();

        foreach (var ddmaMigrationDataPathResult in ddmaMigrationDataPathResults)
        {
            remoteDdmaMigrationDataPathResults.Add(ddmaMigrationDataPathResult.ConvertToRemoteDdmaMigrationDataPathResult());
        }

        return remoteDdmaMigrationDataPathResults;
    }

    private static RemoteDdmaMigrationDataPathResult ConvertToRemoteDdmaMigrationDataPathResult(this DdmaMigrationDataPathResult ddmaMigrationDataPathResult)
    {
        // Only Succeeded, DataPath and ErrorMessage are carried over.
        return new RemoteDdmaMigrationDataPathResult
        {
            Succeeded = ddmaMigrationDataPathResult.Succeeded,
            DataPath = ddmaMigrationDataPathResult.DataPath,
            ErrorMessage = ddmaMigrationDataPathResult.ErrorMessage
        };
    }
}
