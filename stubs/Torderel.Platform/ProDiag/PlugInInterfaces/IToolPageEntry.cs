// Stand-in for the ProDiag admin tool's plug-in contract: a tool page the admin tool shows in one of its workspaces.
namespace Torderel.ProDiag.PlugInInterfaces
{
    using System;

    public interface IToolPageEntry
    {
        event EventHandler BecameDirty;

        event EventHandler Saved;

        /// <summary>Names the admin tool's workspace the page shows in.</summary>
        void SetWorkspace(string workspaceKey);

        /// <summary>Shows the page (the first call runs it).</summary>
        void ActivateEntryPoint();

        void SaveContent();

        void RefreshContent();
    }
}
