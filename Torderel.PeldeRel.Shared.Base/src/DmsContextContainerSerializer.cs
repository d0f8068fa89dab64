/*
 * Serializes a work context (IContextContainer) as XML: <ContextContainer> with one element per property
 * (Application, Workflow, ResponsibleEmployee, ProcessId); Deserialize reads that form back into a new container of the
 * type asked for. Elements missing from the XML leave the property at its default.
 */
using System.Globalization;
using System.Xml.Linq;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base
{
    [DmsService(typeof(IContextContainerSerializer))]
    public class DmsContextContainerSerializer : IContextContainerSerializer
    {
        public string Serialize(IContextContainer container)
        {
            return new XElement("ContextContainer",
                new XElement("Application", container.Application),
                new XElement("Workflow", container.Workflow),
                new XElement("ResponsibleEmployee", container.ResponsibleEmployee),
                new XElement("ProcessId", container.ProcessId.ToString(CultureInfo.InvariantCulture))).ToString();
        }

        public TContainer Deserialize<TContainer>(string xmlRepresentation)
            where TContainer : IContextContainer, new()
        {
            var root = XElement.Parse(xmlRepresentation);
            var container = new TContainer();
            var application = (string)root.Element("Application");
            if (application != null)
            {
                container.Application = (ApplicationContext)System.Enum.Parse(typeof(ApplicationContext), application);
            }

            var workflow = (string)root.Element("Workflow");
            if (workflow != null)
            {
                container.Workflow = (WorkflowContext)System.Enum.Parse(typeof(WorkflowContext), workflow);
            }

            container.ResponsibleEmployee = (string)root.Element("ResponsibleEmployee");
            container.ProcessId = (int?)root.Element("ProcessId") ?? 0;
            return container;
        }
    }
}
