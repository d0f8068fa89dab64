/*
 * Maps a startup send-mode text to an OutlookSendMode value through a fixed table of four strings.
 * The value the extension is called on is ignored; only the string argument decides the result.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.Extensions
{
    /// <summary>
    /// Common extension-option of the OutlookSendMode-Enumeration
    /// </summary>
    public static class OutlookSendModeExtensions
    {
        private static IReadOnlyDictionary<string, OutlookSendMode> _startupSendModeStringMappings;

        public static OutlookSendMode FromStartupSendMode(this OutlookSendMode sendMode, string startupSendMode)
        {
            var mode = OutlookSendMode.None;

            // Null or empty input throws. A non-empty text that is not in the table returns
            // OutlookSendMode.None. Keys match exactly and case-sensitively, so "start send" in
            // lower case gives None.
            if (string.IsNullOrEmpty(startupSendMode)) {
                //  StartArchiveProfileMail implicitly required startupSendMode- & archiveMode-Parameters !
                throw new ArgumentNullException("startupSendMode", "NO startup send-mode given!");
            }

            if (StartupSendModeStringMappings.ContainsKey(startupSendMode)) {
                mode = StartupSendModeStringMappings[startupSendMode];
            }

            return mode;
        }

        /// <summary>
        /// Built on first use and reused for later calls.
        /// </summary>
        private static IReadOnlyDictionary<string, OutlookSendMode> StartupSendModeStringMappings =>
            _startupSendModeStringMappings
            ?? (_startupSendModeStringMappings = new Dictionary<string, OutlookSendMode>
            {
                { "Start Send", OutlookSendMode.DontArchiveOnce },
                { "Start Archive", OutlookSendMode.ArchiveOnce },
                { "Always Send", OutlookSendMode.NeverArchive },
                { "Always Archive", OutlookSendMode.ArchiveAlways }
            });
    }
    //###################################################################################################################################################
}
