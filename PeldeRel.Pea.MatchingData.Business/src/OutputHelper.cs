/*
 * Formats messages and publishes them on the "WriteOutput" event topic, where subscribers such as
 * OutputWriter receive them.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Pea.MatchingData.Business
{
    [Service(typeof(IOutputHelper))]
    public class OutputHelper : IOutputHelper
    {
        [EventPublication("WriteOutput")]
        public event EventHandler<DataEventArgs<string>> OutputHandler;

        public void Information(string format, params object[] arguments)
        {
            string outputString = format;

            if (arguments != null)
            {
                // A call with no extra arguments passes an empty array, not null, so the format
                // still goes through string.Format.
                outputString = string.Format(CultureInfo.CurrentCulture, format, arguments);
            }

            this.WriteOutput(new DataEventArgs<string>(outputString));
        }

        public void Error(Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            // Only the message is published; a null exception is ignored.
            this.WriteOutput(new DataEventArgs<string>(exception.Message));
        }

        public void WriteOutput(DataEventArgs<string> e)
        {
            // With no subscriber the message is dropped.
            this.OutputHandler?.Invoke(this, e);
        }
    }
}
