/*
 * Collects EventHandlers in one process-wide stack and invokes them when the AppDomain unloads or
 * the process exits. The static constructor creates the single instance, whose constructor hooks
 * both events to SingletonDomainUnload. AddHandler pushes under a shared lock. Because Stack
 * enumerates from the top, the handler added last runs first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace Lifecycle
{
	internal class ModuleUninitializer : Stack
	{
		private static object @lock = new object();

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				// Prepares the handler ahead of time so it can run during unload without further
				// preparation.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			lock (@lock)
			{
				IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
		}
	}
}
