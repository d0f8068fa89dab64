// Stand-in for the new DMS's wait dialog manager. No window: the action runs on the calling thread, and the dialog
// writes its title and each step's status text ("[step/max] text") to the console and the trace.
namespace PeldeRel.Presentation.WaitDialog
{
    using System;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IWaitDialogManager))]
    public class WaitDialogManager : IWaitDialogManager
    {
        public void RunAction<T>(string title, string statusText, bool supportCancel, ProgressStyle progressStyle, bool topMost, int maximumSteps, Action<IWaitDialog, T> action, T parameters)
        {
            var dialog = new ConsoleWaitDialog(maximumSteps) { StatusText = title + ": " + statusText };
            action(dialog, parameters);
        }

        private sealed class ConsoleWaitDialog : IWaitDialog
        {
            private readonly int maximumSteps;
            private string statusText;

            public ConsoleWaitDialog(int maximumSteps)
            {
                this.maximumSteps = maximumSteps;
            }

            public int CurrentStep { get; set; }

            public string StatusText
            {
                get => this.statusText;
                set
                {
                    this.statusText = value;
                    var line = $"[{this.CurrentStep}/{this.maximumSteps}] {value}";
                    Console.WriteLine(line);
                    Tracer.Information("PeldeRel.Presentation.WaitDialog", line);
                }
            }
        }
    }
}
