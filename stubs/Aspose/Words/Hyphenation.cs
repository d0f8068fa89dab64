// Stand-in for Aspose.Words.Hyphenation: remembers which dictionaries were registered.
using System.Collections.Generic;

namespace Aspose.Words
{
    public static class Hyphenation
    {
        private static readonly Dictionary<string, string> Registered = new Dictionary<string, string>();

        public static bool IsDictionaryRegistered(string language) => Registered.ContainsKey(language);

        /// <summary>
        /// Only records the path, unlike Aspose.Words, which loads the file.
        /// </summary>
        public static void RegisterDictionary(string language, string fileName) => Registered[language] = fileName;
    }
}
