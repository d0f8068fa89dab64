/*
 * Polls an import folder, optionally with its subfolders, and passes files one at a time to the
 * analysis delegate given to the constructor. Each pass of ProcessDocumentAnalysis lists the
 * importable files and records their write times in DocumentInfos. It then picks the oldest file
 * that is not over the error threshold, and hands it on only once the file has stayed unchanged
 * for the minimum age and can be opened exclusively. Success deletes the file and drops its entry;
 * any failure raises its ErrorCount and sleeps for a delay that grows with that count. All methods
 * share DocumentInfos and tracingStep, and the ManualResetEvent is set when processing ends
 * through Stop, the stop file or a lost import folder.
 */
namespace PeldeRel.Pea.FileSystemWatcher.PlugIn.Business
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Threading;

	using PeldeRel.Pea.FileSystemWatcher.Interface;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.Diagnostics.RealTimeTracing;

	/// <summary>
	/// Workerclass to Observe a directory.
	/// </summary>
	public class DirectoryWorker
	{
		#region Fields
		/// <summary>
		/// Queue keyed by full file path. Entries survive between passes, so error counts and
		/// change timestamps build up, and they are removed only when a file is deleted or found
		/// missing.
		/// </summary>
		private Dictionary<string, DocumentInfo> documentInfos;

		/// <summary>
		/// Numbers the trace lines within one pass; it is reset to 1 when a pass starts listing
		/// files and incremented by each traced step.
		/// </summary>
		private int tracingStep = 1;
		#endregion

		#region Properties
		/// <summary>
		/// Dictionary for document infos.
		/// </summary>
		private Dictionary<string, DocumentInfo> DocumentInfos => this.documentInfos ?? ( this.documentInfos = new Dictionary<string, DocumentInfo>() );

		/// <summary>
		/// Delegate for the analyzation process.
		/// </summary>
		private AnalyzeDocumentDelegate AnalyzeDocument { get; set; }

		/// <summary>
		/// Reset event to stop the observer.
		/// </summary>
		private ManualResetEvent ManualResetEvent { get; set; }

		/// <summary>
		/// Flag, if the observer is currently active.
		/// </summary>
		private bool Active { get; set; }

		/// <summary>
		/// Configuration of the FileSystemWatcher.
		/// </summary>
		public FileSystemWatcherParameter Parameter { get; private set; }
		#endregion

		#region Execution
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parameter">The parameters.</param>
		/// <param name="analyzeDocument">Delegate for the analyzation.</param>
		/// <param name="manualResetEvent">The reset event to stop the observer.</param>
		public DirectoryWorker( FileSystemWatcherParameter parameter, AnalyzeDocumentDelegate analyzeDocument, ManualResetEvent manualResetEvent )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this, parameter.ObservedDirectory, parameter.ExcludedFileTypes, parameter.TimeToDeleteEmptySubDirectories ))
			{
				Guard.ArgumentNotNull( analyzeDocument, nameof( analyzeDocument ) );

				this.Parameter = parameter;
				this.AnalyzeDocument = analyzeDocument;
				this.ManualResetEvent = manualResetEvent;

				// Old empty subfolders are cleaned only once, here at construction, and only when
				// both subfolder observation and deletion are enabled.
				if (parameter.ObserveSubDirectories == true)
				{
					if (parameter.DeleteEmptySubDirectories == true)
					{
						// Delete empty subdirectories, if there were not used for at least 2 weeks
						this.DeleteEmptySubDirectories( this.Parameter.ObservedDirectory );
					}
				}
			}
		}

		/// <summary>
		/// Stop processing.
		/// </summary>
		public void Stop()
		{
			// While the loop runs, clearing Active lets it leave at its next check and set the
			// event itself; when no loop is active, the event is set here directly so a waiter is
			// still released.
			if (this.Active == true)
			{
				this.Active = false;
			}
			else
			{
				if (this.ManualResetEvent != null)
				{
					this.ManualResetEvent.Set();
				}
			}
		}
		#endregion

		#region Eventhandling
		/// <summary>
		/// Start processing documents.
		/// </summary>
		public void ProcessDocumentAnalysis()
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this ))
			{
				this.Active = true;

				while (true)
				{
					Tracer.Information( Namespace.TraceCategory, "----- Start -----" );
					string fileName = null;

					var allFiles = new List<string>();

					// The stop file is checked first, so it is consumed even when Active was
					// already cleared; either way the event is set and the method returns.
					if (this.CheckForStopFlag() == true || this.Active == false)
					{
						if (this.ManualResetEvent != null)
						{
							this.ManualResetEvent.Set();
						}

						return;
					}

					try
					{
						// Get a list with all available files in all subdirectories
						Tracer.Information( Namespace.TraceCategory, "{0} >>> Get files from {1}", this.tracingStep = 1, this.Parameter.ObservedDirectory );
						// Files from nested subfolders are collected first and the top-level files
						// are appended after them, so one pass sees the whole tree.
						if (this.Parameter.ObserveSubDirectories == true)
						{
							Tracer.Information( Namespace.TraceCategory, "{0} >>> Adding files from subdirectory", ++this.tracingStep );
							this.GetFilesFromDirectory( this.Parameter.ObservedDirectory, allFiles );
						}

						allFiles.AddRange( Directory.GetFiles( this.Parameter.ObservedDirectory, "*.*", SearchOption.TopDirectoryOnly ) );

						// Reduce files to available file types
						using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this ))
						{
							allFiles = FileImportHelper.GetImportableFiles( allFiles, this.Parameter );
						}

						// Add the files to the queue with file timing
						foreach (var file in allFiles)
						{
							// Every listed file is queued or refreshed; this only updates
							// timestamps and never resets an ErrorCount.
							this.UpdateFileTimes( file );
						}

						Tracer.Information( Namespace.TraceCategory, "{0} >>> Update timestamps in queue", ++this.tracingStep );
					}
					catch (DirectoryNotFoundException ex)
					{
						// A vanished import folder ends processing: the event is signalled and the
						// method returns.
						this.StopPeaOnNotAvailableImportDirectory( ex );
						return;
					}
					catch (Exception ex)
					{
						Tracer.Information( Namespace.TraceCategory, "EXC <<< No files could be loaded from the observed directory or the queue updated" );
						Tracer.Error( Namespace.TraceCategory, ex );
						Thread.Sleep( this.Parameter.WaitTimeAfterFailure ?? 1000 );
						// Any other listing failure waits WaitTimeAfterFailure (default 1000 ms)
						// and then leaves the loop, so the method returns with Active cleared.
						break;
					}

					// Find a file, that was not analyzed yet
					var maxTries = this.Parameter.MaxTriesBeforeBlacklisting ?? 10;
					for (int tryCounter = Math.Min( 5, maxTries - 1 ); tryCounter < maxTries && fileName == null; tryCounter++)
					{
						// Thresholds rise from 5, or from one below MaxTriesBeforeBlacklisting when
						// that is lower, so that files with few errors are preferred. With
						// MaxTriesBeforeBlacklisting 10, thresholds 5 to 9 are tried, and a file
						// with ErrorCount 7 is chosen only when no file with 6 errors or fewer is
						// queued. A file with ErrorCount 10 or more never qualifies.
						fileName = this.GetOldestFile( tryCounter );
					}

					Tracer.Information( Namespace.TraceCategory, "{2} >>> Select {0} {1}", string.IsNullOrEmpty( fileName ) ? "nothing" : fileName, this.GetSystemTimeTimeOfQueuedFile( fileName ), ++this.tracingStep );
					if (!string.IsNullOrEmpty( fileName ))
					{
						// LastFswUpdateTime is when this worker last saw the write time change, so
						// this measures quiet time rather than file age. With MinFileAgeInSeconds
						// 5, a change seen at 10:00:00 lets the file through only after 10:00:05.
						if (DateTime.Now.Subtract( this.DocumentInfos[fileName].LastFswUpdateTime ) > new TimeSpan( 0, 0, this.Parameter.MinFileAgeInSeconds ?? 5 ))
						{
							Tracer.Information( Namespace.TraceCategory, "{1} >>> Initialize Dokumentenkorb/Posteingangsassistent transfer - file was not modified for {0}ms", (DateTime.Now.Subtract( this.DocumentInfos[fileName].LastFswUpdateTime )), ++this.tracingStep );

							// Check, if file is still available and accessible
							try
							{
								if (File.Exists( fileName ))
								{
									// Opening with FileShare.None throws while another process
									// still holds the file; that counts as a failure below and
									// delays the next attempt.
									File.Open( fileName, FileMode.Open, FileAccess.Read, FileShare.None ).Close();
									Tracer.Information( Namespace.TraceCategory, "{1} <<< File {0} is accessible", fileName, ++this.tracingStep );
								}
								else
								{
									// A queued file that no longer exists is dropped, and continue
									// starts the next pass without waiting.
									this.RemoveDocumentInfo( fileName );
									Tracer.Information( Namespace.TraceCategory, "{1} <<< File {0} was not found and was removed from queue", fileName, ++this.tracingStep );
									continue;
								}
							}
							catch (Exception ex)
							{
								Tracer.Information( Namespace.TraceCategory, "EXC <<< " + ex.Message );
								Tracer.Verbose( Namespace.TraceCategory, ex );
								// The failure is counted rather than forcing a block, so the file
								// is retried later with a longer delay until its count exceeds the
								// selection thresholds.
								this.AddFileToBlacklist( fileName, false );
								this.DelayWaitingTimeAfterFailure( fileName );
								continue;
							}

							// Start document analyzation
							bool result;

							try
							{
								// The delegate may return false or throw; both paths count one
								// error and wait, while true leads to deletion.
								result = this.AnalyzeDocument( fileName );
								Tracer.Information( Namespace.TraceCategory, "{0} <<< Transfer was {1}successful", ++this.tracingStep, result ? string.Empty : "un" );
							}
							catch (Exception ex)
							{
								Tracer.Warning( Namespace.TraceCategory, "EXC <<< {0} caused following error: {1}", fileName, ex.Message );
								Tracer.Verbose( Namespace.TraceCategory, ex );
								this.AddFileToBlacklist( fileName, false );
								this.DelayWaitingTimeAfterFailure( fileName );
								continue;
							}

							// DocEvaluation was triggered successfully (or an intended block by error mail was reached)
							if (result == true)
							{
								// Delete file
								this.DeleteFile( fileName );
							}
							else
							{
								// Error in doc evaluation - remember file name with error, so that it can be checked later
								this.AddFileToBlacklist( fileName, false );
								this.DelayWaitingTimeAfterFailure( fileName );
							}
						}
						else
						{
							// A file that is still changing stays in the queue; together with the
							// sleep after this branch, the pass waits twice
							// WaitTimeBetweenDocuments before listing again.
							Thread.Sleep( this.Parameter.WaitTimeBetweenDocuments ?? 1000 );
							Tracer.Information( Namespace.TraceCategory, "{3} >>> Delay process for {2}ms - {0} was modified in the last {1}s", fileName, this.Parameter.MinFileAgeInSeconds, this.Parameter.WaitTimeBetweenDocuments, ++this.tracingStep );
						}

						// Pauses between documents after every selection that did not end with
						// continue, whatever its outcome.
						Thread.Sleep( this.Parameter.WaitTimeBetweenDocuments ?? 1000 );
					}
					else
					{
						// When no file can be selected the loop ends and Active is cleared, so a
						// later Stop sets the reset event directly.
						break;
					}
				} // while (true)

				this.Active = false;
			}
		}

		/// <summary>
		/// Get all files from all subdirectories.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <param name="documents">List with all documents.</param>
		private void GetFilesFromDirectory( string directory, List<string> documents )
		{
			var directories = Directory.GetDirectories( directory );
			// ExcludedSubDirectories is a semicolon-separated list of name prefixes compared
			// case-insensitively: an entry "arch" excludes both "Archive" and "ARCH2".
			var separator = this.Parameter.ExcludedSubDirectories.Split( new[] { ';' }, StringSplitOptions.RemoveEmptyEntries );

			foreach (var item in directories)
			{
				// Takes the part after the final backslash, so only the folder's own name is
				// matched, not the names of its parents.
				var dirName = item.Substring( item.LastIndexOf( '\\' ) + 1 );
				var badDir = false;

				foreach (var blockedDir in separator)
				{
					if (dirName.ToUpperInvariant().StartsWith( blockedDir.ToUpperInvariant() ))
					{
						badDir = true;
					}
				}

				// An excluded folder is skipped together with everything below it.
				if (!badDir)
				{
					documents.AddRange( Directory.GetFiles( item, "*.*", SearchOption.TopDirectoryOnly ) );

					// The directory has subdirectories
					if (Directory.GetDirectories( item ).Length > 0)
					{
						// try to get the files
						this.GetFilesFromDirectory( item, documents );
					}
				}
			}
		}

		/// <summary>
		/// Checks, if the stop-file is available.
		/// </summary>
		/// <returns>True, if the stop file was found and deleted. Otherwise false.</returns>
		private bool CheckForStopFlag()
		{
			using (var methodTrace = Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this ))
			{
				// If the stopfile is available, the FileSystemWatcher will be stopped 
				if (File.Exists( this.Parameter.StopFile ) == true)
				{
					// If deleting the stop file fails, the error is only traced and the stop is
					// still reported, so a later pass finds the file again.
					Thread.Sleep( 500 );
					try
					{
						File.Delete( this.Parameter.StopFile );
					}
					catch (Exception ex)
					{
						Tracer.Error( Namespace.TraceCategory, ex );
					}

					Tracer.SetMethodReturnValue( methodTrace, true );
					Tracer.Information( Namespace.TraceCategory, "{0} <<< Stop-File recognized - FileSystemWatcher will be stopped!" );
					return true;

				}

				Tracer.SetMethodReturnValue( methodTrace, false );
				return false;
			}
		}

		/// <summary>
		/// Delete a file.
		/// </summary>
		/// <param name="file">The file.</param>
		private void DeleteFile( string file )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this, file ))
			{
				try
				{
					// A file that is already gone still has its entry removed and is traced as
					// deleted.
					if (File.Exists( file ))
					{
						File.Delete( file );
					}

					this.RemoveDocumentInfo( file );
					Tracer.Information( Namespace.TraceCategory, "{0} >>> {1} was deleted", ++this.tracingStep, file );
				}
				catch (Exception ex)
				{
					Tracer.Information( Namespace.TraceCategory, "EXC <<< {0} could not be deleted: {1}", file, ex.Message );
					Tracer.Verbose( Namespace.TraceCategory, ex );
					// A file that cannot be deleted is blocked at once; otherwise it would stay
					// queued and be selected again.
					this.AddFileToBlacklist( file, true );
				}
			}
		}

		/// <summary>
		/// Delete empty subdirectories that were empty for a long time with no change.
		/// </summary>
		/// <param name="directory">Actual directory.</param>
		private void DeleteEmptySubDirectories( string directory )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this ))
			{
				var fileInfo = Directory.GetLastWriteTime( directory );
				// Age limit in days, default 14. A folder written to more recently is left alone
				// together with all its subfolders, because the method returns before looking at
				// them.
				var deletionTime = new TimeSpan( TimeSpan.TicksPerDay * (this.Parameter.TimeToDeleteEmptySubDirectories ?? 14) );

				if (DateTime.Now.Subtract( fileInfo ) < deletionTime) return;

				string[] dirs;
				try
				{
					dirs = Directory.GetDirectories( directory );
				}
				catch (Exception ex)
				{
					Tracer.Warning( Namespace.TraceCategory, ex.Message );
					Tracer.Verbose( Namespace.TraceCategory, ex );
					Thread.Sleep( 1500 );
					return;
				}

				foreach (var dir in dirs)
				{
					// Children are cleaned first, so a chain of empty folders can be removed from
					// the bottom up in one run.
					this.DeleteEmptySubDirectories( dir );

					try
					{
						// Only files are counted here; a folder that still holds subfolders makes
						// Directory.Delete throw, which is caught and traced below. The folder
						// passed in from the constructor is never deleted itself, only its
						// subfolders.
						if (Directory.GetFiles( dir ).Length < 1)
						{
							Directory.Delete( dir );
							Tracer.Information( Namespace.TraceCategory, "{2} >>> Directory {0} ({1}) was deleted", dir, fileInfo, ++this.tracingStep );
						}
					}
					catch (Exception ex)
					{
						Tracer.Warning( Namespace.TraceCategory, "EXC <<< Directory {0} could not be deleted: {1}", dir, ex.Message );
						Tracer.Verbose( Namespace.TraceCategory, ex );
						Thread.Sleep( 1500 );
					}
				}
			}
		}

		/// <summary>
		/// Add file to blacklist and increment blacklist counter.
		/// </summary>
		/// <param name="fileName">The name of the file.</param>
		/// <param name="forceImmediateBlacklisting">Flag, if the file should be excluded directly.</param>
		private void AddFileToBlacklist( string fileName, bool forceImmediateBlacklisting )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this, fileName ))
			{
				DocumentInfo documentInfo;

				if (this.documentInfos.ContainsKey( fileName ))
				{
					documentInfo = this.DocumentInfos[fileName];
					documentInfo.ErrorCount++;
				}
				else
				{
					documentInfo = new DocumentInfo { ErrorCount = 1 };

					this.DocumentInfos.Add( fileName, documentInfo );
					Tracer.Information( Namespace.TraceCategory, "{1} >>> Create blacklist entry for {0}", fileName, ++this.tracingStep );
				}

				// Immediate blacklisting
				if (forceImmediateBlacklisting == true)
				{
					// Forcing sets the count to the limit, default 10, which exceeds every
					// threshold GetOldestFile is called with, so the file is no longer picked.
					documentInfo.ErrorCount = this.Parameter.MaxTriesBeforeBlacklisting ?? 10;
				}

				// PerfAnalyzer
				if (documentInfo.ErrorCount >= this.Parameter.MaxTriesBeforeBlacklisting)
				{
					TraceEvent.Trace( OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.FileSystemWatcher.BlacklistFile" );
				}

				Tracer.Information( Namespace.TraceCategory, "{3} >>> Increase blacklist entry for {0} to {1} {2}", fileName, documentInfo.ErrorCount, (documentInfo.ErrorCount == this.Parameter.MaxTriesBeforeBlacklisting ? " >>> WILL BE PERMANENTLY IGNORED" : string.Empty), ++this.tracingStep );
			}
		}

		/// <summary>
		/// Remove file information from the queue.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		private void RemoveDocumentInfo( string fileName )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this, fileName ))
			{
				this.DocumentInfos.Remove( fileName );
			}
		}

		/// <summary>
		/// Check, if that file has more than <paramref name="maxErrorCount"/> failed processing steps for doc evalaution.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		/// <param name="maxErrorCount">Maximum errors allowed.</param>
		/// <returns>True, if <paramref name="maxErrorCount"/> was exceeded. Otherwise false.</returns>
		private bool IsFileBlacklisted( string fileName, int maxErrorCount )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this, fileName, maxErrorCount ))
			{
				// The comparison is strictly greater: a file with exactly maxErrorCount errors can
				// still be selected, and a file not in the queue never counts as blocked.
				return this.DocumentInfos.ContainsKey( fileName ) && this.documentInfos[fileName].ErrorCount > maxErrorCount;
			}
		}

		/// <summary>
		/// Searche for the oldest file in the queue that is not in the blacklist.
		/// </summary>
		/// <param name="maxErrorCount">Maximum error count for the blacklist.</param>
		/// <returns>The oldest file in the queue.</returns>
		private string GetOldestFile( int maxErrorCount )
		{
			using (Tracer.TraceMethod( Level.Internal, Namespace.TraceCategory, this, maxErrorCount ))
			{
				// Find the oldest file in the queue
				string oldestFile = null;
				// Starting at DateTime.MaxValue lets the first entry that is not blocked win. On a
				// tie the key enumerated first is kept, and an empty or fully blocked queue
				// returns null.
				var oldestFileTime = DateTime.MaxValue;

				foreach (var key in this.DocumentInfos.Keys)
				{
					// Ordering uses the file system write time, not the time the file was queued.
					var fileTime = this.DocumentInfos[key].LastWriteTime;
					if (fileTime < oldestFileTime
						&& !this.IsFileBlacklisted( key, maxErrorCount ))
					{
						oldestFileTime = fileTime;
						oldestFile = key;
					}
				}

				return oldestFile;
			}
		}

		/// <summary>
		/// Update file information in the queue.
		/// </summary>
		/// <param name="document">The file name.</param>
		private void UpdateFileTimes( string document )
		{
			if (string.IsNullOrEmpty( document ))
			{
				return;
			}

			var fileInfo = new FileInfo( document );

			if (!this.DocumentInfos.ContainsKey( document ))
			{
				// New entries start with ErrorCount 0 and a quiet period counted from now, so even
				// an old file waits MinFileAgeInSeconds after it is first seen.
				this.DocumentInfos[document] = new DocumentInfo { LastWriteTime = fileInfo.LastWriteTime, LastFswUpdateTime = DateTime.Now };
			}
			else
			{
				var docInfo = this.DocumentInfos[document];
				// Only a changed write time restarts the quiet period; unchanged files keep their
				// earlier timestamp across passes.
				if (docInfo.LastWriteTime != fileInfo.LastWriteTime)
				{
					docInfo.LastFswUpdateTime = DateTime.Now;
					docInfo.LastWriteTime = fileInfo.LastWriteTime;
				}
			}
		}

		/// <summary>
		/// Delay the processing after a failure, depending on the error count of the file.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		private void DelayWaitingTimeAfterFailure( string fileName )
		{
			// Base delay is WaitTimeAfterFailure, default 1000 ms.
			var delayTime = this.Parameter.WaitTimeAfterFailure ?? 1000;

			if (string.IsNullOrEmpty( fileName ))
			{
				Thread.Sleep( delayTime );
				return;
			}

			var documentInfo = this.DocumentInfos.ContainsKey( fileName ) ? this.DocumentInfos[fileName] : null;
			if (documentInfo != null && documentInfo.ErrorCount > 1)
			{
				var maxWaitTime = this.Parameter.MaxWaitTimeAfterFailure ?? 1000;

				// The delay grows linearly with the error count and is capped. With base 1000 and
				// cap 5000, count 3 waits 3000 ms and count 7 waits 5000 ms; without
				// MaxWaitTimeAfterFailure the cap is 1000 ms.
				delayTime = delayTime * documentInfo.ErrorCount;
				delayTime = delayTime <= maxWaitTime ? delayTime : maxWaitTime;
				Thread.Sleep( delayTime );
			}
			else
			{
				Thread.Sleep( delayTime );
			}

			// The trace shows a count of 1 for files that are not in the queue.
			Tracer.Information( Namespace.TraceCategory, "{3} >>> Delay process for {1}ms - caused by {0} (BlacklistValue: {2})", fileName, delayTime, documentInfo != null ? documentInfo.ErrorCount : 1, ++this.tracingStep );
		}

		/// <summary>
		/// Get systemtime, when file was added to the queue.
		/// </summary>
		/// <param name="filename">The file name.</param>
		/// <returns>Formatted systemtime.</returns>
		private string GetSystemTimeTimeOfQueuedFile( string filename )
		{
			// Returns the queueing time in parentheses, formatted with the invariant culture, or
			// an empty string when nothing was selected.
			return !string.IsNullOrEmpty( filename ) && this.DocumentInfos.ContainsKey( filename )
				? $"({this.DocumentInfos[filename].LastFswUpdateTime.ToString( CultureInfo.InvariantCulture )})"
				: string.Empty;
		}

		/// <summary>
		/// Stop PEA if the import directory is not available anymore.
		/// </summary>
		/// <param name="ioException">The <see cref="IOException"/>.</param>
		private void StopPeaOnNotAvailableImportDirectory( IOException ioException )
		{
			Tracer.Error( Namespace.TraceCategory, "EXC <<< Connection to Import-Directory lost" );
			Tracer.Information( Namespace.TraceCategory, "EXC <<< Details: {0}", ioException );
			// Only the reset event is signalled here; ProcessDocumentAnalysis returns right after
			// calling this.
			if (this.ManualResetEvent != null)
			{
				this.ManualResetEvent.Set();
			}
		}
		#endregion

		#region Nested Types
		/// <summary>
		/// Per-file queue state kept across passes.
		/// </summary>
		private sealed class DocumentInfo
		{
			#region Properties
			/// <summary>
			/// Local time at which this worker first saw the file or last saw its write time
			/// change; it drives the minimum-age check.
			/// </summary>
			public DateTime LastFswUpdateTime { get; set; }

			/// <summary>
			/// File system write time, used to detect changes and to order files oldest first.
			/// </summary>
			public DateTime LastWriteTime { get; set; }

			/// <summary>
			/// Number of failed attempts; compared with the rising thresholds in GetOldestFile and
			/// used to scale the retry delay.
			/// </summary>
			public int ErrorCount { get; set; }
			#endregion
		}


		/// <summary>
		/// Delegate for the analyzation.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns>True, if the analyzation was successful.</returns>
		public delegate bool AnalyzeDocumentDelegate( string file );
		#endregion
	}
}
