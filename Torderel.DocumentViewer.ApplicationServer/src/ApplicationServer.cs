/*
 * Runs the helper process end to end. The constructor reads a fixed eight-argument command line,
 * hooks the client process's exit and starts an idle-timeout timer. Start then opens the service
 * host, releases waiting clients and blocks on a keypress (without a terminal, until ShutDown).
 * Three paths lead to ShutDown: the client's exit event, a timer tick that finds the service idle,
 * and the keypress or an exception in Start. ShutDown stops the host, deletes the files carrying
 * the connection id prefix and exits the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Timers;

using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.ConverterService;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.Exceptions;

using Timer = System.Timers.Timer;

namespace Torderel.DocumentViewer.ApplicationServer
{
    public class ApplicationServer
    {
        #region Fields

        private readonly IServiceHostAdapter _serviceHostAdapter;
        private readonly string _connectionId;

        /// <summary>
        /// _timer and _process stay null when the arguments don't match the expected shape, which
        /// is why ShutDown checks them before detaching.
        /// </summary>
        private Timer _timer;
        private Process _process;
        /// <summary>
        /// The handlers are kept in fields so ShutDown can unsubscribe the exact delegate instances
        /// that were attached.
        /// </summary>
        private EventHandler _onClientProcessExited;
        private ElapsedEventHandler _onTimerElapsed;

        #endregion

        #region Constructor

        public ApplicationServer(IList<string> parameter)
        {
            // Expects flag/value pairs in the order -p connection id, -t timeout, -l logging
            // config path, -c client process id; any other count or order skips all of this, and
            // only the adapter is created.
            if (parameter.Count == 8
                && parameter[0] == "-p"
                && parameter[2] == "-t"
                && parameter[4] == "-l"
                && parameter[6] == "-c")
            {
                _connectionId = parameter[1];

                if (string.IsNullOrEmpty(_connectionId))
                {
                    throw new ArgumentException("Connection id is not valid.");
                }

                var loggingConfigFullPath = parameter[5];

                // A non-numeric client id leaves the exit hook unset, so only the timer or a
                // keypress can end the process.
                if (int.TryParse(parameter[7], out int clientProcessId))
                {
                    RegisterForProcessExit(clientProcessId);
                }

                // The timeout is read in TimeSpan format, e.g. "00:05:00" for five minutes; an
                // unparsable value falls back to two minutes.
                var timeOut = TimeSpan.TryParse(parameter[3], out TimeSpan timeOutSpan) ? timeOutSpan : TimeSpan.FromMinutes(2);

                SetUpShutDownTimer(timeOut);

                using (var dispatchedTraceScope = new DispatchedTraceScope(OpCodes.ApplicationServerModule.ApplicationServer,
                    $"parameter: {nameof(parameter)}"))
                {
                    TraceNewProcessInitialized(dispatchedTraceScope, timeOut, loggingConfigFullPath, clientProcessId);
                }
            }

            _serviceHostAdapter = new ServiceHostAdapter<ImageConverter>();
        }

        #endregion

        #region Methods

        #region Public

        public void Start()
        {
            using (var dispatchedTraceScope = new DispatchedTraceScope(OpCodes.ApplicationServerModule.Start,
                                                                       $"Exception in service host process operating with connectionId: {_connectionId}"))
            {
                try
                {
                    FileNameManagerPrefix.Value = _connectionId; //required for the later GC
                    // The host is opened before the signal below, so a client released by that
                    // signal finds the endpoints already listening; ShutDown later reads back the
                    // prefix set above to choose which files to delete.
                    _serviceHostAdapter.Start(_connectionId);

                    //Do not delete next call! It is used to trigger detecting of open process for client container according to /DOCPDF/DOC-1185
                    InterprocessSynchronization.SignalWaitingProcessesForId(_connectionId);

                    //otherwise console application will end and the service will be stopped

                    Console.WriteLine($"Service is started ({_serviceHostAdapter.IsRunning}), to stop press a key.");
                    // Blocks the main thread. The exit hook and the timer call ShutDown from other
                    // threads, and its Environment.Exit ends the process while this call is still
                    // waiting. Without a terminal on input and output (a hidden host) ReadKey can't
                    // wait for a key (Mono returns at once), so the thread just waits.
                    if (Console.IsInputRedirected || Console.IsOutputRedirected) Thread.Sleep(Timeout.Infinite);
                    else Console.ReadKey();
                }
                catch (Exception exception)
                {
                    dispatchedTraceScope.TraceError(exception);
                    Tracer.ForceDefaultExceptionTraceAndSend(new ExceptionTraceAndSendInformation
                    {
                        Exception = exception,
                        Trigger = TriggerForSendingExceptionInformation.CaughtException,
                        IncludeInformationNotToBeSent = false
                    });
                }
                finally
                {
                    // Runs both after a keypress and after a caught exception, so every way out of
                    // Start goes through the same cleanup.
                    ShutDown();
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Process.GetProcessById throws ArgumentException when no process has that id, and that
        /// exception propagates out of the constructor.
        /// </summary>
        private void RegisterForProcessExit(int clientProcessId)
        {
            //Process Start was reported every one second and in logs a lot of open processes that are ready 
            //for GC were reported
            //this hook observers if the client process is still alive and terminates this process if not

            _process = Process.GetProcessById(clientProcessId);
            // Without this, Process never raises Exited.
            _process.EnableRaisingEvents = true;
            _onClientProcessExited = (sender, args) =>
            {
                ShutDown();
            };

            _process.Exited += _onClientProcessExited;
        }

        private void SetUpShutDownTimer(TimeSpan timeout)
        {
            // The interval equals the timeout, so the idle check repeats once per timeout period
            // until ShutDown.
            _timer = new Timer(timeout.TotalMilliseconds);
            _onTimerElapsed = (sender, args) =>
            {
                var intervall = TimeSpan.FromMilliseconds(((Timer)sender).Interval);

                // TimeSpan.Compare returns 1 only when the idle time is strictly longer than the
                // interval. With two minutes, a last access three minutes ago shuts down, while
                // one a minute ago returns and waits for the next tick. So shutdown happens more
                // than one but less than two intervals after the last access.
                if (TimeSpan.Compare(DateTime.Now.Subtract(ServiceInvokationTimeStamper.TimeStampOfLastServiceAccess), intervall) != 1)
                {
                    return;
                }

                ShutDown();
            };

            _timer.Elapsed += _onTimerElapsed;
            _timer.Enabled = true;
        }

        private void ShutDown()
        {
            _serviceHostAdapter.Stop();

            if (_process != null)
            {
                // Detaching stops the exit event and the timer from calling ShutDown again while
                // cleanup runs.
                _process.Exited -= _onClientProcessExited;
            }

            if (_timer != null)
            {
                _timer.Elapsed -= _onTimerElapsed;
            }

            // Deletes the files named with the connection-id prefix that Start stored.
            new PrefixFileRemover(FileNameManagerPrefix.Value).DeleteFiles();

            using (var dispatchedTraceScope = new DispatchedTraceScope(OpCodes.ApplicationServerModule.Shutdown, string.Empty))
            {
                TraceProcessShutdown(dispatchedTraceScope);
            }

            // Exit code 0 is returned on every shutdown path, including after a caught exception.
            Environment.Exit(exitCode: 0);
        }

        #endregion

        #region Tracing

        private static void TraceProcessShutdown(DispatchedTraceScope dispatchedTraceScope)
        {
            dispatchedTraceScope.TraceInfo("Shutdown process");
        }

        private void TraceNewProcessInitialized(DispatchedTraceScope dispatchedTraceScope, TimeSpan timeOut, string loggingConfigFullPath, int clientProcessId)
        {
            dispatchedTraceScope.TraceInfo($"New process was started with connectionId {_connectionId}, " +
                                           $"timout {timeOut} and logging config at {loggingConfigFullPath} " +
                                           $"from client process with id {clientProcessId}");
        }
        #endregion

        #endregion
    }
}
