/*
 * Backs an error dialog that shows an exception and lets the user copy it, save a report to a
 * file, or send it by mail through the Simple MAPI call MAPISendMail. InitializeData must run
 * first: it records the exception and whether it is fatal, captures the main window as an image,
 * writes an event log entry and asks the top-level data presenter to save its data. For fatal
 * errors the image and saved data are handed to ErrorReporting; otherwise they stay as temp files
 * in fileToDelete and exceptionLogFile, which SendMail attaches and Cleanup deletes. The nested
 * MapiMailMessage collects recipients and attachments, marshals them into unmanaged arrays and
 * frees them after a send.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Translation;
using Strings = A.MH;

namespace TELROZO
{
    /// <summary>
    /// Each command property creates its ActionCommand on the first get and returns that same
    /// instance afterwards.
    /// </summary>
    internal sealed class ExceptionDialogViewModel : DialogViewModelBase
    {
        private ActionCommand copyToClipboardCommand;
        private ActionCommand createIssueCommand;
        /// <summary>
        /// Path returned by SaveTopLevelDataOnFailure, kept only for non-fatal errors; it is
        /// attached by SendMail and deleted by SendMail and Cleanup.
        /// </summary>
        private string exceptionLogFile;
        /// <summary>
        /// Decides whether captured data goes to ErrorReporting or into temp files, and whether the
        /// save-to-file button is shown.
        /// </summary>
        private bool isFatalException;
        private ActionCommand saveToFileCommand;
        /// <summary>
        /// Temp screenshot path, set only for non-fatal errors; deleted at the end of SendMail and
        /// again in Cleanup.
        /// </summary>
        private string fileToDelete;
        private ActionCommand sendMailCommand;
        private Exception exception;
        /// <summary>
        /// Latches to true once CreateIssue runs, which makes CanCreateIssue return false from then
        /// on.
        /// </summary>
        private bool issueCreated;
        /// <summary>
        /// Starts true; SendMail sets it false before the mail is sent and back to true afterwards.
        /// </summary>
        private bool isTopMost = true;

        public ExceptionDialogViewModel()
        {
        }

        public ActionCommand CopyToClipboardCommand
        {
            get
            {
                if (this.copyToClipboardCommand == null) {
                    this.copyToClipboardCommand = new ActionCommand(this.CopyToClipboard, null, true);
                }
                return this.copyToClipboardCommand;
            }
        }

        public Visibility CopyToClipboardVisibility
        {
            // Always Hidden, so the copy button takes layout space but is never shown, even though
            // its command works.
            get { return Visibility.Hidden; }
        }

        public ActionCommand CreateIssueCommand
        {
            get
            {
                if (this.createIssueCommand == null) {
                    this.createIssueCommand = new ActionCommand(this.CreateIssue, this.CanCreateIssue, true);
                }
                return this.createIssueCommand;
            }
        }

        public Visibility CreateIssueVisibility
        {
            // Always Collapsed, so the issue button is never shown and takes no space.
            get { return Visibility.Collapsed; }
        }

        public string ExceptionMessage
        {
            get
            {
                // Empty until InitializeData has set an exception.
                if (this.Exception != null) {
                    return this.Exception.Message;
                }
                return string.Empty;
            }
        }

        public string MailAddress
        {
            get { return ErrorReporting.MailAddress; }
            set
            {
                // The value is stored in the static ErrorReporting.MailAddress rather than in this
                // instance, so every dialog shares it.
                ErrorReporting.MailAddress = value;
                this.OnPropertyChanged(Strings.Get(1075));
            }
        }

        public ActionCommand SaveToFileCommand
        {
            get
            {
                if (this.saveToFileCommand == null) {
                    this.saveToFileCommand = new ActionCommand(this.SaveToFile, null, true);
                }
                return this.saveToFileCommand;
            }
        }

        public Visibility SaveToFileVisibility
        {
            get
            {
                // Saving is offered only for fatal errors, the case in which InitializeData has
                // registered a report with ErrorReporting.
                if (!this.isFatalException) {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public ActionCommand SendMailCommand
        {
            get
            {
                if (this.sendMailCommand == null) {
                    this.sendMailCommand = new ActionCommand(this.SendMail, null, true);
                }
                return this.sendMailCommand;
            }
        }

        public bool IsTopMost
        {
            get { return this.isTopMost; }
            set
            {
                // Raises the change notification only when the value actually changes.
                if (this.isTopMost != value) {
                    this.isTopMost = value;
                    this.OnPropertyChanged(Strings.Get(1098));
                }
            }
        }

        /// <summary>
        /// The screenshot taken of the main window for a report that isn't fatal.
        /// </summary>
        private string ScreenShotPath
        {
            // Reads the same field as fileToDelete; it stays empty for fatal errors because the
            // image then goes to ErrorReporting instead.
            get { return this.fileToDelete; }
        }

        internal Exception Exception
        {
            get { return this.exception; }
            private set { this.exception = value; }
        }

        public override void Cleanup()
        {
            // Removes temp files left by the non-fatal path; SendMail may have deleted them
            // already, and File.Delete does not throw when a file is missing.
            if (!string.IsNullOrEmpty(this.fileToDelete)) {
                File.Delete(this.fileToDelete);
            }

            if (!string.IsNullOrEmpty(this.exceptionLogFile)) {
                File.Delete(this.exceptionLogFile);
            }
            base.Cleanup();
        }

        internal void InitializeData(Exception ex, bool isFatal)
        {
            this.isFatalException = isFatal;
            this.Exception = ex;
            // The fatal report is registered first, because AddImage and AddFile below attach to
            // the report for the same exception object.
            if (this.isFatalException) {
                ErrorReporting.Report(this.Exception, "Fatal Error", Strings.Get(455));
            }

            try {
                Window window = Application.Current.MainWindow;
                if (window != null) {
                    // The bitmap is sized from the window's Width and Height at 96 DPI, so a 1024
                    // by 768 window gives a 1024 by 768 pixel image.
                    RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)window.Width, (int)window.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                    renderTargetBitmap.Render(window);
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
                    MemoryStream memoryStream = new MemoryStream();
                    encoder.Save(memoryStream);
                    // Rewinds the stream so the fatal branch can decode the PNG from the start.
                    memoryStream.Position = 0;
                    if (!this.isFatalException) {
                        // Uses a fixed name in the temp folder, so a later non-fatal dialog
                        // overwrites the previous screenshot.
                        this.fileToDelete = string.Concat(Path.GetTempPath(), "ModalDialogScreenShot.png");
                        File.WriteAllBytes(this.fileToDelete, memoryStream.ToArray());
                    } else {
                        // Turns the WPF image into a System.Drawing Bitmap by decoding the PNG and
                        // drawing it at the origin of a bitmap of the same pixel size.
                        Bitmap bitmap = new Bitmap(renderTargetBitmap.PixelWidth, renderTargetBitmap.PixelHeight);
                        Graphics.FromImage(bitmap).DrawImage(System.Drawing.Image.FromStream(memoryStream), 0, 0);
                        ErrorReporting.AddImage(this.Exception, Strings.Get(1161), bitmap);
                    }
                }
                // The event log write shares the try block with the capture, so a capture failure
                // also skips the log entry; all exceptions here are swallowed.
                EventLog eventLog = new EventLog(Strings.Get(1190));
                eventLog.Source = Strings.Get(1209);
                eventLog.WriteEntry(string.Format(Strings.Get(1250), this.Exception), EventLogEntryType.Error);
            } catch {
            }

            try {
                // Kept in its own try block so saving data does not depend on the screenshot step
                // succeeding.
                ITopLevelDataPresenter topLevelDataPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter;
                if (topLevelDataPresenter != null) {
                    string filePath = topLevelDataPresenter.SaveTopLevelDataOnFailure();
                    if (!string.IsNullOrEmpty(filePath)) {
                        if (this.isFatalException) {
                            ErrorReporting.AddFile(ex, Path.GetFileName(filePath), filePath);
                        } else {
                            this.exceptionLogFile = filePath;
                        }
                    }
                }
            } catch {
            }

            // Refreshes every binding, since the message and visibility properties depend on the
            // fields set above.
            this.OnAllPropertiesChanged();
        }

        protected override bool OnOk()
        {
            // OK is always accepted.
            return true;
        }

        private void CopyToClipboard()
        {
            // Needs InitializeData to have set an exception; Exception.ToString gives type,
            // message and stack trace.
            Clipboard.SetData(DataFormats.Text, this.Exception.ToString());
        }

        private bool CanCreateIssue(object obj)
        {
            return !this.issueCreated;
        }

        private void CreateIssue()
        {
            // Only sets the flag, which disables the command through CanCreateIssue.
            this.issueCreated = true;
        }

        private void SaveToFile()
        {
            bool flag = true;
            // The same text serves as the default file name and as the label of the second filter
            // entry.
            string text = string.Concat(Strings.Get(472), Strings.Get(455).Replace(Strings.Get(472), Strings.Get(1287)), Strings.Get(1290));
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Concatenates into a filter of two display-name and pattern pairs, both restricted to
            // .png.
            string[] obj = new string[6]
            {
                TranslationManager.Translation["ACADE_WITH_TAB_LEADER"].ToString(),
                " (.png)|*.png, *.png|",
                text,
                " (",
                text,
                ")|*.png"
            };
            saveFileDialog.Filter = string.Concat(obj);
            saveFileDialog.FileName = text;
            saveFileDialog.AddExtension = true;
            saveFileDialog.OverwritePrompt = true;
            bool? nullable = saveFileDialog.ShowDialog();
            // ShowDialog returns true only when the user confirms, so the report is written only
            // for a confirmed choice.
            if (nullable.HasValue) {
                bool flag2 = nullable.Value;
                if (flag2 == flag) {
                    // ErrorReporting writes the report to the chosen path, after which a
                    // confirmation message box is shown.
                    ErrorReporting.SaveToFile(this.Exception, saveFileDialog.FileName);
                    ResourceString resourceString = TranslationManager.Translation["ACADE_EXPORTED_SUCCESSFULLY"];
                    string text2 = resourceString.ToString();
                    resourceString = TranslationManager.Translation["ACADE_COPY"];
                    MessageBox.Show(text2, resourceString.ToString(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        private void SendMail()
        {
            string text;
            string subject;
            string reportFile;
            string systemInfoFile;
            string exceptionFile;
            ResourceString resourceString = TranslationManager.Translation["ACADE_PLUGIN_ISSUE_MAIL_SUBJECT"];
            text = resourceString.ToString();
            MapiMailMessage mail = new MapiMailMessage();
            StringBuilder stringBuilder = new StringBuilder();
            // The body begins with the executable's file name and its folder, taken from the
            // Windows Forms executable path.
            stringBuilder.AppendLine(string.Concat(Strings.Get(1546), Path.GetFileName(System.Windows.Forms.Application.ExecutablePath)));
            stringBuilder.AppendLine(string.Concat(Strings.Get(1573), Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)));
            stringBuilder.AppendLine(Strings.Get(1600));
            // Only on the non-fatal path is a line with the flag's value added, and there it is
            // always False.
            if (!this.isFatalException) {
                stringBuilder.AppendLine(string.Concat(Strings.Get(1643), this.isFatalException.ToString()));
            }

            if (!string.IsNullOrEmpty(this.ScreenShotPath)) {
                stringBuilder.AppendLine(string.Concat(Strings.Get(1670), this.ScreenShotPath));
            }

            stringBuilder.AppendLine();
            resourceString = TranslationManager.Translation["ACADE_PLUGIN_ISSUE_MAIL_DETAILS"];
            stringBuilder.AppendLine(resourceString.ToString());
            // Cleared before the send so the dialog is no longer top-most while mail is composed.
            this.IsTopMost = false;
            reportFile = string.Empty;
            // Chooses the recipient by comparing the text before the first '.' of this resource
            // string with "16"; the string must contain a '.', or Substring receives a length of
            // -1 and throws.
            if (string.Equals(Strings.Get(455).Substring(0, Strings.Get(455).IndexOf('.')), "16")) {
                mail.AddRecipientTo("'Melnoro_Application_Log_File'");
            } else {
                mail.AddRecipientTo("'Melnoro_Application_Log_File (XML)'");
            }

            // On the fatal path only the ErrorReporting report and, if it exists, the log XML file
            // are attached; the two other paths are set empty so the deletes below skip them.
            if (this.isFatalException) {
                systemInfoFile = string.Empty;
                exceptionFile = string.Empty;
                resourceString = TranslationManager.Translation["ACADE_EXCEPTION"];
                subject = string.Format(resourceString.ToString(), text);
                reportFile = string.Concat(Path.GetTempPath(), Strings.Get(1929), Strings.Get(455).Replace(Strings.Get(472), Strings.Get(1287)), Strings.Get(1290));
                ErrorReporting.SaveToFile(this.Exception, reportFile);
                mail.AddAttachment(reportFile);
                if (File.Exists(string.Concat(AppContext.BaseDirectory, "Log\\Melnoro.xml"))) {
                    mail.AddAttachment(string.Concat(AppContext.BaseDirectory, "Log\\Melnoro.xml"));
                }
            } else {
                // On the non-fatal path the attachments are built here: an environment report, an
                // exception dump and any screenshot or saved data file.
                subject = string.Format(Strings.Get(1983), Strings.Get(455), text);
                systemInfoFile = string.Concat(Path.GetTempPath(), Strings.Get(2030));
                File.WriteAllText(systemInfoFile, EnvironmentReport.Create());
                mail.AddAttachment(systemInfoFile);
                exceptionFile = string.Concat(Path.GetTempPath(), Strings.Get(2053));
                StringBuilder stringBuilder2 = new StringBuilder();
                stringBuilder2.AppendLine(Strings.Get(2080));
                stringBuilder2.AppendLine(this.Exception.ToString());
                Exception innerException = this.Exception.InnerException;
                // Numbers the inner exceptions from 1, so an exception with two nested inner
                // exceptions gets section headers numbered 1 and 2.
                int num = 1;
                while (innerException != null) {
                    stringBuilder2.AppendLine(string.Format(Strings.Get(2133), num));
                    stringBuilder2.AppendLine(innerException.ToString());
                    innerException = innerException.InnerException;
                    num++;
                }
                File.WriteAllText(exceptionFile, stringBuilder2.ToString());
                mail.AddAttachment(exceptionFile);
                if (!string.IsNullOrEmpty(this.fileToDelete)) {
                    mail.AddAttachment(this.fileToDelete);
                }

                if (!string.IsNullOrEmpty(this.exceptionLogFile)) {
                    mail.AddAttachment(this.exceptionLogFile);
                }
            }

            // The result code is not checked; the temp files below are deleted after the send
            // whatever it returned.
            mail.Send(subject, stringBuilder.ToString());
            this.IsTopMost = true;
            if (!string.IsNullOrEmpty(systemInfoFile)) {
                File.Delete(systemInfoFile);
            }

            if (!string.IsNullOrEmpty(reportFile)) {
                File.Delete(reportFile);
            }

            if (!string.IsNullOrEmpty(exceptionFile)) {
                File.Delete(exceptionFile);
            }

            // The fields keep their paths after these deletes, so Cleanup deletes again;
            // File.Delete ignores files that no longer exist.
            if (!string.IsNullOrEmpty(this.fileToDelete)) {
                File.Delete(this.fileToDelete);
            }

            if (!string.IsNullOrEmpty(this.exceptionLogFile)) {
                File.Delete(this.exceptionLogFile);
            }
        }

        /// <summary>
        /// Wraps one MAPISendMail call: recipients and attachments are collected in lists,
        /// marshaled into unmanaged arrays for the call, then freed.
        /// </summary>
        internal sealed class MapiMailMessage
        {
            /// <summary>
            /// MAPI_LOGON_UI and MAPI_DIALOG; Send combines them into 9, so a logon prompt and the
            /// mail client's compose dialog may appear.
            /// </summary>
            private const int MapiLogonUI = 1;
            private const int MapiDialog = 8;
            /// <summary>
            /// With more than 20 attachments, GetAttachments passes none at all.
            /// </summary>
            private const int MaxAttachments = 20;
            private int lastError;

            [DllImport("MAPI32.DLL", EntryPoint = "MAPISendMail")]
            private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

            /// <summary>
            /// Messages indexed by MAPI return code, with 27 entries for codes 0 to 26, read by
            /// GetLastError.
            /// </summary>
            private readonly string[] errors = new string[]
            {
                Strings.Get(2935), Strings.Get(2948), Strings.Get(2977), Strings.Get(3026), Strings.Get(3071),
                Strings.Get(3098), Strings.Get(3145), Strings.Get(3180), Strings.Get(3207), Strings.Get(3250),
                Strings.Get(3317), Strings.Get(3396), Strings.Get(3479), Strings.Get(3536), Strings.Get(3595),
                Strings.Get(3640), Strings.Get(3687), Strings.Get(3720), Strings.Get(3761), Strings.Get(3800),
                Strings.Get(3841), Strings.Get(3888), Strings.Get(3973), Strings.Get(4012), Strings.Get(4053),
                Strings.Get(4102), Strings.Get(4149)
            };

            private readonly List<MapiRecipDesc> recipients = new List<MapiRecipDesc>();
            private readonly List<string> attachments = new List<string>();

            public MapiMailMessage()
            {
            }

            public void AddAttachment(string path)
            {
                this.attachments.Add(path);
            }

            public bool AddRecipientTo(string name)
            {
                return this.AddRecipient(name, RecipientClass.MAPI_TO);
            }

            public int Send(string subject, string body)
            {
                return this.Send(subject, body, MapiLogonUI | MapiDialog);
            }

            private int Send(string subject, string body, int how)
            {
                MapiMessage message = new MapiMessage() { subject = subject, noteText = body };
                message.recips = this.GetRecipients(out message.recipCount);
                message.files = this.GetAttachments(out message.fileCount);
                // No session handle and no parent window are passed; the last argument is reserved
                // and must be 0.
                this.lastError = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, how, 0);
                // Only codes 0 (success) and 1 (user abort) reach Cleanup; any higher code is
                // returned at once without freeing the buffers or clearing the lists.
                if (this.lastError > 1) {
                    return this.lastError;
                }
                int code = this.lastError;
                this.Cleanup(ref message);
                return code;
            }

            private bool AddRecipient(string name, RecipientClass recipientClass)
            {
                MapiRecipDesc recipient = new MapiRecipDesc() { recipClass = (int)recipientClass, name = name };
                this.recipients.Add(recipient);
                return true;
            }

            private IntPtr GetRecipients(out int recipientCount)
            {
                recipientCount = 0;
                if (this.recipients.Count == 0) {
                    return IntPtr.Zero;
                }
                int size = Marshal.SizeOf(typeof(MapiRecipDesc));
                // One contiguous block holds the structures back to back, which is the array
                // layout MAPI expects for lpRecips.
                IntPtr buffer = Marshal.AllocHGlobal(this.recipients.Count * size);
                IntPtr current = buffer;
                foreach (MapiRecipDesc recipient in this.recipients) {
                    // fDeleteOld is false because the memory is freshly allocated and holds no
                    // earlier structure to free.
                    Marshal.StructureToPtr<MapiRecipDesc>(recipient, current, false);
                    current = IntPtr.Add(current, size);
                }
                recipientCount = this.recipients.Count;
                return buffer;
            }

            private IntPtr GetAttachments(out int fileCount)
            {
                fileCount = 0;
                // The list is created in its initializer, so in practice only the count check
                // below applies.
                if (this.attachments == null) {
                    return IntPtr.Zero;
                }
                if (this.attachments.Count <= 0 || this.attachments.Count > MaxAttachments) {
                    return IntPtr.Zero;
                }
                int size = Marshal.SizeOf(typeof(MapiFileDesc));
                IntPtr buffer = Marshal.AllocHGlobal(this.attachments.Count * size);
                // A position of -1 tells MAPI not to place the attachment inside the body text;
                // the one instance is reused for every entry.
                MapiFileDesc fileDesc = new MapiFileDesc() { position = -1 };
                IntPtr current = buffer;
                foreach (string path in this.attachments) {
                    // The attachment's display name is the file name without its folder.
                    fileDesc.name = Path.GetFileName(path);
                    fileDesc.path = path;
                    Marshal.StructureToPtr<MapiFileDesc>(fileDesc, current, false);
                    current = IntPtr.Add(current, size);
                }
                fileCount = this.attachments.Count;
                return buffer;
            }

            private void Cleanup(ref MapiMessage message)
            {
                int size = Marshal.SizeOf(typeof(MapiRecipDesc));
                if (message.recips != IntPtr.Zero) {
                    IntPtr current = message.recips;
                    for (int i = 0; i < message.recipCount; i++) {
                        // DestroyStructure frees the strings StructureToPtr allocated for each
                        // entry before the block itself is freed.
                        Marshal.DestroyStructure(current, typeof(MapiRecipDesc));
                        current = IntPtr.Add(current, size);
                    }
                    Marshal.FreeHGlobal(message.recips);
                }
                if (message.files != IntPtr.Zero) {
                    size = Marshal.SizeOf(typeof(MapiFileDesc));
                    IntPtr current = message.files;
                    for (int i = 0; i < message.fileCount; i++) {
                        Marshal.DestroyStructure(current, typeof(MapiFileDesc));
                        current = IntPtr.Add(current, size);
                    }
                    Marshal.FreeHGlobal(message.files);
                }
                // Emptying the lists and resetting lastError lets the same instance build another
                // message.
                this.recipients.Clear();
                this.attachments.Clear();
                this.lastError = 0;
            }

            public string GetLastError()
            {
                // Codes 0 to 26 come from the table; anything higher is formatted with its number
                // between two resource strings.
                if (this.lastError <= 26) {
                    return this.errors[this.lastError];
                }
                return string.Concat(Strings.Get(2907), this.lastError, Strings.Get(2932));
            }

            /// <summary>
            /// Fields follow the MapiMessage order of the C API; passed as a class, the message is
            /// marshaled as a pointer to that structure.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal sealed class MapiMessage
            {
                public int reserved;
                public string subject;
                public string noteText;
                public string messageType;
                public string dateReceived;
                public string conversationID;
                public int flags;
                public IntPtr originator;
                public int recipCount;
                public IntPtr recips;
                public int fileCount;
                public IntPtr files;

                public MapiMessage()
                {
                }
            }

            [StructLayout(LayoutKind.Sequential)]
            internal sealed class MapiFileDesc
            {
                public int reserved;
                public int flags;
                public int position;
                public string path;
                public string name;
                public IntPtr type;

                public MapiFileDesc()
                {
                }
            }

            [StructLayout(LayoutKind.Sequential)]
            internal sealed class MapiRecipDesc
            {
                public int reserved;
                public int recipClass;
                public string name;
                public string address;
                public int eIDSize;
                public IntPtr entryID;

                public MapiRecipDesc()
                {
                }
            }

            /// <summary>
            /// Values match the MAPI recipient class constants for originator, To, Cc and Bcc.
            /// </summary>
            private enum RecipientClass : int
            {
                MAPI_ORIG = 0,
                MAPI_TO = 1,
                MAPI_CC = 2,
                MAPI_BCC = 3,
            }
        }
    }
}
