using System;
using Microsoft.Win32;
using A;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
    /// <summary>
    /// Description of RegistrationHelper.
    /// </summary>
    internal sealed class RegistrationHelper
    {
        /// <summary>
        /// Registers an in-proc server with the specified CLSID.
        /// </summary>
        public static void Register(Guid clsid, string name)
        {
            // sanity check
            if (clsid == Guid.Empty)
                throw new ArgumentException(StringTable.Get(2104));

            // A null or empty name would resolve to the parent key path, so it is rejected before
            // any registry access.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException(StringTable.Get(2151));

            // open the HKCR or HKLM as appropriate
            RegistryKey baseKey = ZK.J() ? NK.J(RegistryHive.Users, RegistryView.Default) : NK.J(RegistryHive.ClassesRoot, RegistryView.Default);

            // If the hive cannot be opened, nothing is written and no error is raised.
            if (baseKey != null)
            {
                // create the HKCR\CLSID\{guid} key to hold the GUID
                string keyPath = XK.J(StringTable.Get(2220), name);
                // Creates the key under the name, or opens it if it already exists.
                var clsidKey = TK.J(baseKey, keyPath);

                if (clsidKey != null)
                {
                    // Writes the key's default value, built from the CLSID, so the server can be
                    // located by name.
                    YK.J(clsidKey, null, RK.J(ref clsid, StringTable.Get(2325)));
                    // The subkey is closed before the base key.
                    RQ.J(clsidKey);
                }

                // The base key is closed whether or not the subkey could be created.
                JK.J(baseKey);
            }
        }

        /// <summary>
        /// Unregisters the server.
        /// </summary>
        public static void Unregister(string name)
        {
            // sanity check
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException(StringTable.Get(2151));

            // open HKCR or HKLM as appropriate
            RegistryKey baseKey = ZK.J() ? NK.J(RegistryHive.Users, RegistryView.Default) : NK.J(RegistryHive.ClassesRoot, RegistryView.Default);

            if (baseKey != null)
            {
                // delete the key recursively
                string keyPath = XK.J(StringTable.Get(2220), name);
                // Deletes the whole subtree under the name. The flag passed here controls the
                // behaviour when the key is missing.
                SK.J(baseKey, keyPath, true);
                JK.J(baseKey);
            }
        }
    }
}
