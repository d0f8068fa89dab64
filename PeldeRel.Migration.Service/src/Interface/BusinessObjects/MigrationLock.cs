/*
 * Describes who holds a migration lock and converts it to and from one comma-separated text, such
 * as "ECM,52,53,7" for System, ProcessId, SqlSessionId and UserId.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class MigrationLock
{
    /// <summary>
    /// Name of the System (e.g. KVS, RW, ECM)
    /// </summary>
    public string System { get; set; }

    /// <summary>
    /// SQL-Server-ProcessId (aka spid of the locked connection)
    /// </summary>
    public int ProcessId { get; set; }

    /// <summary>
    /// SQL-Server-SessionId (aka session-id (session_id) of the lock)
    /// </summary>
    public int SqlSessionId { get; set; }

    /// <summary>
    ///  User-Id (aka id of the XOrg-User (ANW))
    /// </summary>
    public int UserId { get; set; }

    public override string ToString()
    {
        return $"{System},{ProcessId},{SqlSessionId},{UserId}";
    }

    public static MigrationLock FromString(string connectedUserValue)
    {
        // Null, empty or non-matching input returns null rather than throwing.
        if (string.IsNullOrEmpty(connectedUserValue))
        {
            return null;
        }

        // The pattern isn't anchored, so the first position where it fits wins: "A,B,1,2,3" reads
        // System "B". The numeric fields match digits only, so a negative value written by
        // ToString doesn't come back as written.
        var regex = new Regex(@"(?<System>[^,]+),(?<ProcessId>\d+),(?<SqlSessionId>\d+),(?<UserId>\d+)");
        var match = regex.Match(connectedUserValue);

        if (match.Success)
        {
            // Convert.ToInt32 throws OverflowException for a digit run beyond the int range.
            return new MigrationLock
            {
                System = match.Groups["System"].Value,
                ProcessId = Convert.ToInt32(match.Groups["ProcessId"].Value, CultureInfo.InvariantCulture),
                SqlSessionId = Convert.ToInt32(match.Groups["SqlSessionId"].Value, CultureInfo.InvariantCulture),
                UserId = Convert.ToInt32(match.Groups["UserId"].Value, CultureInfo.InvariantCulture)
            };
        }

        return null;
    }
}
