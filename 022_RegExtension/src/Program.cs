/*
 * Shows a topmost waiting window, then picks one action from the first command-line argument. "SC"
 * loops on a PC/SC smartcard check until a card is recognised or the user cancels. "UNGKS" deletes
 * data folders and an update file, and "REP" deletes monitor settings files. Any other value, or
 * none, registers the explorer extension assembly: it removes an old shell command value and the
 * CLSID keys of former registrations in both registry views, runs regasm with /codebase and
 * returns its exit code. The help-install argument also configures local IIS and switches to the
 * 32-bit regasm.
 */
using Microsoft.Win32;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

[assembly: AssemblySign("52C17B41792DF32FB2860D5FF960AF9D064EA4721A7DEE7157BE0381AE4875DAEA1E1C26AEA0213FB09AA3FB59B9E810758620EE3A0BB0D52516B4DA2AE0F943")]
namespace RegExtension
{
    public static class Program
    {
        #region Public Methods

        /// <summary>
        /// The return value is the process exit code: 0 or -1 from the card check, 0 for uninstall
        /// and repair, and regasm's exit code otherwise. Only args[0] is examined, and the
        /// comparison is case-sensitive.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Both calls must come before the first form is created, because
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Show is non-modal and no message loop runs, so Update forces one immediate paint.
            // The window is never closed here and stays up until the process ends.
            WaitingWindow waitingWindow = new WaitingWindow();
            waitingWindow.Show();
            waitingWindow.Update();

            // The card check returns before any registry or registration work, so that mode
            // changes nothing except the stored serial number.
            if (args.Length != 0 && args[0] == "SC")
            {
                return CheckSmartCard();
            }
            if (args.Length != 0 && args[0] == "UNGKS")
            {
                Uninstall();
                return 0;
            }
            if (args.Length != 0 && args[0] == "REP")
            {
                Repair();
                return 0;
            }
            // "TELROZO" prepares the local help web server and then falls through to the normal
            // registration below.
            if (args.Length != 0 && args[0] == "TELROZO")
            {
                InstallLocalHelp();
            }

            // Runs on every registering path, including the help-install one, before the old class
            // keys are removed.
            PatchRegistryOfOlderVersions();

            // Class ids of former explorer extension registrations
            List<Guid> classIds = new List<Guid>
            {
                Guid.Parse("F91F3142-A639-400F-8B71-0B5F735C7D80"),
                Guid.Parse("BA788C17-63FC-431C-A2F1-4DC98880E3AA"),
                Guid.Parse("FD1C745E-B3E0-4FD2-876F-EDC83631895E"),
                Guid.Parse("9B738A62-9B7E-4E1B-9751-B9980A76F423"),
                Guid.Parse("41961D8B-6F46-4CDC-905A-7DC6B417B4E7"),
                Guid.Parse("3A703233-DA14-453E-BB56-C6192A97F615"),
                Guid.Parse("7EB4D105-DC30-4A58-B911-F4E61CBF4A6C"),
                Guid.Parse("95542A3E-808A-4A4C-96B4-73982AA801D0")
            };

            // Each former class key is removed from both the native and the Wow6432Node CLSID
            // tree. OpenSubKey yields null when a tree is absent, and DeleteSubKeyTree with false
            // does not throw when the key is already gone.
            foreach (Guid classId in classIds)
            {
                // The triple braces give literal braces around the default GUID text, e.g.
                // "{f91f3142-a639-400f-8b71-0b5f735c7d80}". The lower case still matches, because
                // registry key names are case-insensitive.
                string classKeyName = string.Format("{{{0}}}", classId);

                RegistryKey clsidKey = Registry.LocalMachine.OpenSubKey("Software\\Classes\\CLSID", true);
                if (clsidKey != null)
                {
                    clsidKey.DeleteSubKeyTree(classKeyName, false);
                    clsidKey.Close();
                }

                clsidKey = Registry.LocalMachine.OpenSubKey("Software\\Classes\\Wow6432Node\\CLSID", true);
                if (clsidKey != null)
                {
                    clsidKey.DeleteSubKeyTree(classKeyName, false);
                    clsidKey.Close();
                }
            }

            // Gives the Windows folder, e.g. "C:\Windows", from which the framework folder of
            // regasm is built.
            string windowsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            string regAsmPath;
            // "TELROZO" registers through the 32-bit framework's regasm; every other mode uses the
            // 64-bit one, so the extension lands in the matching registry view.
            if (args.Length != 0 && args[0] == "TELROZO")
            {
                regAsmPath = windowsDirectory + "\\Microsoft.NET\\Framework\\v4.0.30319\\regasm.exe";
            }
            else
            {
                regAsmPath = windowsDirectory + "\\Microsoft.NET\\Framework64\\v4.0.30319\\regasm.exe";
            }

