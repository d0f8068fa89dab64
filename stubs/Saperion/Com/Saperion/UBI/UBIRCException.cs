// Stands in for Saperion's UBI return-code exception: the server refused a call (a login with unknown credentials).
namespace Com.Saperion.UBI
{
  public class UBIRCException : UBIException
  {
    public UBIRCException( string message ) : base( message )
    {
    }
  }
}
