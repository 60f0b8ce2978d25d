/*
 * Wraps a dictionary so that reading a missing key returns null instead of throwing, and writing
 * any key replaces or adds its entry; the class constraint on the value type lets null mean
 * "absent".
 */
using System.Collections.Generic;

namespace Lanvemex.Infrastructure.Datastructures
{
    /// <summary>
    /// Auto Dictionaries are just dictionaries that always return an
    /// object if key access is used.
    /// </summary>
    public class AutoDictionary<T1, T2> : Dictionary<T1, T2> 
                                          where T2 : class
    {
        public AutoDictionary() : base()
        {

        }

        /// <summary>
        /// This indexer hides the base one, so code that holds the object as a plain Dictionary
        /// still gets the throwing base indexer.
        /// </summary>
        public new T2 this[T1 index]
        {
            get
            {
                T2 val = null;
                if(base.TryGetValue(index, out val))
                {
                    return val;
                }
                else
                {
                    // A key stored with a null value also lands here, so the two cases look the
                    // same.
                    return null;
                }
            }
            set
            {
                if (base.ContainsKey(index))
                {
                    base[index] = value;
                }
                else
                {
                    base.Add(index, value);
                }
            }
        }
    }
}
