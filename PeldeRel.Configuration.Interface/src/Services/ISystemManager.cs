/*
 * Exposes paths and installation facts of the local system. Most members are read-only string
 * properties for program, data, log, temp and configuration directories, plus two IComponent
 * properties. Installed-part checks are mixed: IsOcrInstalled and IsServerVersionInstalled are
 * methods, while IsSchriftguterstellungProInstalled and IsPhantasyInstalled are properties, so
 * they are called differently.
 */
namespace PeldeRel.Configuration.Interface.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's service SystemManager, implemented in PeldeRel.Configuration.Data.</summary>
    public interface ISystemManager
    {

        string ViewerProgPath { get; }

        Torderel.Framework.Environment.IComponent PeldeRelClientComponent { get; }

        Torderel.Framework.Environment.IComponent PeldeRelServerComponent { get; }

        string GetAppData { get; }

        string ActiveDataPath { get; }

        string ActiveDatabasePath { get; }

        string PeldeRelProgramDir { get; }

        /// <summary>
        /// Despite the Get prefix, these K-numbered members, like GetAppData and
        /// GetPeldeRelRoamingPath, are get-only properties.
        /// </summary>
        string GetK0005201KonfigPath { get; }

        string GetK0005161KonfigPath { get; }

        string GetK0005161LogPath { get; }

        string GetK0000204ProgPath { get; }

        string GetK0000203ProgPath { get; }

        bool IsOcrInstalled();

        bool IsServerVersionInstalled();

        string LogPath { get; }

        string PeldeRelTempPath { get; }

        string GetPeldeRelRoamingPath { get; }

        bool IsSchriftguterstellungProInstalled { get; }

        bool IsPhantasyInstalled { get; }

        string GetK0005100ProgPath { get; }

        /// <summary>
        /// The only member that takes arguments. It follows the section, key and default shape of
        /// ISaperionAccessController.ReadString.
        /// </summary>
        string ReadBrokerIniValue(string section, string key, string defaultValue);
    }
}
