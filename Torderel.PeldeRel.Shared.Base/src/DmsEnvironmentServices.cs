/*
 * File, directory, system-information and row-id services of this machine, as the legacy adapter asks for them: files
 * and directories through System.IO, the Windows and system folders through Environment, new SYSROWIDs in the DMS
 * database's form (32 upper-case hex digits of a new GUID, padded with '0' to 44 characters).
 */
using System;
using System.IO;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base
{
    [DmsService(typeof(IFileServicesProvider))]
    public class DmsFileServicesProvider : IFileServicesProvider
    {
        public bool Exists(string fileName) => File.Exists(fileName);
    }

    [DmsService(typeof(IDirectoryServicesProvider))]
    public class DmsDirectoryServicesProvider : IDirectoryServicesProvider
    {
        public bool Exists(string directoryName) => Directory.Exists(directoryName);

        public string TempPath => Path.GetTempPath();
    }

    [DmsService(typeof(ISystemInformationProvider))]
    public class DmsSystemInformationProvider : ISystemInformationProvider
    {
        public string WindowsDirectory => Environment.GetFolderPath(Environment.SpecialFolder.Windows);

        public string SystemDirectory => Environment.SystemDirectory;
    }

    [DmsService(typeof(IIdServicesProvider))]
    public class DmsIdServicesProvider : IIdServicesProvider
    {
        public string GetNewSysRowId() => Guid.NewGuid().ToString("N").ToUpper().PadRight(44, '0');
    }
}
