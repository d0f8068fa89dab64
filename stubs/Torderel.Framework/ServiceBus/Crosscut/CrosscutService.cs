// Stand-in for the framework's crosscut service: puts the operation's business objects into a new repository, runs the
// steps configured for the operation (IProcessStepConfiguration or a process definition file) in order and returns the
// results they added; when a step throws, the steps run so far are rolled back in reverse order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    public class CrosscutService : ICrosscutService
    {
        private readonly WorkItem rootWorkItem;

        public CrosscutService([ServiceDependency] WorkItem rootWorkItem)
        {
            this.rootWorkItem = rootWorkItem.RootWorkItem;
        }

        public string ProcessDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public OperationResult Execute(Operation operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }
            var request = new CurrentRequest(operation);
            var repository = new Repository();
            foreach (var property in operation.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(operation);
                if (value is BusinessObject businessObject)
                {
                    repository.Store(businessObject);
                }
                else if (value is IEnumerable items && !(value is string))
                {
                    foreach (var item in items.OfType<BusinessObject>())
                    {
                        repository.Store(item);
                    }
                }
            }

            var stepNames = (operation as IProcessStepConfiguration)?.GetProcessStepNames()?.ToList()
                            ?? ProcessDefinitions.GetStepNames(operation.GetType(), ProcessDirectory);
            if (stepNames == null)
            {
                throw new InvalidOperationException($"No process is configured for the operation {operation.GetType().FullName}.");
            }

            var ticket = new Acknowledgement();
            var done = new List<BaseProcessStep>();
            try
            {
                foreach (var stepName in stepNames)
                {
                    var step = (BaseProcessStep)Activator.CreateInstance(ResolveStepType(stepName));
                    step.RootWorkItem = rootWorkItem;
                    step.Repository = repository;
                    step.CurrentRequest = request;
                    done.Add(step);
                    step.Execute(ticket);
                }
            }
            catch (Exception exception)
            {
                Tracer.ErrorException(typeof(CrosscutService).Namespace, exception);
                for (var i = done.Count - 1; i >= 0; i--)
                {
                    done[i].Rollback(ticket);
                }
                ticket.MessageType = AcknowledgeType.Failure;
                ticket.Message = exception.Message;
                request.Result.Add(new Result { ResultType = ResultType.Error, ResultMessage = exception.Message });
            }
            finally
            {
                done.ForEach(step => step.Dispose());
            }
            return new OperationResult { Results = request.Result.ToList(), Acknowledgement = ticket };
        }

        private static Type ResolveStepType(string stepName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(stepName, false))
                .FirstOrDefault(t => t != null)
                ?? AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(assembly => { try { return assembly.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(t => t.Name == stepName && typeof(BaseProcessStep).IsAssignableFrom(t));
            if (type == null || !typeof(BaseProcessStep).IsAssignableFrom(type))
            {
                throw new InvalidOperationException($"The process step {stepName} was not found.");
            }
            return type;
        }
    }
}
