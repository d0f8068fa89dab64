namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's IniClass business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IIniClass
    {
        string SectionKey { get; }

        Dictionary<string, string> KeysDictionary { get; set; }
    }
}
