/*
 * The member of CGlobalVars that CMaskClass calls through the interface (CGlobalVarsClass.F_Anzahldoc, same dispatch id).
 */
namespace TorriRio
{
    using System.Runtime.InteropServices;

    public partial interface CGlobalVars
    {
        [DispId(1610809377)]
        short F_Anzahldoc(ref string strDocs);
    }
}
