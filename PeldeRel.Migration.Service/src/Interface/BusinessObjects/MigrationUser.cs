/*
 * Pairs the application's user id and name with a Windows account's id and name, all held as plain
 * strings without checks or conversions.
 */
using System.Security.Principal;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class MigrationUser
{
    /// <summary>
    /// TorderelId of the user
    /// </summary>
    public string TorderelUserId { get; set; }

    /// <summary>
    /// Torderel username of the DmsOffice user
    /// </summary>
    public string TorderelUserName { get; set; }

    /// <summary>
    /// Id of the Windows user
    /// </summary>
    public string WindowsUserId { get; set; }

    /// <summary>
    /// Label of the windows user
    /// </summary>
    public string WindowsUserName { get; set; }
}
