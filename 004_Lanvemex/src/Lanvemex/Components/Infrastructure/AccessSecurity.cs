/*
 * Answers whether a security right is granted. It starts from a built-in set that always holds
 * InvokeCraftMode and extends it once from the first line of a file in the application-data
 * folder. IsRightGranted triggers the load lazily on first use. While the file is missing the
 * loaded flag stays unset, so each later call looks for the file again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Infrastructure
{
    [DebuggerDisplay("Code Access Security System")]
    public static class AccessSecurity
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly List<SecurityRights> _rights = new List<SecurityRights> { SecurityRights.InvokeCraftMode };

        private static bool permissionsUpdated = false;

        #endregion Fields

        #region Methods

        #region Access by controller

        [DebuggerHidden]
        public static bool IsRightGranted(SecurityRights right)
        {
            lock (_rights)
            {
                if (!permissionsUpdated)
                {
                    LoadPermissions();
                }
            }

            return _rights.Contains(right);
        }

        [DebuggerHidden]
        private static void LoadPermissions()
        {
            var accessControlPath =
                string.Concat(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                            null), @"HHMAC");

            if (File.Exists(accessControlPath))
            {
                // Only the first line counts, split on single spaces; a token grants a right only
                // if it matches an enum name exactly, case included, so "InvokeCraftMode other"
                // adds InvokeCraftMode again and ignores the second token.
                string[] data = File.ReadLines(accessControlPath).First().Split(' ');
                var rightsData = Enum.GetNames(typeof(SecurityRights)).ToList();

                foreach (string rightData in data)
                {
                    if (rightsData.Contains(rightData))
                    {
                        var right = (SecurityRights)Enum.Parse(typeof(SecurityRights), rightData);
                        _rights.Add(right);
                    }
                }

                // Set only after the file has been read, so once it exists it is read at most once
                // per process.
                permissionsUpdated = true;
            }
        }

        #endregion Access by controller

        #endregion Methods
    }
}
