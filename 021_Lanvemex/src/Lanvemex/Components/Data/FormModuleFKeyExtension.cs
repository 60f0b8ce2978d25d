/*
 * Keeps a process-wide map from 16-bit keys to form module kinds, guarded by a lock on the map
 * itself, so registration, removal and lookup can run from several threads.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data
{
    public static class FormModuleFKeyExtension
    {
        /// <summary>
        /// Lookups, additions and removals lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<ushort, FormModuleKind> mFormModules = new Dictionary<ushort,FormModuleKind>();

        public static FormModuleKind GetFormModuleKind(this FKey16 key)
        { 
            FormModuleKind aFormModKind;
            // The lookup uses the key reduced to its CoreStyleMask bits.
            Key16 aRef = (Key16)(key.Key & mFormModuleFKeyConstants.CoreStyleMask);
            lock (mFormModules)
            {
                if (mFormModules.TryGetValue(aRef.Key, out aFormModKind))
                { return aFormModKind; }
            }
            // A key that has not been registered yields Undefined.
            return FormModuleKind.Undefined;
        }

        internal static void AddFormModuleKind(this FKey16 keyref, FormModuleKind fmoduleKind)
        {
            lock (mFormModules)
            {
                // Dictionary.Add throws if the key is already present, so a key must be deleted
                // before it can be registered again.
                mFormModules.Add(keyref.Key, fmoduleKind);
            }
        }

        internal static void DeleteFromFormModuleKind(this FKey16 keyref)
        {
            lock (mFormModules)
            {
                // Removing a key that was never added does nothing.
                if (mFormModules.ContainsKey(keyref.Key))
                { bool strTrue = mFormModules.Remove(keyref.Key); }
            }
        }
    }
}
