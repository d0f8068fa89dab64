/*
 * Runs a hidden form's message loop on the calling thread and records that thread's
 * synchronization context in the root work item. RunShell stores a setter and blocks in
 * Application.Run. The lazy ApplicationContext getter builds the form, and that first build passes
 * the current context on. CloseShell marshals DisposeShell onto the loop's thread, where closing
 * the main form ends Application.Run. InitializeMainSynchronizationContext sets up a Windows Forms
 * context without running a loop.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.PrivateInterfaces;
using System.Threading;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace Torderel.PeldeRel.Shared.Presentation
{
	[Service( typeof( IDmsShellService )), ]
	public sealed class DmsShellService : IDmsShellService, IDisposable
	{
		#region Services/Components

		[ServiceDependency]
		public WorkItem WorkItem
		{
			get;
			set;
		}
		
		private Action<SynchronizationContext> SynchronizationContextSetter { get; set; }

		#endregion Services/Components

		#region Splashscreen properties
		
		private DmsShellMainForm _shellForm;
		private ApplicationContext _applicationContext;

		private ApplicationContext ApplicationContext
		{
			get
			{
				if ( _applicationContext == null )
				{
					_applicationContext = new ApplicationContext
					{
						MainForm = ShellForm
					};
				}
				return _applicationContext;
			}
		}

		private DmsShellMainForm ShellForm
		{
			get
			{
				if ( _shellForm == null )
				{
					_shellForm = new DmsShellMainForm
					{
						Visible = false,
						ShowInTaskbar = false,
						WindowState = FormWindowState.Minimized
					};

					// Without a setter, the work item's context is not updated either.
					if ( SynchronizationContextSetter != null )
					{
						SynchronizationContextSetter( SynchronizationContext.Current );
						WorkItem.RootWorkItem.MainSynchronizationContext = SynchronizationContext.Current;
					}
				}

				return _shellForm;
			}
		}

		#endregion Splashscreen properties

		#region IWorkbenchShell

		public void RunShell( Action<SynchronizationContext> syncContextSetter )
		{
			// While a loop is running, repeated calls do nothing.
			if ( _applicationContext == null )
			{
				SynchronizationContextSetter = syncContextSetter;
				// Blocks until the shell is closed; the getter builds the form here, on this
				// thread.
				Application.Run( ApplicationContext );
			}
		}

		public void CloseShell()
		{
			if ( _applicationContext != null )
			{
				// From another thread, Invoke blocks until DisposeShell has run on the form's
				// thread.
				if ( ApplicationContext.MainForm.InvokeRequired )
					ApplicationContext.MainForm.Invoke( new MethodInvoker( DisposeShell ) );
				else
					DisposeShell();
			}
		}

		#endregion IWorkbenchShell

		public void InitializeMainSynchronizationContext()
		{
			bool createMainContext = true;
			SynchronizationContext synchronizationContext = SynchronizationContext.Current;
			if ( synchronizationContext != null )
			{
				// An existing Windows Forms context is kept; no context, or any other kind, leads
				// to creating one.
				createMainContext = !( synchronizationContext is WindowsFormsSynchronizationContext );
			}
			if ( createMainContext )
			{
				Label winFormsControl = null;

				try
				{
					// The label exists only so that creating its control can install the Windows
					// Forms context on this thread; it is disposed again in the finally block.
					winFormsControl = new Label();
					winFormsControl.CreateControl();
					synchronizationContext = SynchronizationContext.Current;
					if ( synchronizationContext is WindowsFormsSynchronizationContext )
					{
						WorkItem.RootWorkItem.MainSynchronizationContext = synchronizationContext;
					}
				}
				finally
				{
					if ( winFormsControl != null )
						winFormsControl.Dispose();
				}
			}
		}

		private void DisposeShell()
		{
			ApplicationContext.MainForm.Close();
			// The form is detached from the context before the context is disposed below.
			ApplicationContext.MainForm = null;

			_shellForm = null;
			if ( _applicationContext != null )
				_applicationContext.Dispose();
			_applicationContext = null;
		}

		#region IDisposable

		public void Dispose()
		{
			Dispose( true );
		}

		private void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( _applicationContext != null )
				{
					if ( _applicationContext.MainForm != null )
					{
						DisposeShell();
					}
				}

				// This also covers a context whose form was already detached.
				if ( _applicationContext != null )
				{
					_applicationContext.Dispose();
					_applicationContext = null;
				}
			}
		}

		#endregion IDisposable
	}
}
