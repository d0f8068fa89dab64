/*
 * Checks that component I0000016 is installed and has at least version 13.5, and throws a
 * DmsDataProviderException with code DMS99002 when it is missing or too old.
 * CheckValidKisVersionInstalled looks up the component and hands its version to CheckMinVersion.
 * CheckMinVersion compares the major and minor numbers that GetVersionInfo takes from each string.
 * Only the first two dot-separated parts count.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Environment;
    public static class KisEnvironmentValidationService
    {
        public static void CheckValidKisVersionInstalled(IEnvironmentManager environmentManager)
        {
            Guard.ArgumentNotNull(environmentManager, "EnvironmentManager is null!");
            IComponent kwComponent = environmentManager.GetComponent("I0000016");
            if (kwComponent != null && kwComponent.IsSuccessfullyInstalled())
            {
                string compVersion = kwComponent.CompVersion;
                // The two out values are used only in the error text. For example, CompVersion
                // "13.4.2" gives 13 and 4, and because 4 < 5 the check fails.
                if (!CheckMinVersion(compVersion, "13.5", out int majorVersion, out int minorVersion))
                {
                    DmsDataProviderException ex = new DmsDataProviderException("DMS99002", "Error: Komponente I0000016: Version Komponente: " + compVersion + " < 13.5  Ermittelte Version: " + majorVersion.ToString() + "." + minorVersion.ToString(), true);
                    throw ex;
                }
                return;
            }
            throw new DmsDataProviderException("DMS99002", "Error: Komponente I0000016 nicht installiert!", true);
        }
        /// <summary>
        /// Returns false when either string is empty or whitespace, leaving both outputs at 0.
        /// Otherwise the major numbers decide, and the minor numbers are compared only when the
        /// majors are equal. So 14.0 passes against 13.5, 13.10 passes, and 13.4 fails.
        /// </summary>
        public static bool CheckMinVersion(string compVersion, string checkMinVersion, out int majorVersion, out int minorVersion)
        {
            majorVersion = 0;
            minorVersion = 0;
            if (string.IsNullOrWhiteSpace(compVersion))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(checkMinVersion))
            {
                return false;
            }
            bool checkOk = true;
            GetVersionInfo(compVersion, out majorVersion, out minorVersion);
            GetVersionInfo(checkMinVersion, out var neededMajorVersion, out var neededMinorVersion);
            if (majorVersion < neededMajorVersion)
            {
                checkOk = false;
            }
            if (majorVersion == neededMajorVersion && minorVersion < neededMinorVersion)
            {
                checkOk = false;
            }
            return checkOk;
        }
        private static void GetVersionInfo(string compVersion, out int majorVersion, out int minorVersion)
        {
            majorVersion = 0;
            minorVersion = 0;
            if (!string.IsNullOrWhiteSpace(compVersion))
            {
                string[] versions = compVersion.Split(new string[1] { "." }, System.StringSplitOptions.None);
                if (versions.Length != 0)
                {
                    majorVersion = ParseInteger(versions[0]);
                }
                if (versions.Length > 1)
                {
                    minorVersion = ParseInteger(versions[1]);
                }
            }
        }
        private static int ParseInteger(string stringWithNumbers)
        {
            if (string.IsNullOrWhiteSpace(stringWithNumbers))
            {
                return 0;
            }
            int result = 0;
            string intString = string.Empty;
            // Only digit characters are kept, in their order. "5b" becomes 5, "1a2" becomes 12,
            // and a part with no digits stays 0.
            for (int i = 0; i < stringWithNumbers.Length; i++)
            {
                if (char.IsDigit(stringWithNumbers[i]))
                {
                    intString += stringWithNumbers[i].ToString();
                }
            }
            if (intString.Length > 0)
            {
                result = int.Parse(intString);
            }
            return result;
        }
    }
}
