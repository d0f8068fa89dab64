// Stand-in for the framework's crosscut process configuration: reads the process definition files
// (*.Processes.xml beside the program) that name, per operation type, the process steps in order:
// <processes><process operation="Full.Type.Name"><step type="Full.Step.Type.Name" />...</process></processes>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    public static class ProcessDefinitions
    {
        public const string FilePattern = "*.Processes.xml";

        public static IList<string> GetStepNames(Type operationType, string directory)
        {
            var processes = Directory.Exists(directory)
                ? Directory.GetFiles(directory, FilePattern).SelectMany(file => XDocument.Load(file).Root.Elements("process")).ToList()
                : new List<XElement>();
            for (var type = operationType; type != null; type = type.BaseType)
            {
                var process = processes.FirstOrDefault(p => (string)p.Attribute("operation") == type.FullName);
                if (process != null)
                {
                    return process.Elements("step").Select(s => (string)s.Attribute("type")).ToList();
                }
            }
            return null;
        }
    }
}
