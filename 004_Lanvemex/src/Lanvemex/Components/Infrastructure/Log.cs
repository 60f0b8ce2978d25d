using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The application's log.
    /// </summary>
    public static class Log
    {
        #region Fields

        private static readonly TraceSource _logger = new TraceSource("Lanvemex");

        /// <summary>
        /// Spaces put before every Debug line; dumps raise it for their members.
        /// </summary>
        public static int Indent { get; set; }

        #endregion Fields

        /// <summary>
        /// The log targets the options page stored are switched on at the log's first use.
        /// </summary>
        static Log()
        {
            if (ApplicationSettings.Registry.IsLogTargetFile)
                EnableLogTargetFile();
            if (ApplicationSettings.Registry.IsLogTargetUpd)
                EnableLogTargetUdp();
        }

        #region Methods

        /// <summary>
        /// Raised with every line Debug writes; the debug console shows them.
        /// </summary>
        public static event global::System.EventHandler<LogEventArgs> MessageLogged;

        public static TraceSource GetLogger()
        {
            return _logger;
        }

        /// <summary>
        /// Writes a debug line, [HH:mm:ss:ffff] and the indent before the text.
        /// </summary>
        public static void Debug(string text)
        {
            string line = $"[{(global::System.DateTime.Now):HH:mm:ss:ffff}] {new string(' ', Indent)}{text}";
            _logger.TraceEvent(TraceEventType.Verbose, 0, line);
            MessageLogged?.Invoke(null, new LogEventArgs(line));
        }

        /// <summary>
        /// Writes the log to the file Lanvemex.log in the storage of the current user.
        /// </summary>
        public static void EnableLogTargetFile()
        {
            DisableLogTargetFile();
            string folder = ApplicationSettings.Directories.LocalUserStorage;
            Directory.CreateDirectory(folder);
            var listener = new TextWriterTraceListener(Path.Combine(folder, LogFileName), FileTargetName);
            listener.TraceOutputOptions = TraceOptions.None;
            AddTarget(listener);
        }

        public static void DisableLogTargetFile()
        {
            RemoveTarget(FileTargetName);
        }

        /// <summary>
        /// Sends every log line as a UDP datagram to the log viewer on this machine.
        /// </summary>
        public static void EnableLogTargetUdp()
        {
            DisableLogTargetUdp();
            AddTarget(new UdpTraceListener());
        }

        public static void DisableLogTargetUdp()
        {
            RemoveTarget(UdpTargetName);
        }

        private static void AddTarget(TraceListener listener)
        {
            _logger.Listeners.Add(listener);
            // A log target receives every line, so the source lets every level through.
            _logger.Switch.Level = SourceLevels.All;
        }

        private static void RemoveTarget(string name)
        {
            TraceListener listener = _logger.Listeners[name];
            if (listener != null)
            {
                _logger.Listeners.Remove(listener);
                listener.Close();
            }

            // Without a target the source is off again, as it starts.
            if (_logger.Listeners[FileTargetName] == null && _logger.Listeners[UdpTargetName] == null)
            {
                _logger.Switch.Level = SourceLevels.Off;
            }
        }

        #endregion Methods

        #region Log targets

        private const string FileTargetName = "LogTargetFile";
        private const string UdpTargetName = "LogTargetUdp";
        private const string LogFileName = "Lanvemex.log";

        /// <summary>
        /// The port of this machine the UDP log target sends to.
        /// </summary>
        private const int UdpPort = 7071;

        private sealed class UdpTraceListener : TraceListener
        {
            private readonly UdpClient client = new UdpClient();

            public UdpTraceListener()
                : base(UdpTargetName)
            {
            }

            public override void Write(string message)
            {
                byte[] data = Encoding.UTF8.GetBytes(message);
                client.Send(data, data.Length, "localhost", UdpPort);
            }

            public override void WriteLine(string message)
            {
                Write(message + global::System.Environment.NewLine);
            }

            public override void Close()
            {
                client.Close();
                base.Close();
            }
        }

        #endregion Log targets
    }
}
