// Stand-in for the new DMS's access-rights sync with the user administration (BRV).
namespace PeldeRel.Base.Interface.Workflow.Access
{
    public interface IUpdateAccessRightsWorkItem
    {
        /// <summary>Syncs the access rights of the active data path.</summary>
        void RunUpdateAccessRights();
    }
}
