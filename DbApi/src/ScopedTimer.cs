using System;
using SmuiOrig;

namespace DbApi {
    /// <summary>
    /// A wrapper for time-based profiling. To use, wrap the code block to be profiled inside a using { } block,
    /// (use braces in all cases, including the case of a single statement). Instantiate a ScopedTimer at the 
    /// top of the using { } block. It will start timing when it is created, and it will be automatically disposed at
    /// the end of the using { } block (when the profiling ends). It will log message at start and exit. The message
    /// includes the elapsed time.
    /// </summary>
    internal class ScopedTimer : IDisposable {

        #region Data Members

        /// <summary>
        /// Both this and StartTime are fixed at construction; only logExit can still be changed
        /// before disposal.
        /// </summary>
        public readonly string Description;     // used when logging
        public readonly DateTime StartTime;     // used when timing
        /// <summary>
        /// Read only in the constructor, so setting it afterwards has no effect.
        /// </summary>
        public bool logEntry;   // If true, logs a message when this is instantiated.
        /// <summary>
        /// Read at disposal, so it can be switched on or off at any point before then.
        /// </summary>
        public bool logExit;    // If true, logs the elapsed time when this is disposed.
        private bool disposed;  // Used to ensure we don't dispose more than once.

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a timer and logs a START message.
        /// The timer usually starts timing when it is instantiated, and NOT when the 
        /// log message occurs. Keep this in mind when instantiating a ScopedTimer at
        /// a point in the code later than the start a block of code that we want to profile.
        /// </summary>
        /// <param name="description"></param>
        public ScopedTimer(string description)
            : this(description, true, true) {
            // nothing to do
        }

        /// <summary>
        /// Instantiates a timer.
        /// The timer usually starts timing when it is instantiated, and NOT when the 
        /// log message occurs. Keep this in mind when instantiating a ScopedTimer at
        /// a point in the code later than the start a block of code that we want to profile.
        /// </summary>
        /// <param name="description">A description that is included in all log messages.</param>
        /// <param name="logEntry">If true, a log message is produced when this ScopeTimer is instantiated.</param>
        public ScopedTimer(string description, bool logEntry, bool logExit) {
            // Captured before the entry message is logged, so the cost of that logging is counted
            // in the elapsed time. DateTime.Now is wall-clock time, so a clock change during the
            // block shifts the result.
            StartTime = DateTime.Now;
            Description = description;
            this.logEntry = logEntry;
            this.logExit = logExit;
            if (logEntry) {
                SmuiApi.LogMessage(string.Format("{0}", Description));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The current elapsed time since this was instantiated.
        /// </summary>
        public TimeSpan ElapsedTime { get { return DateTime.Now - StartTime; } }

        #endregion

        #region Methods
        /// <summary>
        /// Logs the elapsed time without stopping the timer.
        /// </summary>
        public void LogElapsedTime() {
            SmuiApi.LogMessage(string.Format("{0}: Elapsed={1}", Description, ElapsedTime));
        }

        #endregion

        #region Disposal logic

        /// <summary>
        /// Implements the Dispose pattern.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // Keeps a finalizer that a derived class may declare from running after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements the Dispose pattern. If we have not yet been disposed, it logs a message
        /// that includes the elapsed time.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing) {
            // A second Dispose logs nothing, because the flag is already set.
            if (!disposed) {
                if (disposing) {
                    if(logExit) {
                        LogElapsedTime();
                    }
                    // Set only on the disposing path, so Dispose(false) leaves the timer able to
                    // log later.
                    disposed = true;
                }
            }
        }

        #endregion    // end Disposal logic
    }
}
