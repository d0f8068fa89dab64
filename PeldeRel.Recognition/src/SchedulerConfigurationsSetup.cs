/*
 * Root object for the XML file that lists scheduler task settings, with one schedulerConfiguration
 * element per task inside a schedulerConfigurations wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Recognition
{
    [Serializable, XmlRoot("SchedulerConfigurationsSetup")]
    public sealed class SchedulerConfigurationsSetup
    {
        private List<SchedulerConfiguration> schedulerConfigurations;
        [XmlArray("schedulerConfigurations"), XmlArrayItem("schedulerConfiguration")]
        public List<SchedulerConfiguration> SchedulerConfigurations
        {
            // The list is created on first read, so readers and the serializer never get null,
            // even after null was assigned.
            get { return schedulerConfigurations ?? (schedulerConfigurations = new List<SchedulerConfiguration>()); }
            set { schedulerConfigurations = value; }
        }
    }
}
