/*
 * Routes published messages to subscriber methods through a native library. Subscribe finds
 * handler methods by reflection, wraps each one as a native callback via EventAggregatorCallback,
 * and hands it to the native function with a message-type id and a subscriber id. Ids come from
 * one shared weak table: positive for subscriber objects and negative for message types. Publish
 * pins the message in a GCHandle, passes it with its instance id and type id, may queue
 * ExecuteProxy on the WPF dispatcher, then frees every handle the native side hands back. After
 * ShutdownInterface, Unsubscribe does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace Lanvemex.Components.Infrastructure
{
    public static class EventAggregator
    {
        #region Fields

        private const string NativeLibraryPath = @"Lanvemex.Components.Native.Library.dll";
        /// <summary>
        /// Every Type that ever received an id; entries are never removed.
        /// </summary>
        private static readonly List<Type> _registeredMessageTypes;
        /// <summary>
        /// Keyed by object reference in a weak table, so an entry disappears once its subscriber is
        /// collected, while the counter keeps giving new objects fresh ids.
        /// </summary>
        private static readonly ConditionalWeakTable<object, StrongBox<int>> _subscriberRegistry;
        /// <summary>
        /// Last id handed out; the static constructor starts it at 5144, so the first id given is
        /// 5145.
        /// </summary>
        private static int _uniqueIds;
        /// <summary>
        /// Set only by ShutdownInterface and never cleared.
        /// </summary>
        private static bool s_shutdownInterfaceTriggered;

        #endregion Fields

        static EventAggregator()
        {
            _registeredMessageTypes = new List<Type>();
            _subscriberRegistry = new ConditionalWeakTable<object, StrongBox<int>>();

            //allow the reservation of some "unique" ids for system tasks
            _uniqueIds = 5000 + 144;
            s_shutdownInterfaceTriggered = false;
        }

        #region Native

        [DllImport(NativeLibraryPath, EntryPoint = "EventAggFunc", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr Lanvemex_Components_Infrastructure_EventAggFunc(IntPtr message, long messageId,
                                                                                long subscriberId);

        #endregion Native

        #region Methods

        #region Public

        public static void Subscribe(object subscriber)
        {
            // A null subscriber is ignored rather than rejected.
            if (subscriber == null)
                return;

            // The subscriber gets its positive id before any handler is found, so even an object
            // with no handlers keeps an id that Unsubscribe will later send to the native side.
            int subscriberId = GetUniqueId(subscriber, true);

            var reflectionMethods = subscriber.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance);
            // The consumers' Handle methods (IEventAggregatorConsumer<T>, implemented openly or
            // explicitly) are subscribed beside the methods named for messages.
            var handleMethods = subscriber.GetType().GetInterfaces()
                                          .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEventAggregatorConsumer<>))
                                          .SelectMany(t => subscriber.GetType().GetInterfaceMap(t).TargetMethods).ToList();
            // Except drops the handle methods and any duplicates, then Concat appends the handle
            // methods once; explicitly implemented ones, absent from the public list, are thus
            // included, and each method is visited once.
            reflectionMethods = reflectionMethods.Except(handleMethods).Concat(handleMethods).ToArray();
            for (int i = 0; i < reflectionMethods.Length; i++)
            {
                MethodInfo member = reflectionMethods[i];
                // A public method qualifies only by its name containing OnMessage or Subscribe;
                // interface Handle methods qualify whatever their name.
                if (!handleMethods.Contains(member) && !member.Name.Contains(@"OnMessage") && !member.Name.Contains(@"Subscribe"))
                    continue;

                // The first parameter's type is taken as the message type and gets a negative type
                // id, for example -5146 if the subscriber just got 5145.
                Type msgType = member.GetParameters().Select(p => p.ParameterType).First();
                int msgId = GetUniqueId(msgType, true);
                Type msgBase1 = msgType.BaseType;
                // Walks up the base-type chain while the base type lists IEventAggregatorMessage
                // among its interfaces; the handler is registered only if the walk stops on a
                // non-null type.
                while (msgBase1 != null &&
                       msgBase1.GetTypeInfo().ImplementedInterfaces.Contains(typeof(IEventAggregatorMessage)))
                {
                    msgBase1 = msgBase1.BaseType;
                }

                if (msgBase1 != null)
                {
                    // Parameter types followed by the return type give Expression.GetDelegateType
                    // what it needs to pick a matching Action or Func type, so the delegate binds
                    // this method on this subscriber.
                    List<Type> types = member.GetParameters()
                                             .Select(p => p.ParameterType).ToList();
                    types.Add(member.ReturnType);

                    IntPtr callback = EventAggregatorCallback.Register(
                        Delegate.CreateDelegate(global::System.Linq.Expressions.Expression.GetDelegateType(types.ToArray()), subscriber, member),
                        subscriberId);
                    // The callback pointer, message-type id and subscriber id go to the native
                    // function; its result is not inspected.
                    IntPtr ret = Lanvemex_Components_Infrastructure_EventAggFunc(callback, msgId, subscriberId);
                }
            }
        }

        /// <summary>
        /// Gets unique identifier of the registered object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Unique identifier of the registered object.</returns>
        /// <param name="newIdAllowed">If true and identifier did not previously exit in this application a new is created and returned. Other wise value is 0.</param>
        public static int GetUniqueId(object obj, bool newIdAllowed)
        {
            StrongBox<int> value;
            lock (_subscriberRegistry)
            {
                // TryGetValue and Add run under the same lock, so two threads cannot assign
                // different ids to one object.
                if (!_subscriberRegistry.TryGetValue(obj, out value))
                {
                    if (newIdAllowed)
                    {
                        var type = obj as Type;
                        value = new StrongBox<int>();
                        // Example: with the counter at 5144, a subscriber gets 5145, and a message
                        // Type asked for next gets -5146.
                        _uniqueIds = _uniqueIds + 1;
                        value.Value = _uniqueIds;
                        if (type != null)
                        {
                            _registeredMessageTypes.Add(type);
                            value.Value = -value.Value;
                        }

                        _subscriberRegistry.Add(obj, value);
                    }
                    else
                    {
                        // An unknown object with newIdAllowed false gets 0 and is not stored, so
                        // callers can treat 0 as not registered.
                        value = new StrongBox<int>();
                        value.Value = 0;
                    }
                }
            }

            return value.Value;
        }

        public static void Unsubscribe(object subscriber)
        {
            if (s_shutdownInterfaceTriggered)
            {
                //when application is terminating...
                return;
            }

            int subscriberId = GetUniqueId(subscriber, false);
            // Objects that never subscribed get 0 and skip the native call entirely.
            if (subscriberId != 0)
            {
                try
                {
                    // The negated subscriber id is sent as both arguments; the local callbacks are
                    // removed only after that call returns, so an AccessViolationException skips
                    // Remove as well.
                    IntPtr ret = Lanvemex_Components_Infrastructure_EventAggFunc(IntPtr.Zero, -subscriberId, -subscriberId);
                    EventAggregatorCallback.Remove(subscriberId);
                }
                catch (AccessViolationException)
                {
                }
            }
        }

        /// <summary>
        /// Gets whether any subscriber handles messages.
        /// </summary>
        public static bool HasHandlers
        {
            get { return EventAggregatorCallback.HasCallbacks; }
        }

        public static void Check()
        {
        }

        public static void ShutdownInterface()
        {
            // Only sets the flag; it makes later Unsubscribe calls return at once and changes no
            // other method here.
            s_shutdownInterfaceTriggered = true;
        }

        public static void Publish<TMessage>(TMessage message, bool waitForCompletion = false,
                                             [CallerMemberName] string propertyName = "") where TMessage : IEventAggregatorMessage
        {
            // Without a WPF application nothing is sent, but the drain loop below still runs.
            if (Application.Current != null)
            {
                // A normal GCHandle keeps the message reachable while its pointer travels through
                // native code; the handle is freed only if it comes back from the drain loop.
                GCHandle handle = GCHandle.Alloc(message);
                // Uses the message's runtime type, so a derived message gets its own type id
                // rather than that of TMessage; MsgId is the per-instance counter value.
                int msgId = GetUniqueId(message.GetType(), true);
                // ExecuteProxy is scheduled only when the native call returns IntPtr.Zero.
                if (Lanvemex_Components_Infrastructure_EventAggFunc(GCHandle.ToIntPtr(handle), message.MsgId, msgId) == IntPtr.Zero)
                {
                    if (waitForCompletion)
                    {
                        // Invoke blocks the caller until ExecuteProxy has run on the UI thread;
                        // called from the UI thread itself, it runs inline.
                        object ret = Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                                                                           new Action(ExecuteProxy));
                    }
                    else
                    {
                        // BeginInvoke queues ExecuteProxy and returns at once, so whatever it
                        // triggers happens after Publish has returned.
                        var asyncdRet = Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                                                   new Action(ExecuteProxy));
                    }
                }
            }
            else
            {
                Log.GetLogger();
            }

            // Each non-zero pointer returned for the -1 arguments is turned back into a GCHandle
            // and freed; the first zero ends the loop.
            var subMsg = Lanvemex_Components_Infrastructure_EventAggFunc(IntPtr.Zero, -1, -1);
            while (subMsg != IntPtr.Zero)
            {
                var gchandle = GCHandle.FromIntPtr(subMsg);
                gchandle.Free();

                subMsg = Lanvemex_Components_Infrastructure_EventAggFunc(IntPtr.Zero, -1, -1);
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread when queued by Publish; being public, it can also be
        /// called directly.
        /// </summary>
        public static void ExecuteProxy()
        {
            IntPtr ret = Lanvemex_Components_Infrastructure_EventAggFunc(IntPtr.Zero, -2, -2);
        }

        /// <summary>
        /// Always asynchronous, with a fixed caller name in place of the compiler-supplied member
        /// name.
        /// </summary>
        public static void PublishCoinMsg(int coinCountAvailible)
        {
            Publish(new CoinChangedMessage(coinCountAvailible), false, "Mass-distribution");
        }

        #endregion Public

        #endregion Methods
    }
}
