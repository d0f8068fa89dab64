/*
 * An operation that carries business objects and a list of step names to run, exposed through
 * IProcessStepConfiguration.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceBus.Crosscut;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public class DdaOperation : Operation, IProcessStepConfiguration
    {
        [DataMember]
        public List<BusinessObject> RepositoryContent { get; set; } = new List<BusinessObject>();

        [DataMember]
        public List<string> StepNamesToExecute { get; set; } = new List<string>();

        /// <summary>
        /// Returns the list itself, not a copy, so later changes to StepNamesToExecute show
        /// through.
        /// </summary>
        public IEnumerable<string> GetProcessStepNames() => StepNamesToExecute;
    }
}
