namespace DbApi
{
	using System;
	using System.Diagnostics;
	using System.Windows.Forms;

    /// <summary>
    /// Provides diagnostics timing over code blocks. The scope is entered when the
    /// Timer object is created and exited when it is disposed.
    /// 
    /// Sample: How to use in a method
    /// 
    ///		void Foo()
    ///		{
    ///			using (new Timer())
    ///			{
    ///				// measured code goes in into here...
    ///			}
    ///		}
    /// </summary>
	internal class Timer : IDisposable
	{
		#region LogOption enums

        /// <summary>
        /// This allows timings to be stored about code blocks.
        /// </summary>
		internal enum LogOption
		{
			/// <summary>
			/// Should timing information be added to log as measured code block is entered and
			/// measured code block is exited as indicated by the construction and destruction of
			/// on instance of Timer.
			/// </summary>
			LogBoth = 0,

			/// <summary>
			/// Should timing information only be added to log as measured code block is entered
			/// as indicated by the construction of one instance of Timer.
			/// </summary>
			LogEntryOnly,

			/// <summary>
			/// Should timing information only be added to log as measured code block is exited
			/// as indicated by the destruction of one instance of Timer.
			/// </summary>
			LogExitOnly,

			/// <summary>
			/// Default log behavior, equivalent to LogBoth
			/// </summary>
			LogDefault = LogBoth
		};

		#endregion

		#region public constructors

		internal Timer()
		{
			this.EnterScope(null, LogOption.LogBoth);
		}

		internal Timer(LogOption logOption)
		{
			this.EnterScope(null, logOption);
		}

		internal Timer(string scope)
		{
			this.EnterScope(scope, LogOption.LogBoth);
		}

		internal Timer(string scope, LogOption logOption)
		{
			this.EnterScope(scope, logOption);
		}

		#endregion

		#region public static members

		internal static bool Enabled
		{
			get
			{
				return SmuiAlias.SmuiApi.TimerEnabled;
			}
		}

		internal static void Log(string msg)
		{
			SmuiAlias.SmuiApi.TimerLog(msg);
		}

		internal static void Stats()
		{
			SmuiAlias.SmuiApi.TimerStats();
		}

		#endregion

		#region private methods

		private void EnterScope(string scope, LogOption logOption)
		{
			StackTrace stackTrace = new StackTrace(true);
			// Frame 0 is EnterScope, frame 1 the Timer constructor and frame 2 the method that
			// created the Timer, which names the scope. Adding a call layer between the
			// constructor and EnterScope would shift this index. Example: Bar.Foo creating new
			// Timer("load") gets title and key "Bar.Foo.load".
			StackFrame stackFrame = stackTrace.GetFrames()[2];
			System.Reflection.MethodBase method = stackFrame.GetMethod();
			this.title = method.DeclaringType.Name + '.' + method.Name;

			// add the scope to the title, if specified
			if (!string.IsNullOrEmpty(scope))
			{
				this.title += ('.' + scope);
			}

			this.key = this.title;

			// let the smui handle it
			SmuiAlias.SmuiApi.TimerEnterScope(this.title, this.key, logOption);
		}

		private void ExitScope()
		{
			SmuiAlias.SmuiApi.TimerExitScope();
		}

		#endregion private methods

		#region IDisposable

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// dispose pattern
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// The disposed flag makes a second Dispose a no-op, so ExitScope runs at most once per
			// Timer.
			if (!this.disposed)
			{
				if (disposing)
				{
					this.ExitScope();
					this.disposed = true;
				}
			}
		}

		private bool disposed;

		#endregion

		internal string title = string.Empty;
		internal string key = string.Empty;
	}

	/// <summary>
	/// Summary description for WaitCursor.
	/// </summary>
	internal class WaitCursor : IDisposable
	{
		/// <summary>
		/// Shared by all instances, so nested WaitCursors keep the wait cursor until the outermost
		/// is disposed. Example: two nested instances give depth 2. The inner Dispose drops it to 1
		/// and the cursor stays; the outer one drops it to 0 and restores the default.
		/// </summary>
		private static int depth;
		private bool disposed;

		public WaitCursor()
		{
			depth++;
			this.SetCursor();
		}

		private void SetCursor()
		{
			if (depth > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
			}
			else
			{
				Cursor.Current = Cursors.Default;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// dispose pattern
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Guarding on disposed stops a repeated Dispose from decrementing depth twice and
			// ending an enclosing wait early.
			if (!this.disposed)
			{
				if (disposing)
				{
					--depth;
					this.SetCursor();
					this.disposed = true;
				}
			}
		}
	}
}
