// Stand-in for the vendor's hyphenation-dictionary helper: lists the .dic files of the folder named by TORDEREL_HYPHENATION_DIR (none when unset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORDEREL.Tools.AsposeLicense
{
    public static class LanguageDictionary
    {
        private static string Folder => Environment.GetEnvironmentVariable("TORDEREL_HYPHENATION_DIR");

        public static IList<string> AvailableDictionaries()
        {
            var folder = Folder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return new List<string>();
            return Directory.GetFiles(folder, "hyph_*.dic").Select(f => Path.GetFileNameWithoutExtension(f).Substring(5).Replace('_', '-')).ToList();
        }

        public static string GetLanguageDictionary(string cultureInfo, out string name)
        {
            name = cultureInfo;
            return Path.Combine(Folder ?? string.Empty, "hyph_" + cultureInfo.Replace('-', '_') + ".dic");
        }
    }
}
