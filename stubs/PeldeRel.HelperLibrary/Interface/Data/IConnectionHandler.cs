// Stand-in for the vendor's helper library: an open SQL connection with its transaction, closed on Dispose.
namespace PeldeRel.HelperLibrary.Interface.Data
{
    using System;
    using System.Data.SqlClient;

    public interface IConnectionHandler : IDisposable
    {
        SqlConnection SqlConnection { get; }

        SqlTransaction SqlTransaction { get; }
    }
}
