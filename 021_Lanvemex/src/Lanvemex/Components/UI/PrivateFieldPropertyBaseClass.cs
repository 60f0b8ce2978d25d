/*
 * Backs properties either with a per-instance dictionary keyed by the calling property's name or
 * by reflection on the same-named public property of another object. The Set methods report
 * whether a value was stored, so callers can raise change notifications only then.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Lanvemex.Components.UI
{
	public abstract class PrivateFieldPropertyBaseClass
	{
		private readonly ConcurrentDictionary<string, object> _propretyValues;

		protected PrivateFieldPropertyBaseClass()
		{
			_propretyValues = new ConcurrentDictionary<string, object>();
		}

		protected T Get<T>(object referenceObject, [CallerMemberName] string name = "")
		{
			PropertyInfo property = referenceObject.GetType().GetProperty(name);
			if (property != null)
			{
				return (T)property.GetValue(referenceObject);
			}
			return default(T);
		}

		protected T Get<T>([CallerMemberName] string name = "")
		{
			if (_propretyValues.ContainsKey(name))
			{
				return (T)_propretyValues[name];
			}
			return default(T);
		}

		protected bool Set<T>(T value, [CallerMemberName] string name = "")
		{
			// The stored value is compared by reference, not with Equals.
			if (_propretyValues.ContainsKey(name) && (_propretyValues[name] == (object)value))
			{
				return false;
			}
			_propretyValues[name] = value;
			return true;
		}

		protected bool Set<T>(object referenceObject, T value, [CallerMemberName] string name = "")
		{
			PropertyInfo property = referenceObject.GetType().GetProperty(name);
			if (property == null)
			{
				return false;
			}
			// Uses object.Equals, so an equal value leaves the target untouched and returns false.
			if (Equals((T)property.GetValue(referenceObject), value))
			{
				return false;
			}
			property.SetValue(referenceObject, value);
			return true;
		}
	}
}