            // Register the explorer extension assembly
            Process regAsm = new Process();
            // The DLL path is wrapped in quotes so spaces in the application directory survive.
            // ApplicationDirectory is concatenated directly, so it must end with a separator.
            // /codebase records the file location so the assembly is found outside the global
            // cache.
            regAsm.StartInfo.FileName = regAsmPath;
            regAsm.StartInfo.Verb = "runas";
            regAsm.StartInfo.Arguments = "\"" + ApplicationSettings.Directories.ApplicationDirectory + "Lanvemex.Components.Business.ExplorerExtensions.dll\" /codebase";
            regAsm.StartInfo.UseShellExecute = false;
            regAsm.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            regAsm.Start();
            // Blocking until regasm ends is what makes ExitCode readable on return.
            regAsm.WaitForExit();

            // Starts the shell only when no explorer process exists, so a running one is left
            // alone.
            if (Process.GetProcessesByName("explorer").Length == 0)
            {
                Process.Start("EXPLORER.EXE");
            }

            return regAsm.ExitCode;
        }

        #endregion

        #region Private Methods

        private static void Uninstall()
        {
            const string version = "2.3.16.0";

            try
            {
                if (Directory.Exists(ApplicationSettings.Directories.DataDirectory))
                {
                    Directory.Delete(ApplicationSettings.Directories.DataDirectory, true);
                }
                if (Directory.Exists(ApplicationSettings.Directories.LocalUserStorage))
                {
                    Directory.Delete(ApplicationSettings.Directories.LocalUserStorage, true);
                }

                string updateIni = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                updateIni = updateIni + "\\Dalranix\\TELROZO\\" + version.Substring(0, version.LastIndexOf('.'));
                updateIni += "\\update.ini";
                if (File.Exists(updateIni))
                {
                    File.Delete(updateIni);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the global monitor settings and the per-user monitor settings, each with its
        /// backup. The paths are built by plain concatenation, so both storage directories must end
        /// with a separator. The first exception silently stops the remaining deletions.
        /// </summary>
        private static void Repair()
        {
            string globalSettings = ApplicationSettings.Directories.LocalUserStorageIndepended + "MonitorGlobalSettings.xml";
            string globalSettingsBackup = ApplicationSettings.Directories.LocalUserStorageIndepended + "MonitorGlobalSettings_backup.xml";
            string settings = ApplicationSettings.Directories.LocalUserStorage + "MonitorSettings.xml";
            string settingsBackup = ApplicationSettings.Directories.LocalUserStorage + "MonitorSettings_backup.xml";

            try
            {
                if (File.Exists(globalSettings))
                {
                    File.Delete(globalSettings);
                }
                if (File.Exists(globalSettingsBackup))
                {
                    File.Delete(globalSettingsBackup);
                }
                if (File.Exists(settings))
                {
                    File.Delete(settings);
                }
                if (File.Exists(settingsBackup))
                {
                    File.Delete(settingsBackup);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tries the card once before any message appears. On success it pauses one second and
        /// returns 0. Otherwise a Retry/Cancel box repeats the attempt until Cancel, which yields
        /// -1.
        /// </summary>
        private static int CheckSmartCard()
        {
            do
            {
                if (IsLanvemexSmartcard())
                {
                    Thread.Sleep(1000);
                    return 0;
                }
            }
            while (MessageBox.Show("This installation requires a TELROZO smartcard", "Installation", MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand) == DialogResult.Retry);

            return -1;
        }

        /// <summary>
        /// True only when SmartcardConnect returns 0. The using block disposes the instance, which
        /// releases the card handle and the PC/SC context that a successful connect leaves open.
        /// </summary>
        private static bool IsLanvemexSmartcard()
        {
            using (Smartcard smartcard = new Smartcard())
            {
                uint apiErr;
                int serialNo;
                int coinsStoreValue;
                int usedSlots;
                if (smartcard.SmartcardConnect(out serialNo, out coinsStoreValue, out usedSlots, out apiErr) == 0)
                {
                    // CreateSubKey opens the per-user key for writing, or creates it first, so the
                    // serial number is stored even on a first run.
                    RegistryKey storageKey = Registry.CurrentUser.CreateSubKey("Software\\Dalranix\\Lanvemex\\Storage");
                    if (storageKey != null)
                    {
                        // An int value is stored as a DWORD, e.g. serial 66051 as 0x00010203.
                        storageKey.SetValue("SerialNr", serialNo);
                        storageKey.Close();
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drives IIS through appcmd in a fixed order: default site on port 80 at the web root, a
        /// cgi-bin virtual directory on its search folder, an allowed CGI restriction for
        /// search.cgi, a handlers unlock, then an access policy on cgi-bin. Each list-then-add pair
        /// adds only when the listing lacks its marker, so reruns do not duplicate entries. Results
        /// go to iis_init.log in the temp folder, even when IIS is not installed.
        /// </summary>
        private static void InstallLocalHelp()
        {
            StringBuilder log = new StringBuilder();
            RegistryKey inetStpKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\InetStp", false);
            if (inetStpKey == null)
            {
                log.AppendLine("# Key 'InetStp' not found");
            }
            else
            {
                string wwwRoot = inetStpKey.GetValue("PathWWWRoot") as string;
                if (string.IsNullOrEmpty(wwwRoot))
                {
                    log.AppendLine("# Value 'PathWWWRoot' not found");
                }
                else
                {
                    // Expands the variable by hand, taking the drive letter from the system
                    // directory. For example, "%SystemDrive%\inetpub\wwwroot" with system
                    // directory "C:\Windows\system32" becomes "C:\inetpub\wwwroot".
                    wwwRoot = wwwRoot.Replace("%SystemDrive%", Environment.SystemDirectory.First().ToString() + ":");
                    // Quotes are stripped because the path is later wrapped in quotes inside
                    // appcmd arguments.
                    wwwRoot = wwwRoot.Replace("\"", string.Empty);
                    log.AppendLine("* ISS root: " + wwwRoot);

                    string output;

                    // Default web site
                    if (RunAppCmd(log, "list site \"Default Web Site\"", ProcessWindowStyle.Hidden, out output))
                    {
                        // An existing site appears in the listing with an "id:" field, so its
                        // absence triggers the add. An ERROR reply to the listing skips both
                        // branches.
                        if (!output.Contains("id:"))
                        {
                            if (RunAppCmd(log, "add site /name:\"Default Web Site\" /bindings:\"http/*:80:\" /physicalPath:\"" + wwwRoot + "\"", ProcessWindowStyle.Hidden, out output))
                            {
                                log.AppendLine("* ISS default site created");
                            }
                        }
                        else
                        {
                            log.AppendLine("* ISS default site already exists");
                        }
                    }

                    // Virtual directory of the search engine
                    if (RunAppCmd(log, "list vdir", ProcessWindowStyle.Hidden, out output))
                    {
                        // A plain substring test on the whole listing, so any virtual directory
                        // whose text contains cgi-bin counts as present.
                        if (!output.Contains("cgi-bin"))
                        {
                            if (RunAppCmd(log, "add vdir /app.name:\"Default Web Site/\" /path:/cgi-bin /physicalPath:\"" + wwwRoot + "\\search\"", ProcessWindowStyle.Normal, out output))
                            {
                                log.AppendLine("* VDIR cgi-bin created");
                            }
                        }
                        else
                        {
                            log.AppendLine("* VDIR cgi-bin already exists");
                        }
                    }

                    // Allow the search CGI
                    if (RunAppCmd(log, "list  config -section:isapiCgiRestriction", ProcessWindowStyle.Normal, out output))
                    {
                        // Looks for the description given by the add below, so an entry created by
                        // an earlier run is recognised.
                        if (!output.Contains("ZoomSearcherCGI"))
                        {
                            if (RunAppCmd(log, "set config -section:isapiCgiRestriction /+[path='" + wwwRoot + "\\search\\search.cgi',allowed='true',description='ZoomSearcherCGI']", ProcessWindowStyle.Normal, out output))
                            {
                                log.AppendLine("* isapiCgiRestriction set successfully");
                            }
                        }
                        else
                        {
                            log.AppendLine("* isapiCgiRestriction already set");
                        }
                    }

                    // Runs before the cgi-bin handlers setting so that setting can be written at
                    // site level.
                    if (RunAppCmd(log, "unlock config /section:system.webServer/handlers", ProcessWindowStyle.Normal, out output))
                    {
                        log.AppendLine("* Unlock config done");
                    }

                    if (RunAppCmd(log, "set config \"Default Web Site/cgi-bin\" /section:handlers -accessPolicy:\"Read,Script,Execute\"", ProcessWindowStyle.Normal, out output))
                    {
                        log.AppendLine("* Policy set successfull");
                    }
                }
            }

            // Overwrites any previous log, including when IIS was not found and the log holds a
            // single line.
            File.WriteAllText(Path.GetTempPath() + "iis_init.log", log.ToString());
        }

        /// <summary>Runs the IIS command line tool and logs its reply on error</summary>
        /// <returns>false if the tool answered with an error</returns>
        private static bool RunAppCmd(StringBuilder log, string arguments, ProcessWindowStyle windowStyle, out string output)
        {
            // Success depends only on whether the reply text starts with ERROR; the exit code is
            // never read.
            Process appCmd = new Process();
            appCmd.StartInfo.FileName = Environment.SystemDirectory + "\\inetsrv\\appcmd.exe";
            appCmd.StartInfo.Arguments = arguments;
            appCmd.StartInfo.UseShellExecute = false;
            appCmd.StartInfo.WindowStyle = windowStyle;
            appCmd.StartInfo.RedirectStandardOutput = true;
            appCmd.Start();
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // block appcmd while this process waits.
            output = appCmd.StandardOutput.ReadToEnd();
            appCmd.WaitForExit();

            if (output.StartsWith("ERROR"))
            {
                log.AppendLine(">" + arguments);
                log.AppendLine("<" + output);
                log.AppendLine();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the open-command key of an older file class and, when it holds any values, deletes
        /// the value named "command", leaving the default value in place. Missing rights or other
        /// errors are swallowed.
        /// </summary>
        private static void PatchRegistryOfOlderVersions()
        {
            try
            {
                RegistryKey commandKey = Registry.ClassesRoot.OpenSubKey("Telrozo.Dalranix Grading Shapes\\shell\\open\\command", true);
                if (commandKey != null)
                {
                    if (commandKey.ValueCount > 0)
                    {
                        commandKey.DeleteValue("command", false);
                    }
                    commandKey.Close();
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}

namespace System
{
    /// <summary>
    /// Assembly-level attribute that keeps the string passed to it at the top of Program.cs and
    /// exposes it unchanged through the read-only Sign property.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblySignAttribute : Attribute
    {
        #region Private Fields

        private readonly string sign;

        #endregion

        #region Public Constructors

        public AssemblySignAttribute(string sign)
        {
            this.sign = sign;
        }

        #endregion

        #region Public Properties

        public string Sign
        {
            get { return this.sign; }
        }

        #endregion
    }
}

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Keeps one PC/SC context handle and at most one card handle. SmartcardConnect opens both,
    /// SmartcardTransmit, SmartcardCharge's command and SmartcardPing use the card handle, and
    /// SmartcardDisconnect, Dispose or the finalizer release both. Zero marks a handle as not open.
    /// </summary>
    internal sealed class Smartcard : IDisposable
    {
        #region Constructors and Destructor

        /// <summary>
        /// Releases native handles when the object is collected without Dispose having been called.
        /// </summary>
        ~Smartcard()
        {
            this.Dispose(false);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose has already freed the handles, so the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Reads the smart card data via PC/SC API
        /// </summary>
        /// <param name="smartcardSerialNo">Serial number of the smartcard</param>
        /// <param name="coinsStoreValue">Stored Coins in Melnoro Storage</param>
        /// <param name="usedSlots">Number of used slots</param>
        /// <param name="apiErr">Respective PC/SC API error code on error</param>
        /// <returns>0=ok, 1..10=connect step failed, -1=no matching smartcard, -2=exception</returns>
        internal int SmartcardConnect(out int smartcardSerialNo, out int coinsStoreValue, out int usedSlots, out uint apiErr)
        {
            // Outputs are preset so every early return leaves defined values: serial 0, and
            // int.MinValue for coins and slots until they are read.
            apiErr = 0;
            smartcardSerialNo = 0;
            coinsStoreValue = int.MinValue;
            usedSlots = int.MinValue;

            // Closing first keeps a repeated connect from leaking the handles of the previous one.
            this.SmartcardDisconnect();

            try
            {
                uint apiError;

                // Open a new PC/SC session, system scope first (2), then user scope (0)
                apiErr = apiError = Smartcard.SCardEstablishContext(2, IntPtr.Zero, IntPtr.Zero, out this.hSmartcardContext);
                // Returns 1 only when both scopes fail; apiErr then holds the second failure code.
                if (apiError != 0)
                {
                    apiErr = apiError = Smartcard.SCardEstablishContext(0, IntPtr.Zero, IntPtr.Zero, out this.hSmartcardContext);
                    if (apiError != 0)
                    {
                        return 1;
                    }
                }

                // Read multi string of reader names, separated by '\0', terminated by '\0\0':
                // the first call returns the needed length, the second one the names
                uint cchReaders = 0;
                // With a null buffer the call only reports the needed length in characters,
                // including all terminators.
                apiErr = apiError = Smartcard.SCardListReadersW(this.hSmartcardContext, null, null, ref cchReaders);
                if (apiError != 0)
                {
                    return 2;
                }
                // One spare character guarantees a terminating zero even when the reported length
                // fills the array exactly.
                char[] mszReaders = new char[cchReaders + 1];
                apiErr = apiError = Smartcard.SCardListReadersW(this.hSmartcardContext, null, mszReaders, ref cchReaders);
                if (apiError != 0)
                {
                    return 3;
                }

                // Convert the multi string to a string array
                string[] readers = (new string(mszReaders)).TrimEnd('\0').Split('\0');
                if (readers.Length == 0)
                {
                    return 4;
                }

                // Collect all available terminals information
                SCARD_READERSTATE[] terminals = new SCARD_READERSTATE[readers.Length];
                // Each reader is briefly connected shared with protocol T1, and the handle is
                // released at once with disposition 0, which leaves the card in place. Connect
                // failures are ignored.
                for (int i = 0; i < readers.Length; i++)
                {
                    terminals[i].SzReader = readers[i];
                    terminals[i].PvUserData = IntPtr.Zero;
                    terminals[i].DwCurrentState = 0;
                    terminals[i].DwEventState = 0;
                    terminals[i].CbAtr = 0;
                    // Must be exactly 36 bytes to match SizeConst, or marshaling the inline ATR
                    // array fails.
                    terminals[i].RgbAtr = new byte[36];

                    // Shortly connect (shared, protocol T1) to the card in reader i
                    IntPtr connectedCard;
                    uint activeProtocol;
                    if (Smartcard.SCardConnectW(this.hSmartcardContext, terminals[i].SzReader, 2, 2, out connectedCard, out activeProtocol) == 0)
                    {
                        Smartcard.SCardDisconnect(connectedCard, 0);
                    }
                }
                // A timeout of 0 returns the current state of every reader at once, filling CbAtr
                // and RgbAtr.
                apiErr = apiError = Smartcard.SCardGetStatusChangeW(this.hSmartcardContext, 0, terminals, readers.Length);
                if (apiError != 0)
                {
                    return 5;
                }

                // Identify the wanted smartcard by its Answer-To-Reset (ATR)
                foreach (var terminal in terminals)
                {
                    // The whole 36-byte buffer is read as ASCII and searched for the marker. Only
                    // the first matching terminal is used; later readers are not examined.
                    string atrStr = (new ASCIIEncoding()).GetString(terminal.RgbAtr);
                    if (atrStr.Contains("STOLLM1TELROZO1"))
                    {
                        // Get access to selected terminal's smart card with which we want to communicate
                        uint activeProtocol;
                        // This handle is kept in the field that SmartcardTransmit uses. A failure
                        // here returns 6, the same code as a failed first select.
                        apiErr = apiError = Smartcard.SCardConnectW(this.hSmartcardContext, terminal.SzReader,
                            2, 2, out this.hSmartcard, out activeProtocol);
                        if (apiError != 0)
                        {
                            return 6;
                        }

                        // Select application "DefaultApp"
                        ushort sw1sw2;
                        // Each command below must answer with status 0x9000. Every failure
                        // disconnects both handles and returns its own code from 6 to 10.
                        List<byte> sendBuf = new List<byte>(new byte[] { 0xC0, 0xA0, 0x00, 0x00, 0x0B, 0x5C, 0x44, 0x65, 0x66, 0x61, 0x75, 0x6C, 0x74, 0x41, 0x70, 0x70 });
                        List<byte> recvBuf;
                        this.SmartcardTransmit(sendBuf, out recvBuf, out sw1sw2);
                        if (sw1sw2 != 0x9000)
                        {
                            this.SmartcardDisconnect();
                            return 6;
                        }

                        // Read card identification
                        sendBuf = new List<byte>(new byte[] { 0xC0, 0x0E, 0x00, 0x02, 0x00 });
                        this.SmartcardTransmit(sendBuf, out recvBuf, out sw1sw2);
                        if (sw1sw2 != 0x9000)
                        {
                            this.SmartcardDisconnect();
                            return 7;
                        }
                        // The reply must begin with the expected header text and have bytes 10 to
                        // 12 equal to 0, 1 and 5. A reply shorter than 9 bytes makes GetRange
                        // throw, which the catch turns into -2.
                        if (Encoding.ASCII.GetString(recvBuf.GetRange(0, 9).ToArray()) != "<$Dalranix$>" ||
                            recvBuf[10] != 0 || recvBuf[11] != 1 || recvBuf[12] != 5)
                        {
                            this.SmartcardDisconnect();
                            return 8;
                        }
                        // Return smartcard serial number so caller can identify different smartcards
                        smartcardSerialNo = recvBuf[18] * 65536 * 256 + recvBuf[19] * 65536 + recvBuf[20] * 256 + recvBuf[21];

                        // Select application "\App2\Charge"
                        sendBuf = new List<byte>(new byte[] { 0xC0, 0xA0, 0x00, 0x00, 0x0C, 0x5C, 0x41, 0x70, 0x70, 0x32, 0x5C, 0x43, 0x68, 0x61, 0x72, 0x67, 0x65 });
                        this.SmartcardTransmit(sendBuf, out recvBuf, out sw1sw2);
                        if (sw1sw2 != 0x9000)
                        {
                            this.SmartcardDisconnect();
                            return 9;
                        }

                        // Query stored coin value and used slots
                        sendBuf = new List<byte>(new byte[] { 0xA3, 0x01, 0x00, 0x00, 0x05, 0x42, 0x02, 0x42, 0x11, 0x42, 0x05 });
                        this.SmartcardTransmit(sendBuf, out recvBuf, out sw1sw2);
                        // The reply must carry exactly five data bytes: four for the coin value
                        // and one for the slot count.
                        if (sw1sw2 != 0x9000 || recvBuf.Count != 5)
                        {
                            this.SmartcardDisconnect();
                            return 10;
                        }

                        // Same big-endian layout as the serial number. usedSlots is a single byte,
                        // 0 to 255.
                        coinsStoreValue = recvBuf[0] * 65536 * 256 + recvBuf[1] * 65536 + recvBuf[2] * 256 + recvBuf[3];
                        usedSlots = recvBuf[4];
                        // Both handles stay open on success, for SmartcardCharge, SmartcardPing or
                        // a later Dispose.
                        return 0;
                    }
                }
                // No matching smartcard found
                return -1;
            }
            catch
            {
                // Releases any handle opened before the exception and reports -2, even when the
                // error came from a native call.
                this.SmartcardDisconnect();
                return -2;
            }
        }

        /// <summary>
        /// Decodes a typed code of 108 base-35 symbols, in nine parts of 12, into bytes while
        /// checking per-part and overall checksums. overallChkSumErr is only ever set to true, so
        /// the caller must pass false. A full pass yields 9*7-3 = 60 bytes, matching the 0x3C
        /// length in SmartcardCharge. An overall mismatch yields an empty list, and each failed
        /// part leaves out its 7 bytes.
        /// </summary>
        internal List<byte> AsciiChargeCmdToBin(ref bool overallChkSumErr,
            out bool[] partChkSumErr, string sSrc)
        {
            List<byte> outList = new List<byte>();
            List<byte> charge = new List<byte>();

            // 9 parts of 12 digits
            partChkSumErr = new bool[9];

            sSrc = sSrc.ToLower();
            // Letter o is read as zero, and z takes the place of o's value. For example, "z"
            // becomes 'o', worth 'o'-'a'+10 = 24. Characters other than digits and letters, such
            // as dashes, are skipped.
            sSrc = sSrc.Replace('o', '0').Replace('z', 'o');
            foreach (char c in sSrc)
            {
                if (c >= '0' && c <= '9')
                    outList.Add((byte)(c - '0'));
                if (c >= 'a' && c <= 'z')
                    outList.Add((byte)(c - 'a' + 10));
            }

            // Short input is padded with '#', value 35, and flagged as an error. Symbols after the
            // 108th are ignored.
            while (outList.Count < 9 * 12)
            {
                overallChkSumErr = true;
                outList.Add((byte)'#');
            }

            // Symbols 103 to 106 lie inside the last part and hold the overall value, least
            // significant first; e.g. 1, 2, 0, 0 gives 1 + 2*35 = 71. They are zeroed afterwards
            // so the last part's value excludes them.
            int newValCalc = outList[103] + outList[104] * 35 +
                outList[105] * 35 * 35 + outList[106] * 35 * 35 * 35;

            outList[103] = outList[104] = outList[105] = outList[106] = 0;

            int newCalc = 0;

            // Base 35 digits, checksum digit at the end of each part
            for (int i = 0; i < 9 * 12; i += 12)
            {
                // Symbols 10 down to 0 form the value, with symbol 10 most significant; symbol 11
                // is the part's check digit.
                byte[] calc = outList.GetRange(i, 12).ToArray();

                UInt64 value = 0L;
                for (int digits = 11 - 1; digits >= 0; digits--)
                    value = value * 35 + calc[digits];

                // For example, value 100 gives 100 % 97 = 3, then 3 % 35 = 3, which must equal
                // symbol 11.
                int pingNo = (int)((value % 97) % 35);

                // Folds every part's value, valid or not, into a running sum that stays below
                // 1500619; the result is compared with the overall value afterwards.
                newCalc = (newCalc * 37 + (int)(value % 99991)) % 1500619;
                // True only for i = 96, the ninth part.
                if ((i - 12 + 12) / 12 == 8)  //Last part checksum includes the overall value
                    pingNo = (pingNo + newValCalc) % 35;
                if (calc[11] != pingNo)
                {
                    partChkSumErr[(i / 12)] = true;
                    overallChkSumErr = true;
                }
                else
                {
                    // Keeps the 7 low-order bytes of the value, least significant first, on either
                    // byte order.
                    if (BitConverter.IsLittleEndian)
                        charge.AddRange(BitConverter.GetBytes((UInt64)value).ToList().GetRange(0, 7));
                    else
                        charge.AddRange(BitConverter.GetBytes((UInt64)value).Reverse().ToList().GetRange(0, 7));  //big endian <-> little endian
                }
            }

            // An overall mismatch discards every decoded byte, even when all parts passed.
            if (newCalc != newValCalc)
            { //Overall checksum test
                overallChkSumErr = true;
                charge.Clear();
            }
            else
            {
                // Drops the final three bytes, e.g. 63 bytes from nine parts become 60.
                charge.RemoveAt(charge.Count - 1);
                charge.RemoveAt(charge.Count - 1);
                charge.RemoveAt(charge.Count - 1);
            }
            return charge;
        }

        /// <summary>Sends charge command to smartcard</summary>
        /// <param name="insertCoinData">Bytes to send</param>
        /// <param name="errDesc">Error dump of smartcard communication</param>
        /// <returns>Charge result</returns>
        internal SmartcardChargeError SmartcardCharge(List<byte> insertCoinData, out string errDesc)
        {
            // Open smartcard connection
            int serno;
            int coinsval;
            int slotsUsed;
            uint pcscError;
            int state = this.SmartcardConnect(out serno, out coinsval, out slotsUsed, out pcscError);
            if (state != 0)
            {
                errDesc = "PcScErr=" + pcscError + " errState=" + state;
                return SmartcardChargeError.Connect;
            }

            // Charge Storage -> A3 00 00 00 3C <data> 7F
            ushort sw1sw2;
            List<byte> recvBuf;
            List<byte> cmdBuf = new List<byte>(new byte[] { 0xA3, 0x00, 00, 00, 0x3C });
            // insertCoinData must hold 60 bytes to agree with the 0x3C length byte;
            // AsciiChargeCmdToBin produces exactly that on success.
            cmdBuf = cmdBuf.Concat(insertCoinData).ToList();
            cmdBuf.Add(0x7F);
            pcscError = this.SmartcardTransmit(cmdBuf, out recvBuf, out sw1sw2);
            // The status word is written in lower-case hex, e.g. 0x6FFB becomes "sw=H6ffb".
            errDesc = "PcScErr=" + pcscError + " sw=H" + Convert.ToString(sw1sw2, 16);

            recvBuf.Add(0x34);    // 4*
            recvBuf.Add(0x2A);    // 2*
            if (recvBuf.Count != 0)
            {
                errDesc += " dat=" + BitConverter.ToString(recvBuf.ToArray(), 0);
            }

            // 0x6FF0 to 0x6FF3 mean a signature error. 0x6FFC, 0x6FFD, any unknown code and 0 from
            // a failed transmit map to Internal.
            switch (sw1sw2)
            {
                case 0x6FF0:
                    return SmartcardChargeError.Signature;

                case 0x6FF1:
                    return SmartcardChargeError.Signature;

                case 0x6FF2:
                    return SmartcardChargeError.Signature;

                case 0x6FF3:
                    return SmartcardChargeError.Signature;

                case 0x6FFA:
                    return SmartcardChargeError.CardId;

                case 0x6FFB:  // Account used
                    return SmartcardChargeError.Used;

                case 0x6FFE:
                    return SmartcardChargeError.LessCoinCapacity;

                case 0x6FFC:
                case 0x6FFD:
                    return SmartcardChargeError.Internal;

                default:
                    if (sw1sw2 == 0x9000)  // no error
                    {
                        errDesc = String.Empty;
                        return SmartcardChargeError.Success;
                    }
                    return SmartcardChargeError.Internal;
            }
        }

        /// <summary>Closes smartcard connection</summary>
        internal void SmartcardDisconnect()
        {
            // Close smartcard connections, there is max one possible
            if (this.hSmartcard != IntPtr.Zero)
            {
                // Handles are reset to zero, so repeated calls, including from Dispose, release
                // nothing twice.
                Smartcard.SCardDisconnect(this.hSmartcard, 0);
                this.hSmartcard = IntPtr.Zero;
            }

            // Release the PC/SC context
            if (this.hSmartcardContext != IntPtr.Zero)
            {
                Smartcard.SCardReleaseContext(this.hSmartcardContext);
                this.hSmartcardContext = IntPtr.Zero;
            }
        }

        /// <summary>Checks if smartcard is still present</summary>
        internal bool SmartcardPing()
        {
            // Query stored coin value and used slots: A3 01 00 00 05 42 02 42 11 42 05
            ushort sw1sw2;
            List<byte> recvBuf;
            List<byte> sendBuf = new List<byte>(new byte[] { 0xA3, 0x01, 00, 00, 05, 0x42, 0x02, 0x42, 0x11, 0x42, 0x05 });
            // Needs the card handle from a successful SmartcardConnect. A failed ping also
            // releases the context, so the next use must connect again.
            this.SmartcardTransmit(sendBuf, out recvBuf, out sw1sw2);
            if (sw1sw2 != 0x9000 || recvBuf.Count != 5)
            {
                this.SmartcardDisconnect();
                return false;
            }

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Retrieves the address of g_rgSCardT1Pci from Winscard.dll
        /// </summary>
        private static IntPtr GetPciT1()
        {
            // Returns the exported T1 protocol control block that SCardTransmit takes. FreeLibrary
            // only drops the reference taken here; winscard is already loaded by the earlier
            // P/Invoke calls.
            IntPtr hDLL = LoadLibrary("Winscard.dll");
            IntPtr hPCI_T1 = GetProcAddress(hDLL, "g_rgSCardT1Pci");
            FreeLibrary(hDLL);
            return hPCI_T1;
        }

        /// <summary>
        /// Both the Dispose and finalizer paths disconnect, since the handles are unmanaged.
        /// isDisposed keeps a second call from doing anything.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                this.SmartcardDisconnect();  // Close any open connections

                this.isDisposed = true;
            }
        }

        /// <summary>Sends data to &amp; receives data from smartcard</summary>
        /// <param name="sendBuf">Bytes to send</param>
        /// <param name="recvBuf">Received bytes without SW1SW2 (255 Bytes maximum)</param>
        /// <param name="sw1sw2">Return status, SW1 * 256 + SW2</param>
        /// <returns>PC/SC API return code</returns>
        private uint SmartcardTransmit(List<byte> sendBuf, out List<byte> recvBuf, out ushort sw1sw2)
        {
            // retSize goes in as the buffer capacity and comes back as the received length. A
            // reply over 255 bytes makes the call fail.
            int retSize = 255;
            byte[] recvData = new byte[retSize];
            byte[] sendData = sendBuf.ToArray();
            int sendLen = sendData.Length;
            uint testvalue = Smartcard.SCardTransmit(this.hSmartcard, Smartcard.GetPciT1(), sendData, sendLen, IntPtr.Zero, recvData, ref retSize);
            if (testvalue == 0 && retSize >= 2)
            {
                recvBuf = recvData.ToList();
                // For example, a reply of five data bytes plus 90 00 gives retSize 7, status
                // 0x90*256 + 0x00 = 0x9000, and a recvBuf of the first five bytes.
                sw1sw2 = (ushort)((ushort)recvData[retSize - 2] * 256 + recvData[retSize - 1]);
                recvBuf = recvBuf.GetRange(0, retSize - 2);     // Removes sw1 and sw2 bytes
                return testvalue;
            }
            // A failed call or a reply under two bytes gives an empty buffer and status 0, which
            // no caller treats as success.
            recvBuf = new List<byte>();
            sw1sw2 = 0;
            return testvalue;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Set once Dispose has run, so later calls do nothing.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// Set by SCardEstablishContext in SmartcardConnect; zero means no context is open.
        /// </summary>
        private IntPtr hSmartcardContext = IntPtr.Zero;
        /// <summary>
        /// Set by the second SCardConnectW in SmartcardConnect and used by every transmit.
        /// </summary>
        private IntPtr hSmartcard = IntPtr.Zero;

        #endregion

        #region Private structs

        /// <summary>
        /// Field order, Unicode strings and the 36-byte inline ATR must match the native reader
        /// state layout, or SCardGetStatusChangeW reads the array wrongly.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SCARD_READERSTATE
        {
            //! Reader name to be used to open a connection
            [MarshalAsAttribute(UnmanagedType.LPTStr)]
            internal string SzReader;

            //! User defined data associated with the reader
            internal IntPtr PvUserData;

            //! Current state of the reader, as set by the application
            internal int DwCurrentState;

            //! Reader state as known by the service
            internal int DwEventState;

            //! ATR length
            internal int CbAtr;

            //! The reader's ATR
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 36)]
            internal byte[] RgbAtr;
        }

        #endregion

        #region Private imports

        /// <summary>
        /// Every winscard import returns 0 on success and a PC/SC error code otherwise.
        /// </summary>
        [DllImport("WinScard.dll", EntryPoint = "SCardEstablishContext")]
        private static extern uint SCardEstablishContext(uint dwScope, IntPtr res1, IntPtr res2, out IntPtr phContext);

        [DllImport("WinScard.dll", EntryPoint = "SCardReleaseContext")]
        private static extern uint SCardReleaseContext(IntPtr phContext);

        [DllImport("WinScard.dll", EntryPoint = "SCardListReadersW", CharSet = CharSet.Unicode)]
        private static extern uint SCardListReadersW(IntPtr hContext, char[] mszGroups, char[] mszReaders, ref uint pcchReaders);

        [DllImport("winscard.dll", EntryPoint = "SCardGetStatusChangeW", CharSet = CharSet.Unicode)]
        private static extern uint SCardGetStatusChangeW(IntPtr hContext, int dwTimeout, [In, Out] SCARD_READERSTATE[] rgReaderStates, int cReaders);

        [DllImport("winscard.dll", EntryPoint = "SCardConnectW", CharSet = CharSet.Unicode)]
        private static extern uint SCardConnectW(IntPtr hContext, [MarshalAs(UnmanagedType.LPTStr)] string szReader, uint dwShareMode, uint dwPreferredProtocols, out IntPtr hCard, out uint pdwActiveProtocol);

        [DllImport("winscard.dll", EntryPoint = "SCardDisconnect")]
        private static extern uint SCardDisconnect(IntPtr hCard, int disposition);

        [DllImport("winscard.dll", EntryPoint = "SCardTransmit")]
        private static extern uint SCardTransmit(IntPtr hCard, IntPtr pioSendPci, byte[] pbSendBuffer, int cbSendLength, IntPtr pioRecvPci, byte[] pbRecvBuffer, ref int pcbRecvLength);

        /// <summary>
        /// Used only by GetPciT1 to look up an exported data symbol.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        private static extern void FreeLibrary(IntPtr handle);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        private static extern IntPtr GetProcAddress(IntPtr handle, string procName);

        #endregion
    }
}
