/*
 * Exposes a work context of application, workflow, responsible employee and process ID both to COM
 * and to the service registration for IContextContainer. Every property reads and writes through
 * one inner ContextContainer created on first access, so values set by one call are seen by later
 * calls on the same instance.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using System.Runtime.InteropServices;
using System.Threading;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    [ComVisible(true)]
    [Guid("E69F1F44-062A-406A-B9C0-91073DAF52EE")]
    [ProgId("Torderel.PeldeRel.DmsContextContainer")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [DmsService(typeof(IContextContainer))]
    public class ComContextContainer : IComContextContainer, IContextContainer
    {
        private IContextContainer _contextContainer;

        public ApplicationContext Application
        {
            // Enum values cross COM as 32-bit integers through the I4 marshaling.
            [return: MarshalAs(UnmanagedType.I4)]
            get => ContextContainer.Application;
            [param: MarshalAs(UnmanagedType.I4)]
            set => ContextContainer.Application = value;
        }

        public WorkflowContext Workflow
        {
            [return: MarshalAs(UnmanagedType.I4)]
            get => ContextContainer.Workflow;
            [param: MarshalAs(UnmanagedType.I4)]
            set => ContextContainer.Workflow = value;
        }

        public string ResponsibleEmployee
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get => ContextContainer.ResponsibleEmployee;
            [param: MarshalAs(UnmanagedType.BStr)]
            set => ContextContainer.ResponsibleEmployee = value;
        }

        public int ProcessId
        {
            [return: MarshalAs(UnmanagedType.I4)]
            get => ContextContainer.ProcessId;
            [param: MarshalAs(UnmanagedType.I4)]
            set => ContextContainer.ProcessId = value;
        }

        /// <summary>
        /// EnsureInitialized stores only one inner container even if threads race on first access,
        /// and all four properties share it.
        /// </summary>
        private IContextContainer ContextContainer => LazyInitializer.EnsureInitialized(ref _contextContainer, () => new Torderel.PeldeRel.Shared.Interfaces.ContextContainer());
    }
}
