/*
 * Collects MEF part catalogs into one shared AggregateCatalog through chained Add calls, each of
 * which returns the same builder. Build then creates a CompositionContainer over that catalog and
 * fills the imports of the given object. Every step runs inside a TraceScope, and its Done call is
 * reached only when the step finishes without throwing. Catalogs must be added before Build,
 * because the container only sees what the aggregate holds at that point.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.DocumentViewer.OpCodes;

namespace Torderel.DocumentViewer.ConverterService
{
	public class CompositionContainerBuilder
	{
		#region Fields

		/// <summary>
		/// Shared by every Add call and by every container that Build creates, so containers from
		/// one builder see the same parts.
		/// </summary>
		private readonly AggregateCatalog _aggregateCatalog;

		#endregion

		#region Ctor

		public CompositionContainerBuilder()
		{
			using (var traceScope = new TraceScope(CompositionContainerBuilderModule.AggregateCatalogCreate)) {
				_aggregateCatalog = new AggregateCatalog();
				traceScope.Done();
			}
		}

		#endregion

		#region CompositionContainerBuilder Members

		public CompositionContainerBuilder AddAssemblyCatalog(string filePath)
		{
			using (var traceScope = new TraceScope(CompositionContainerBuilderModule.AddAssemblyCatalog, $"filePath: {filePath}")) {
				_aggregateCatalog.Catalogs.Add(new AssemblyCatalog(filePath));
				traceScope.Done();
				return this;
			}
		}

		public CompositionContainerBuilder AddDirectoryCatalog(string path)
		{
			using (var traceScope = new TraceScope(CompositionContainerBuilderModule.AddDirectoryCatalog, $"path: {path}")) {
				_aggregateCatalog.Catalogs.Add(new DirectoryCatalog(path));
				traceScope.Done();
				return this;
			}
		}

		public CompositionContainerBuilder AddTorderelDirectoryCatalog(string path)
		{
			using (var traceScope = new TraceScope(CompositionContainerBuilderModule.AddTorderelDirectoryCatalog, $"path: {path}")) {
				// The search pattern limits the catalog to DLLs whose names begin with
				// "Torderel.", so other assemblies in the folder are ignored.
				_aggregateCatalog.Catalogs.Add(new DirectoryCatalog(path, @"Torderel.*.dll"));
				traceScope.Done();
				return this;
			}
		}

		public CompositionContainer Build(object classToCompose)
		{
			// The ?. keeps the trace message from throwing on null, so the caller gets the
			// explicit ArgumentNullException below instead.
			using (var traceScope = new TraceScope(CompositionContainerBuilderModule.AddAssemblyCatalog, $"classToCompose: {classToCompose?.GetType().Name}")) {
				if (classToCompose == null) {
					throw new ArgumentNullException(nameof(classToCompose));
				}

				var compositionContainer = new CompositionContainer(_aggregateCatalog);
				AttributedModelServices.ComposeParts(compositionContainer, classToCompose);
				traceScope.Done();
				return compositionContainer;
			}
		}

		#endregion
	}
}
