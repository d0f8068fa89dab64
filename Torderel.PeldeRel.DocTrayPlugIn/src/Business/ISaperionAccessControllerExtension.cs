/*
 * Reads settings from a per-user INI file and falls back to the access controller when that read
 * fails. It also coordinates threads waiting for the archive login. Each waiter parks on its own
 * ManualResetEvent in the shared waitEvents map. SetLogInSucceeded and SetLogInFailed wake all
 * waiters through ReleaseWaitEvents, and each waiter then removes and disposes its own event. A
 * static flag records a failed login so that later waits return at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;
using PeldeRel.Dokumentekorb.Base;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    public static class ISaperionAccessControllerExtension
    {
        /// <summary>
        /// Keyed by a fresh Guid per waiting call and guarded by locking the dictionary itself,
        /// because waiters and the release call run on different threads.
        /// </summary>
        private static readonly Dictionary<Guid, ManualResetEvent> waitEvents = new Dictionary<Guid, ManualResetEvent>();
        /// <summary>
        /// This class only ever sets the flag to true, so after one failed login WaitForLogIn no
        /// longer blocks for the rest of the process.
        /// </summary>
        private static bool logInFailed;

        public static string ReadCachedString(this ISaperionAccessController accessController, string section, string key, string defaultValue)
        {
            return ReadCachedString(accessController, section, key, defaultValue, true);
        }

        public static string ReadCachedString(this ISaperionAccessController accessController, string section, string key, string defaultValue, bool withFallBack)
        {
            string result = string.Empty;
            try
            {
                IniFile ini = new IniFile(GetIniFilename());
                result = ini.ReadSetting(section, key, defaultValue);
            }
            catch (Exception)
            {
                // With withFallBack false, any INI error reaches the caller, including the
                // FileNotFoundException from GetIniFilename; otherwise the access controller
                // answers with the same section, key and default.
                if (!withFallBack)
                {
                    throw;
                }

                result = accessController.ReadString(section, key, defaultValue);
            }

            return result;
        }

        public static List<string> GetIniEntries(this ISaperionAccessController accessController, string section)
        {
            var ini = new IniFile(GetIniFilename());
            return ini.GetEntries(section);
        }

        /// <summary>
        /// Returns false without blocking when the user is already logged in or a failure was
        /// recorded. Otherwise it blocks for up to 30 seconds and returns true, whether it was
        /// released or timed out.
        /// </summary>
        public static bool WaitForLogIn(this ISaperionAccessController accessController)
        {
            if (accessController.IsUserLogged || logInFailed)
            {
                return false;
            }

            ManualResetEvent manualResetEvent = new ManualResetEvent(false);
            Guid guid = Guid.NewGuid();
            lock (waitEvents)
            {
                if (accessController.IsUserLogged || logInFailed)
                {
                    manualResetEvent.Dispose();
                    return false;
                }

                if (!waitEvents.ContainsKey(guid))
                {
                    waitEvents.Add(guid, manualResetEvent);
                }
            }

            // warte maximal 30 Sekunden auf das Login
            manualResetEvent.WaitOne(30000);

            lock (waitEvents)
            {
                if (waitEvents.ContainsKey(guid))
                {
                    waitEvents.Remove(guid);
                    // The waiter removes and disposes the event under the same lock that
                    // ReleaseWaitEvents holds, so Set only runs on events still in the map.
                    manualResetEvent.Dispose();
                }
            }

            return true;
        }

        public static bool WaitForLogInAndShowMessage(ISaperionAccessController accessController, IMessageManager messageManager, UIWorkItem workItem, bool checkUserMemberOfGroups)
        {
            // IsUserLogged is read afresh after waiting, because WaitForLogIn returns true both on
            // release and on timeout.
            accessController.WaitForLogIn();
            if (!accessController.IsUserLogged)
            {
                accessController.SetLogInFailed();
                HourGlassWaitCursor.Enabled = false;
                messageManager.Show(workItem, "DKO10004");
                return false;
            }

            if (checkUserMemberOfGroups && !accessController.IsCurrentUserMemberOfGroups())
            {
                HourGlassWaitCursor.Enabled = false;
                messageManager.Show(workItem, "DKO10007");
                return false;
            }

            return accessController.IsUserLogged;
        }

        public static void SetLogInSucceeded(this ISaperionAccessController accessController)
        {
            ReleaseWaitEvents();
        }

        public static void SetLogInFailed(this ISaperionAccessController accessController)
        {
            logInFailed = true;
            ReleaseWaitEvents();
        }

        private static string GetIniFilename()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string iniPath = Path.Combine(path, "PELDEREL", "INIS", "SYS1.INI");
            if (!File.Exists(iniPath))
            {
                throw new FileNotFoundException("FileNotFoundException", iniPath);
            }

            return iniPath;
        }

        public static void ReleaseWaitEvents()
        {
            lock (waitEvents)
            {
                foreach (ManualResetEvent mre in waitEvents.Values)
                {
                    mre.Set();
                }
            }
        }
    }
}
