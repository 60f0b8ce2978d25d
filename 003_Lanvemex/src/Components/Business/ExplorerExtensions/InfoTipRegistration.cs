using System;
using Microsoft.Win32;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
    /// <summary>
    /// Registers an info-tip handler for a file extension: the shell looks for the handler's class id
    /// under HKCR\&lt;extension&gt;\shellex\{IID of IQueryInfo}.
    /// </summary>
    internal static class InfoTipRegistration
    {
        private static readonly string ShellexKey = "shellex\\" + typeof(IQueryInfo).GUID.ToString("B");

        internal static void RegisterCOMClassAsInfoTip(Guid clsid, string extension)
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(extension + "\\" + ShellexKey))
            {
                key.SetValue(null, clsid.ToString("B"));
            }
        }

        internal static void UnregisterCOMClassAsInfoTip(string extension)
        {
            Registry.ClassesRoot.DeleteSubKeyTree(extension + "\\" + ShellexKey, false);
        }
    }
}
