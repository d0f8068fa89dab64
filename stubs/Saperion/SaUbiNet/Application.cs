// Stands in for the UBI client's .NET wrapper (SaUbiNet): its application class is the UBI client application.
namespace SaUbiNet
{
  public class Application : Com.Saperion.UBI.Application
  {
  }
}
