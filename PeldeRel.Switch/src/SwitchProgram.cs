/*
 * Base of the switch programs (PeldeRel.Switch.Switch*.exe). Run takes one argument, /activate or
 * /deactivate, and calls OnActivate or OnDeactivate. Its result is the exit code: 0 done,
 * 1 a SwitchException stopped the switch (its message goes to the error output), 2 another error
 * did, 3 the arguments were wrong.
 */
using System;
using System.IO;

namespace PeldeRel.Switch
{
    public abstract class SwitchProgram
    {
        public const string ActivateArgument = "/activate";
        public const string DeactivateArgument = "/deactivate";

        /// <summary>The marker file in the DDMA (K0000018) configuration folder; while it carries this
        /// name, DDMA marshals its callbacks out of process, renamed to *.disabled it does not.</summary>
        private const string OutprocMarker = "Outproc.marker";

        public int Run(string[] args)
        {
            var activate = args.Length == 1 && string.Equals(args[0], ActivateArgument, StringComparison.OrdinalIgnoreCase);
            if (args.Length != 1 || !activate && !string.Equals(args[0], DeactivateArgument, StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("Aufruf: {0} {1} | {2}", AppDomain.CurrentDomain.FriendlyName, ActivateArgument, DeactivateArgument);
                return 3;
            }

            var name = GetType().Namespace;
            Log.WriteLine("{0}: {1}", name, activate ? "Aktivierung" : "Deaktivierung");
            try
            {
                if (activate)
                {
                    OnActivate();
                }
                else
                {
                    OnDeactivate();
                }
                Log.WriteLine("{0}: erfolgreich beendet", name);
                return 0;
            }
            catch (SwitchException ex)
            {
                Log.WriteLine("{0}: {1}", name, ex.Message);
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            catch (Exception ex)
            {
                Log.WriteLine("{0}: {1}", name, ex);
                Console.Error.WriteLine(ex.Message);
                return 2;
            }
        }

        protected abstract void OnActivate();

        protected abstract void OnDeactivate();

        /// <summary>Switches the DDMA callback marshalling on (outproc) or off by renaming its marker
        /// file; a missing marker or DDMA leaves everything as it is.</summary>
        protected void RenameOutprocMarker(bool outproc)
        {
            var configPath = SystemConfiguration.GetConfigPath("K0000018");
            if (configPath == null)
            {
                return;
            }

            var enabled = Path.Combine(configPath, OutprocMarker);
            var disabled = enabled + ".disabled";
            var source = outproc ? disabled : enabled;
            var target = outproc ? enabled : disabled;
            if (File.Exists(source) && !File.Exists(target))
            {
                Log.WriteLine("Benenne {0} in {1} um", source, Path.GetFileName(target));
                File.Move(source, target);
            }
        }
    }
}
