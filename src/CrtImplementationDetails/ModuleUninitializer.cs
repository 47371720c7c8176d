/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits.
 */
namespace CrtImplementationDetails
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Security;

    internal class ModuleUninitializer : Stack
    {
        private static object syncLock;
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecurityCritical]
        static ModuleUninitializer()
        {
            syncLock = new object();
            // The single instance is created in the static constructor, which runs once, so the
            // unload hooks are registered only once.
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            lock (syncLock)
            {
                // Prepares the delegate ahead of time so it can run during unload without further
                // preparation, then pushes it under the lock.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (syncLock)
            {
                // A Stack enumerates newest first, so handlers run in reverse order of
                // registration.
                foreach (EventHandler handler in this)
                    handler(source, arguments);
            }
        }
    }
}
