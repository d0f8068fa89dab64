/*
 * Trace codes of the Administration module: one per operation its callers record, numbered in the order they appear.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    /// <summary>
    /// Every field is an OPCode built by Create in module Administration (27 in
    /// SharedLayerComponent.Module) with its own code from 1 to 16. Only the code number tells two
    /// fields apart.
    /// </summary>
    public sealed class AdministrationModule : SharedLayerComponent
    {
        /// <summary>
        /// Tags default to None and no field here passes any. DOMAIN, APPLICATION and COMPONENT are
        /// the same for every code; only the last number varies.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)(Module.Administration), code, tags);
        }

        public static readonly OPCode Users = Create(1);

        public static readonly OPCode AddUser = Create(2);

        public static readonly OPCode SearchUser = Create(3);

        public static readonly OPCode DeleteUser = Create(4);

        public static readonly OPCode Groups = Create(5);

        public static readonly OPCode AddGroup = Create(6);

        public static readonly OPCode SearchGroup = Create(7);

        public static readonly OPCode DeleteGroup = Create(8);

        /// <summary>
        /// The role codes begin at 9, straight after DeleteGroup. Unlike users and groups, roles
        /// have no listing code of their own.
        /// </summary>
        public static readonly OPCode AddRole = Create(9);

        public static readonly OPCode SearchRole = Create(10);

        public static readonly OPCode DeleteRole = Create(11);

        public static readonly OPCode Profiles = Create(12);

        public static readonly OPCode SearchProfile = Create(13);

        public static readonly OPCode Acls = Create(14);

        public static readonly OPCode AddAcl = Create(15);

        /// <summary>
        /// SearchAcl takes 16, the last number used, so a new code in this module takes 17.
        /// </summary>
        public static readonly OPCode SearchAcl = Create(16);
    }
}
