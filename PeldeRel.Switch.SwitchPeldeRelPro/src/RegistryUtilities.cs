/*
 * Extension methods that rename a registry subkey by copying it under a new name and then deleting
 * the original. CopyKey creates or opens the target under the same parent and passes both keys to
 * a recursive routine. That routine copies every value with its kind and then descends into each
 * subkey.
 */
using Microsoft.Win32;

namespace PeldeRel.Switch.SwitchPeldeRelPro
{
    /// <summary>
    /// Provides several extensions to access and submanage registry entries.
    /// </summary>
    public static class RegistryUtilities
    {
        /// <summary>
        /// Renames the subkey by copying the whole subkey and deleting the original.
        /// </summary>
        /// <param name="key">Parent key.</param>
        /// <param name="subKeyName">Name of the subkey to rename.</param>
        /// <param name="newSubKeyName">New name of the subkey.</param>
        /// <returns>Always true.</returns>
        public static bool RenameSubKey(this RegistryKey key, string subKeyName, string newSubKeyName)
        {
            // The copy completes before the delete, so an exception during copying leaves the
            // original in place.
            CopyKey(key, subKeyName, newSubKeyName);
            // DeleteSubKeyTree removes the source with all of its nested subkeys.
            key.DeleteSubKeyTree(subKeyName);

            return true;
        }

        /// <summary>
        /// Copies a key.
        /// </summary>
        /// <param name="key">Parent key.</param>
        /// <param name="keyNameToCopy">Name of key to copy.</param>
        /// <param name="newKeyName">New name for copy.</param>
        /// <returns>True after the subkey has been copied.</returns>
        public static bool CopyKey(this RegistryKey key, string keyNameToCopy, string newKeyName)
        {
            // CreateSubKey also opens an existing key, so copied values merge into a target that
            // already exists.
            // Read access is enough for the source because it is only read.
            using (var sourceKey = key.OpenSubKey(keyNameToCopy))
            {
                if (sourceKey == null)
                    return false;

                using (var newKey = key.CreateSubKey(newKeyName))
                {
                    CopyKeyRecursivly(sourceKey, newKey);

                    return true;
                }
            }
        }

        /// <summary>
        /// Depth-first: the values of a key are written before its subkeys are created and filled.
        /// </summary>
        private static void CopyKeyRecursivly(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            // Copy values
            foreach (var valueName in sourceKey.GetValueNames())
            {
                var value = sourceKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                // The kind is read separately so that SetValue writes the same registry type.
                var kind = sourceKey.GetValueKind(valueName);

                destinationKey.SetValue(valueName, value, kind);
            }

            // Copy subkeys
            foreach (var subKeyName in sourceKey.GetSubKeyNames())
            {
                using (var sourceSubKey = sourceKey.OpenSubKey(subKeyName))
                {
                    // Each child is created under the destination with its source name, so the
                    // tree layout is preserved.
                    using (var newSubKey = destinationKey.CreateSubKey(subKeyName))
                    {
                        CopyKeyRecursivly(sourceSubKey, newSubKey);
                    }
                }
            }
        }
    }
}
