/*
 * Hosts a private application container configured from the embedded DFLHostConfig.xml resource,
 * which maps IConnectionManager to a concrete ConnectionManager. Start and Stop only wrap the base
 * Init and Terminate.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  using System.IO;
  using System.Reflection;
  using Torderel.Framework.ApplicationModel;
  using Torderel.Framework.ConfigurationModel;
  using Torderel.Framework.WorkItemModel;

  internal sealed class DflHost : ApplicationBase<WorkItem>
  {
    public DflHost()
    {
      var assembly = Assembly.GetExecutingAssembly();
      this.ConfigurationProfile = new ResourceStreamXmlConfigProfile(
        "PeldeRel.Pea.DtConfigComponent.DFLHostConfig.xml",
        assembly.FullName,
        Path.GetDirectoryName(assembly.Location));
    }

    public void Start()
    {
      Init();
    }

    public void Stop()
    {
      Terminate();
    }
  }
}
