/*
 * Subscribes to the "WriteOutput" topic and prints each published message's text to the console,
 * ignoring null event data.
 */
using System;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Pea.MatchingData.Business
{
    [Service(typeof(IOutputWriter))]
    public class OutputWriter : IOutputWriter
    {
        [EventSubscription("WriteOutput")]
        public void OnWriteOutput(object sender, DataEventArgs<string> e)
        {
            if (e == null)
            {
                return;
            }

            Console.WriteLine(e.Data);
        }
    }
}
