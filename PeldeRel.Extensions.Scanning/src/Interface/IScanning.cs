// The scan add-on's service contract, written from its callers: 018 Scanning implements it and 128 Program calls it.
namespace PeldeRel.Extensions.Scanning.Interface
{
    public interface IScanning
    {
        bool ScanOnly(string docPath);
    }
}
