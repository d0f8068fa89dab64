/*
 * Declares a read-write user entry: an int Id, three name strings, UserStatus and Pnr as strings,
 * and Sysrowid with Sysindexstate as in the other records. IDmsDataManger.GetDmsUsers returns a
 * list of these entries.
 */
namespace PeldeRel.Configuration.Interface.Business
{
    using System;
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's DmsUser business object (implemented in PeldeRel.Configuration.Data).</summary>
    public interface IDmsUser
    {
        int Id { get; set; }

        string Langname { get; set; }

        string Vollname { get; set; }

        string Anmeldename { get; set; }

        string Sysrowid { get; set; }

        string UserStatus { get; set; }

        int Sysindexstate { get; set; }

        string Pnr { get; set; }
    }
}
