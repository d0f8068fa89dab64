// Stand-in for the vendor's network product: network paths (UNC) and their DNC form.
namespace Torderel.Network
{
    public interface INetwork
    {
        bool IsNetPath(string path);

        string ConvertToDnc(string path, bool withUserName);
    }
}
