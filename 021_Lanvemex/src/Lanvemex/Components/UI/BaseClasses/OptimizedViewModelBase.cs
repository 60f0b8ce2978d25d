/*
 * Keeps property values in a concurrent dictionary keyed by the calling member's name. Derived
 * view models read through Get and write through Set, and Set raises OnPropertyChanged unless the
 * stored reference is unchanged.
 */
using Lanvemex.Components.UI.BaseClasses;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Lanvemex.Components.UI.BaseClasses
{
    public abstract class OptimizedViewModelBase : ViewModelBase
    {
        readonly ConcurrentDictionary<string, object> values;

        protected OptimizedViewModelBase()
        {
            values = new ConcurrentDictionary<string, object>();
        }
        /// <summary>
        /// A name that was never set returns default(T); a stored value of an incompatible type
        /// throws on the cast.
        /// </summary>
        protected T Get<T>([CallerMemberName] string name = "")
        {
            if (values.ContainsKey(name))
                return (T)values[name];
            else
                return default(T);
        }
        protected bool Set<T>(T value, [CallerMemberName] string name = "")
        {
            // Object reference comparison: both null, or the same object, returns false without
            // notifying; a boxed value type is a new object each time and never matches.
            if (values.ContainsKey(name))
                if (values[name] == (object)value)
                    return false;
            values.AddOrUpdate(name, value, (_, __) => value);
            OnPropertyChanged(name);
            return true;
        }
        protected virtual void RaiseOnPropertyChanged(string name)
        {
            OnPropertyChanged(name);
        }
    }
}
