/*
 * Keeps event listeners as a weak reference to the delegate's target plus its MethodInfo, so
 * subscribing does not keep the listener object alive. Firing snapshots the list, invokes the
 * method on each target still alive and drops entries whose target has been collected. UiWeakEvent
 * routes firing through ThreadingHelper onto the UI thread, while WeakEvent fires on the caller's
 * thread. All list access in both classes happens under a lock on the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanvemex.Components.Infrastructure
{
    public sealed class UiWeakEvent
    {
        #region Fields
        /// <summary>
        /// Also serves as the lock object for every member.
        /// </summary>
        private readonly List<KeyValues> m_List = new List<KeyValues>();
        #endregion Fields

        #region Constructors and Destructors
        public UiWeakEvent()
        {
        }
        // ReSharper disable once UnusedParameter.Local
        public UiWeakEvent(string name)
            : this()
        {

        }
        #endregion Constructors and Destructors
        #region Public Methods and Operators
        /// <summary>
        /// Duplicates are kept, so adding the same delegate twice makes it run twice. A delegate
        /// for a static method has a null Target, which TryGetTarget reports as dead, so such an
        /// entry is dropped at the next firing without being called.
        /// </summary>
        public void Add(Delegate value)
        {
            lock (m_List)
            {
                var item = new KeyValues
                {
                    Target = new WeakReference<object>(value.Target, false),
                    Method = value.Method
                };
                m_List.Add(item);
            }
        }
        public void FireEvent(params object[] parameters)
        {
            // From a non-UI thread this returns before any listener has run.
            ThreadingHelper.InvokeToUiThread(() =>
            {
                lock (m_List)
                {
                    // The ToList snapshot lets dead entries be removed from m_List inside the loop
                    // without invalidating the enumerator.
                    foreach (KeyValues item in m_List.ToList())
                    {
                        object target;
                        if (item.Target.TryGetTarget(out target))
                        {
                            // The parameters must match the listener's signature. A listener
                            // exception arrives wrapped in TargetInvocationException and stops the
                            // remaining listeners.
                            item.Method.Invoke(target, parameters);
                        }
                        else
                        {
                            m_List.Remove(item);
                        }
                    }
                }

            });
        }
        public void Remove(Delegate value)
        {
            lock (m_List)
            {
                // Removes every entry with the same method and the same live target, so duplicates
                // added twice go together. Entries whose target is already collected are left for
                // FireEvent to prune.
                int n = m_List.RemoveAll(x =>
                {
                    object target;
                    return x.Method == value.Method
                    && x.Target.TryGetTarget(out target)
                    && target == value.Target;
                });
            }
        }

        public void Clear()
        {
            lock (m_List)
            {
                m_List.Clear();
            }
        }
        #endregion Public Methods and Operators
        #region Nested Types
        private struct KeyValues
        {

            #region Public Fields
            public WeakReference<object> Target;
            public MethodInfo Method;
            #endregion Public Fields
        }
        #endregion Nested Types
    }
    /// <summary>
    /// Same weak-listener list as UiWeakEvent, but FireEvent calls listeners synchronously on
    /// whatever thread raises it.
    /// </summary>
    public sealed class WeakEvent
    {
        #region Fields
        private readonly List<Detail> m_valueList = new List<Detail>();
        #endregion Fields
        #region Constructors and Destructors
        public WeakEvent()
        {

        }
        public WeakEvent(string name)
        {
        }
        #endregion Constructors and Destructors
        #region Public Methods and Operators
        public void Add(Delegate value)
        {
            lock (m_valueList)
            {

                var item = new Detail
                {
                    target = new WeakReference<object>(value.Target),
                    method = value.Method
                };
                m_valueList.Add(item);
            }
        }
        public void Remove(Delegate value)
        {
            lock (m_valueList)
            {
                m_valueList.RemoveAll(x =>
                {
                    object target;
                    return x.method == value.Method
                    && x.target.TryGetTarget(out target)
                        && target == value.Target;
                });
            }
        }
        /// <summary>
        /// Raises the event to its living listeners, under the listeners' lock (as FireEvent does).
        /// </summary>
        public void LockedRaise(params object[] parameters)
        {
            FireEvent(parameters);
        }

        public void FireEvent(params object[] parameters)
        {
            // The lock is held while listeners run. Other threads calling Add, Remove or FireEvent
            // block until every listener returns. A listener on this thread can re-enter, because
            // Monitor locks are reentrant. Listeners it adds wait for the next firing, because of
            // the snapshot.
            lock (m_valueList)
            {
                foreach (Detail item in m_valueList.ToList())
                {
                    object target;
                    if (item.target.TryGetTarget(out target))
                    {
                        // Any return value from the listener is ignored.
                        object a = item.method.Invoke(target, parameters);
                    }
                    else
                    {
                        // Removes the first entry equal by field values, which is this dead one or
                        // an identical duplicate of it.
                        m_valueList.Remove(item);
                    }
                }

            }
        }
        #endregion Public Methods and Operators
        #region Nested Types
        /// <summary>
        /// A struct, so copies in the snapshot still compare equal to the list entries during
        /// removal.
        /// </summary>
        private struct Detail
        {

            #region Public Fields
            public WeakReference<object> target;

            public MethodInfo method;
            #endregion Public Fields
        }
        #endregion Nested Types
    }
}
