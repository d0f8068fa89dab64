// Stand-in for the vendor's config DB client application: runs an action with the config DB manager of this installation
// (ConfigDBManager) and fails where there is no config DB.
namespace Torderel.ConfigDB
{
    using System;

    public class ConfigDBApplication
    {
        public void Run(Action<IConfigDBManager> action)
        {
            var manager = new ConfigDBManager();
            if (manager.ConfigDB == null)
            {
                throw new InvalidOperationException("There is no config DB on this machine (Torderel.ConfigDB.File).");
            }

            action(manager);
        }
    }
}
