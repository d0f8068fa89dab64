/*
 * An output command as a host overrides it: which command, the text shown, and its options.
 */
using System.Collections.Generic;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class OutputCommand
    {
        public OutputCommandType Type { get; set; }
        public string DisplayText { get; set; }
        public List<OutputCommandOption> Options { get; set; }
    }
}
