/*
 * Holds constants the scanning add-on shares: the key its resources are registered under and its
 * component identifier.
 */
using Torderel.Framework.Interface;

namespace PeldeRel.Extensions.Scanning
  {
  public static class Globals
    {
    public const string ScanningResourceDataHandlerKey = "PeldeRel.Extensions.Scanning";

    public const string ComponentIdScanning = "K0005102";
    }
  }
