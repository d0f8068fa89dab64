/*
 * Gives callers the shared DocumentsConnection and a transaction slot that any holder of this
 * service can set and read.
 */
namespace PeldeRel.Configuration.Interface.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's service ConnectionController, implemented in PeldeRel.Configuration.Data.</summary>
    public interface IConnectionController
    {

        /// <summary>
        /// Despite the Get prefix, this is a read-write property, not a method. It holds whichever
        /// transaction was last assigned to it.
        /// </summary>
        System.Data.SqlClient.SqlTransaction GetSqlTransaction { get; set; }

        Torderel.Framework.Data.ITorderelSqlConnection DocumentsConnection { get; }
    }
}
