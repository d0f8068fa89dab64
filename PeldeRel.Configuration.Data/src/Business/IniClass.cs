/*
 * Holds one settings section: a key fixed at construction and a key-to-value dictionary of its
 * entries.
 */
using System.Collections.Generic;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Data.Business
{
    public class IniClass : IIniClass
    {
        public IniClass(string sectionKey)
        {
            SectionKey = sectionKey;
            // Starts empty and non-null until it is replaced.
            KeysDictionary = new Dictionary<string, string>();
        }

        public string SectionKey { get; private set; }
        public Dictionary<string, string> KeysDictionary { get; set; }
    }
}
