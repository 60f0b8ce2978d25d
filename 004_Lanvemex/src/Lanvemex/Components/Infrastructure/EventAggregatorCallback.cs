/*
 * Holds managed handlers as native-callable function pointers. Register wraps a delegate in an
 * instance, keeps that instance in a static list, pins its NativeHandler with a GCHandle, and
 * returns the pointer for the native side. Invoke turns the incoming pointer back into the
 * published message and calls the delegate. Remove frees everything registered under one
 * subscriber id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Infrastructure
{
    internal sealed class EventAggregatorCallback
    {
        #region Fields

        /// <summary>
        /// Keeps every registered callback reachable; entries leave only through Remove.
        /// </summary>
        private static readonly List<EventAggregatorCallback> _callbacks = new List<EventAggregatorCallback>();
        private readonly int _subscriberId;
        private Delegate _target;
        private GCHandle _handle;

        #endregion Fields

        private EventAggregatorCallback(Delegate target, int subscriberId)
        {
            _target = target;
            _subscriberId = subscriberId;
        }

        #region Delegates

        public delegate void NativeHandler(IntPtr message);

        #endregion Delegates

        #region Methods

        /// <summary>
        /// Gets whether a subscriber's handler is registered.
        /// </summary>
        public static bool HasCallbacks
        {
            get { return _callbacks.Count > 0; }
        }

        public static IntPtr Register(Delegate target, int subscriberId)
        {
            var callback = new EventAggregatorCallback(target, subscriberId);
            _callbacks.Add(callback);
            NativeHandler handler = new NativeHandler(callback.Invoke);
            // The GCHandle keeps the delegate behind the function pointer from being collected
            // while native code may still call it; Remove frees it.
            GCHandle handle = GCHandle.Alloc(handler);
            IntPtr pointer = Marshal.GetFunctionPointerForDelegate<NativeHandler>(handler);
            callback._handle = handle;
            return pointer;
        }

        public static void Remove(int subscriberId)
        {
            // Walks a copy and unlinks entries afterwards with RemoveAll on the null targets, so
            // the list is never changed while it is being iterated.
            EventAggregatorCallback[] callbacks = _callbacks.ToArray();
            for (int i = 0; i < callbacks.Length; i++)
            {
                EventAggregatorCallback callback = callbacks[i];
                if (callback._subscriberId == subscriberId)
                {
                    callback._handle.Free();
                    callback._target = null;
                }
            }

            int removed = _callbacks.RemoveAll(c => c._target == null);
        }

        public void Invoke(IntPtr message)
        {
            // The pointer must be a GCHandle to an IEventAggregatorMessage, as Publish creates.
            GCHandle handle = GCHandle.FromIntPtr(message);
            var msg = (IEventAggregatorMessage)handle.Target;
            object[] args = new object[1];
            args[0] = msg;
            // A removed callback has a null target and ignores late calls.
            if (_target != null)
            {
                // DynamicInvoke passes the message as the single argument; any return value of the
                // handler is discarded.
                object ret = _target.DynamicInvoke(args);
            }
        }

        #endregion Methods
    }
}
