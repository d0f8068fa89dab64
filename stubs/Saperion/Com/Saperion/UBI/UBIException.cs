// Stands in for Saperion's UBI exception: the archive server's error, its message starting with the error number.
using System;

namespace Com.Saperion.UBI
{
  public class UBIException : Exception
  {
    public UBIException( string message ) : base( message )
    {
    }
  }
}
