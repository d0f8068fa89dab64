// Stand-in for GdPicture.NET's TWAIN and WIA acquisition on the imaging object. TWAIN and WIA are devices, and this
// machine has none: the source managers list no source, opening or selecting one fails, an acquisition gives no image
// and leaves its result code (TWAIN: Failure/Bummer, WIA: WiaErrorOffline), and the capability calls answer for a
// source that is not there. Only the driver log file (TwainLogStart) is written, as GdPicture writes it.
using System;
using System.IO;

namespace TorderelGdPicture
{
    public partial class GdPictureImaging
    {
        private TwainStatus _twainState = TwainStatus.PreSession;
        private TwainResultCode _twainResult = TwainResultCode.Success;
        private TwainConditionCode _twainCondition = TwainConditionCode.Success;
        private WiaStatus _wiaError = WiaStatus.WiaErrorNone;
        private string _twainLog;

        private void TwainLog(string text)
        {
            if (!string.IsNullOrEmpty(_twainLog))
            {
                File.AppendAllText(_twainLog, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
            }
        }

        private bool NoTwainSource(string call)
        {
            _twainResult = TwainResultCode.Failure;
            _twainCondition = TwainConditionCode.NoDataSource;
            TwainLog(call + ": no TWAIN source on this machine");
            return false;
        }

        public bool TwainLogStart(string logFile)
        {
            _twainLog = logFile;
            TwainLog("TWAIN log started");
            return true;
        }

        public void TwainLogStop()
        {
            TwainLog("TWAIN log stopped");
            _twainLog = null;
        }

        public int TwainGetSourceCount(IntPtr handle) => 0;

        public int TwainGetSourceCount(int handle) => 0;

        public string TwainGetSourceName(int handle, int index) => string.Empty;

        public bool TwainOpenDefaultSource(int handle) => NoTwainSource("TwainOpenDefaultSource");

        public bool TwainOpenSource(int handle, string sourceName) => NoTwainSource("TwainOpenSource " + sourceName);

        public bool TwainSelectSource(int handle) => NoTwainSource("TwainSelectSource");

        public string TwainGetCurrentSourceName(int handle) => string.Empty;

        public TwainStatus TwainGetState() => _twainState;

        public TwainResultCode TwainGetLastResultCode() => _twainResult;

        public TwainConditionCode TwainGetLastConditionCode() => _twainCondition;

        public int TwainAcquireToGdPictureImage(int handle)
        {
            NoTwainSource("TwainAcquireToGdPictureImage");
            _stat = GdPictureStatus.GenericError;
            return 0;
        }

        public bool TwainSetHideUI(bool hide) => NoTwainSource("TwainSetHideUI");

        /// <summary>
        /// Returns true and drops the state to SourceManagerOpened even though nothing in this stub
        /// opens a source or a source manager, so the state can rise from PreSession only through
        /// these close calls; in GdPicture the TWAIN state reflects the source manager and source
        /// actually opened.
        /// </summary>
        public bool TwainCloseSource()
        {
            _twainState = TwainStatus.SourceManagerOpened;
            return true;
        }

        public bool TwainCloseSourceManager(int handle)
        {
            _twainState = TwainStatus.SourceManagerLoaded;
            return true;
        }

        public bool TwainUnloadSourceManager(int handle)
        {
            _twainState = TwainStatus.PreSession;
            return true;
        }

        public bool TwainHasFeeder() => NoTwainSource("TwainHasFeeder");

        public bool TwainIsFeederSelected() => NoTwainSource("TwainIsFeederSelected");

        public bool TwainSelectFeeder(bool select) => NoTwainSource("TwainSelectFeeder");

        public int TwainGetDuplexMode()
        {
            NoTwainSource("TwainGetDuplexMode");
            return 0;
        }

        public bool TwainIsDuplexEnabled() => NoTwainSource("TwainIsDuplexEnabled");

        public bool TwainEnableDuplex(bool enable) => NoTwainSource("TwainEnableDuplex");

        public TwainPixelType TwainGetPixelType()
        {
            NoTwainSource("TwainGetPixelType");
            return TwainPixelType.Bw;
        }

        public bool TwainSetPixelType(TwainPixelType pixelType) => NoTwainSource("TwainSetPixelType");

        public int TwainGetResolution()
        {
            NoTwainSource("TwainGetResolution");
            return 0;
        }

        public bool TwainSetResolution(int resolution) => NoTwainSource("TwainSetResolution");

        public int TwainGetAvailableXResolutionCount() => 0;

        public int TwainGetAvailableXResolutionNo(int index) => 0;

        public int TwainGetAvailableYResolutionCount() => 0;

        public int TwainGetAvailableYResolutionNo(int index) => 0;

        private bool NoWiaSource()
        {
            _wiaError = WiaStatus.WiaErrorOffline;
            return false;
        }

        public int WiaGetSourceCount() => 0;

        public string WiaGetSourceID(int index) => string.Empty;

        public string WiaGetSourceName(int index) => string.Empty;

        public string WiaGetSourceDescription(int index) => string.Empty;

        public string WiaGetSourceDriverVersion(int index) => string.Empty;

        public string WiaGetSourceManufacturer(int index) => string.Empty;

        public string WiaGetSourceServer(int index) => string.Empty;

        public string WiaGetSourceWIAVersion(int index) => string.Empty;

        public WiaSourceType WiaGetSourceType(int index) => WiaSourceType.WIA_SOURCE_ALL_TYPES;

        public string WiaGetCurrentSourceID() => string.Empty;

        public bool WiaOpenSource(string sourceId) => NoWiaSource();

        public string WiaSelectSource(WiaSourceType sourceType)
        {
            NoWiaSource();
            return string.Empty;
        }

        public bool WiaShowSetupDialogSource() => NoWiaSource();

        public int WiaAcquireToGdPictureImage()
        {
            NoWiaSource();
            _stat = GdPictureStatus.GenericError;
            return 0;
        }

        public WiaStatus WiaGetLastError() => _wiaError;

        public bool WiaCloseSource() => true;

        public bool WiaHasFeeder() => NoWiaSource();

        public bool WiaIsFeederSelected() => NoWiaSource();

        public bool WiaSelectFeeder(bool select) => NoWiaSource();

        public bool WiaIsDuplexAvailable() => NoWiaSource();

        public bool WiaIsDuplexEnabled() => NoWiaSource();

        public bool WiaEnableDuplex(bool enable) => NoWiaSource();

        public int WiaGetHorizontalResolution()
        {
            NoWiaSource();
            return 0;
        }

        public bool WiaSetHorizontalResolution(int resolution) => NoWiaSource();

        public bool WiaSetVerticalResolution(int resolution) => NoWiaSource();

        public int WiaGetAvailableHorizontalResolutionCount() => 0;

        public int WiaGetAvailableHorizontalResolutionNo(int index) => 0;

        public int WiaGetAvailableVerticalResolutionCount() => 0;

        public int WiaGetAvailableVerticalResolutionNo(int index) => 0;

        public WiaImageIntent WiaGetImageIntent()
        {
            NoWiaSource();
            return WiaImageIntent.WIA_INTENT_NONE;
        }

        public bool WiaSetImageIntent(WiaImageIntent intent) => NoWiaSource();
    }
}
