/*
 * Parses the PlugInId resource into an int once, through a lazily built single instance;
 * non-numeric text makes the first read throw.
 */
using System;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation
{
  public sealed class PlugInInfo
  {
    private static readonly Lazy<PlugInInfo> Lazy = new Lazy<PlugInInfo>(() => new PlugInInfo());
    public static PlugInInfo Instance => Lazy.Value;

    public static int Id => Instance.PlugInId;

    public int PlugInId { get; }

    private PlugInInfo()
    {
      PlugInId = int.Parse(Properties.Resources.PlugInId);
    }
  }
}
