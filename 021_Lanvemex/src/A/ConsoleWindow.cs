/*
 * Attaches a Win32 console to the process, writes log messages into it and reads typed input back
 * as commands. CreateConsole allocates the console, fetches the input and output streams, writes
 * three lines and starts ListenForCommands. ListenForCommands reads one chunk of input, raises
 * ProcessCommand with it and calls itself again until a read yields text that fails its check.
 * HideConsole frees the console and closes the input stream. Every Write and WriteLine(string)
 * locks outputStream, so CreateConsole must run first: locking a null reference throws
 * ArgumentNullException.
 */
namespace A
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    internal sealed class ConsoleWindow : IConsoleWindow
    {
        private Stream inputStream;
        private Stream outputStream;
        /// <summary>
        /// Handlers added and removed through ProcessCommand are kept here, and RaiseProcessCommand
        /// raises through this object.
        /// </summary>
        private readonly WeakEvent processCommandEvent = new WeakEvent();
        private readonly byte[] inputBuffer = new byte[CUJ.J(33876)];
        private readonly ASCIIEncoding encoding = new ASCIIEncoding();
        private bool isVisible;

        [DllImport("kernel32.dll", EntryPoint="AllocConsole", SetLastError=true)]
        private static extern bool AllocConsole();

        /// <summary>
        /// Each pass writes a prompt under the output lock, awaits one read into the shared
        /// inputBuffer, decodes it and, when the check passes, raises the command before waiting
        /// for the next line.
        /// </summary>
        private async void ListenForCommands()
        {
            lock (this.outputStream)
            {
                this.Write(HUJ.J(76114));
            }
            int count = await DUWH.J(this.inputStream, this.inputBuffer, CUJ.J(439284), CUJ.J(439288));
            // Only count bytes are decoded, so leftover bytes from an earlier, longer read in the
            // same buffer never leak into the command.
            string command = this.encoding.GetString(this.inputBuffer, CUJ.J(439284), count);
            if (!YHY.J(command))
            {
                this.RaiseProcessCommand(command);
                this.ListenForCommands();
            }
        }

        [DllImport("kernel32.dll", EntryPoint="FreeConsole", SetLastError=true)]
        private static extern bool FreeConsole();

        public ConsoleWindow()
        {
        }

        public void Clear()
        {
            throw OYY.J();
        }

        public void CreateConsole()
        {
            VNR.J(new EventHandler<LogEventArgs>(this.OnLogMessage));
            AllocConsole();
            this.IsVisible = CUJ.J(33820) != 0;
            this.inputStream = PNR.J();
            this.outputStream = CNR.J();
            this.WriteLine(HUJ.J(58073));
            this.WriteLine(HUJ.J(58112));
            this.WriteLine(HUJ.J(58153));
            WNR.J(this);
            this.ListenForCommands();
        }

        private void OnLogMessage(object sender, LogEventArgs e)
        {
            this.WriteLine(e.Message);
        }

        private void RaiseProcessCommand(string command)
        {
            WeakEvent weakEvent = this.processCommandEvent;
            // Handlers receive this window as sender and an argument object built from the command
            // text.
            object[] args = new object[] { this, ZNR.J(command) };
            NNR.J(weakEvent, args);
        }

        public void HideConsole()
        {
            DNR.J(new EventHandler<LogEventArgs>(this.OnLogMessage));
            FreeConsole();
            this.IsVisible = CUJ.J(33824) != 0;
            // Only the input stream is closed here; outputStream stays assigned.
            this.inputStream.Close();
        }

        public bool IsVisible
        {
            get => 
                this.isVisible;
            private set => 
                this.isVisible = value;
        }

        public void Write(string text)
        {
            // The lock serializes log output and the command prompt, so their bytes are not
            // interleaved in the stream.
            lock (this.outputStream)
            {
                byte[] bytes = this.encoding.GetBytes(text.ToCharArray(), CUJ.J(33832), text.Length);
                this.outputStream.Write(bytes, CUJ.J(33836), bytes.Length);
                this.outputStream.Flush();
            }
        }

        public void WriteLine(string text)
        {
            lock (this.outputStream)
            {
                // The line break is appended before encoding, so the text and its break go out in
                // one write and one flush while the lock is held.
                text = text + HUJ.J(58256);
                byte[] bytes = this.encoding.GetBytes(text.ToCharArray(), CUJ.J(33844), text.Length);
                this.outputStream.Write(bytes, CUJ.J(33848), bytes.Length);
                this.outputStream.Flush();
            }
        }

        public void WriteLine()
        {
            byte[] bytes = this.encoding.GetBytes(HUJ.J(58256).ToCharArray(), CUJ.J(33852), HUJ.J(58256).Length);
            this.outputStream.Write(bytes, CUJ.J(33856), bytes.Length);
            this.outputStream.Flush();
        }

        public event EventHandler<EventArgs<string>> ProcessCommand
        {
            add => 
                TNR.J(this.processCommandEvent, value);
            remove => 
                XNR.J(this.processCommandEvent, value);
        }
    }
}
