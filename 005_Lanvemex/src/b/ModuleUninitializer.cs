/*
 * Keeps a stack of cleanup handlers and runs them when the app domain unloads or the process
 * exits. The static constructor creates the lock and the single instance, whose constructor
 * subscribes SingletonDomainUnload to both events. AddHandler pushes handlers and
 * SingletonDomainUnload invokes them, both while holding the same lock, and stack order makes the
 * newest handler run first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b
{
	internal class ModuleUninitializer : Stack
	{
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag;
			flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// flag turns true only once the lock is held, so the finally releases only a lock
				// that was actually taken.
				Monitor.Enter(@lock, ref flag);
				// Readies the handler's code now rather than during unload.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
			
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		:base()
		{
			var Value = new EventHandler(SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += Value;
			AppDomain.CurrentDomain.ProcessExit += Value;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			IEnumerator enumerator1;
			bool flag;
			flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref flag);
				// Stack enumeration yields the last pushed handler first.
				enumerator1 = GetEnumerator();
				IEnumerator enumerator2;
				try
				{
					while (enumerator1.MoveNext())
					{
						enumerator2 = enumerator1;
						((EventHandler)enumerator2.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					enumerator2 = enumerator1;
					if (enumerator2 is IDisposable)
					{
						((IDisposable)enumerator2).Dispose();
					}
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}

	[System.Serializable()]
	internal class OpenMPWithMultipleAppdomainsException : Exception
	{
		/// <summary>
		/// Serialization constructor used when the exception is deserialized.
		/// </summary>
		protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}

	}

}
