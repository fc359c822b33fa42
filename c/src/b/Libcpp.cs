/*
 * Supports loading and tearing down a module. Two serializable exception types report load
 * failures; the second also carries a nested exception raised while handling the first.
 * ModuleUninitializer is a process-wide stack of cleanup handlers: they are registered through the
 * singleton with AddHandler and run, newest first, when the AppDomain unloads or the process
 * exits. A shared lock keeps registration and running from overlapping.
 */
using System;
using System.Threading;

namespace b
{
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Message text for a failure raised while handling the primary load failure.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        public ModuleLoadException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
        {
        }

        public ModuleLoadException(String message)
        : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders are {0} the exception type, {1} the message, {2} the inner (primary)
        /// exception and {3} the nested exception. ToString supplies them in that order.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private System.Exception nestedException;

        public System.Exception NestedException
        {
            get
            {
                return this.nestedException;
            }
            set
            {
                this.nestedException = value;
            }
        }

        public ModuleLoadExceptionHandlerException(String message, System.Exception innerException, System.Exception nestedException)
        : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
        {
            // Restores the value that GetObjectData stores under the same key. The two key strings
            // must stay identical for serialization to round-trip.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }

        public override String ToString()
        {
            // A null inner exception, nested exception or message becomes an empty string, so the
            // formatted text never depends on a null.
            var innerException = this.InnerException == null ? String.Empty : this.InnerException.ToString();
            var nestedException = this.NestedException == null ? String.Empty : this.NestedException.ToString();
            return String.Format(formatString, new object[] { this.GetType(), this.Message == null ? String.Empty : this.Message, innerException, nestedException });
        }
    }

    /// <summary>
    /// Being a Stack, foreach enumerates from the most recently pushed handler downward, so cleanup
    /// runs in reverse order of registration.
    /// </summary>
    internal class ModuleUninitializer : System.Collections.Stack
    {
        private static Object @lock;

        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One delegate serves both events, so the same registered handlers run on domain
            // unload and on process exit.
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the instance, so it already exists once AddHandler can be
            // reached through _ModuleUninitializer.
            @lock = new Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // lockTaken reports whether Monitor.Enter really acquired the lock, so the finally
            // block only exits a lock this thread holds.
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler in advance so it can be invoked inside the constrained
                // region when unloading.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(@lock);
            }
        }

        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [System.Security.SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Handlers are not popped, so the stack still holds them after they run.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally { if (lockTaken) Monitor.Exit(@lock); }
        }
    }

}
