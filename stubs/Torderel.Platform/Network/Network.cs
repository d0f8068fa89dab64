// Stand-in for the vendor's network product: a path is a network path when it is a UNC path (\\server\share); its
// DNC form is the UNC path with backslashes and without a trailing separator (the user name is not part of it here).
namespace Torderel.Network
{
    using Torderel.Framework.PlugInModel;

    [Service(typeof(INetwork))]
    public class Network : INetwork
    {
        public bool IsNetPath(string path) =>
            !string.IsNullOrEmpty(path) && (path.StartsWith(@"\\") || path.StartsWith("//"));

        public string ConvertToDnc(string path, bool withUserName) =>
            IsNetPath(path) ? path.Replace('/', '\\').TrimEnd('\\') : path;
    }
}
