/*
 * Shared base for the start-page windows. It times startup, hides the splash screen after the
 * first render, and stores and restores the window position through inter-process data. The
 * constructor starts the stopwatch, and OnLoaded appends its reading to StartupTimeSpan. OnClosing
 * writes the window rectangle, and OnLoaded reads it back on the next start.
 */
using System.Diagnostics;
using System.Windows;
using Lanvemex.Components.Data;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class StartPageDialogBase
    {
        private readonly IInterProcessData ipcData;

        private Stopwatch stopwatch = new Stopwatch();

        /// <summary>
        /// Initializes a new instance of the <see cref="StartPageDialogBase"/> class.
        /// </summary>
        public StartPageDialogBase()
        {
            // Started before InitializeComponent, so the time appended in OnLoaded includes
            // building the XAML.
            Stopwatch.Start();

            InitializeComponent();

            // The splash screen is switched off only once the window's content has actually been
            // rendered.
            ContentRendered += ( sender, args ) =>
            {
                ApplicationConfiguration.SetSplashscreen( false );
            };

            ipcData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
        }

        protected virtual void OnClosing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // The rectangle stores Top in X and Left in Y. OnLoaded reads them back in the same
            // order, so the two methods must stay paired.
            IpcData.SetWindowPositionStartPageDialog( new Int32Rect( ( int )Top, ( int )Left, ( int )Width, ( int )Height ) );
        }

        protected virtual void OnLoaded( object sender, RoutedEventArgs e )
        {
            var r = IpcData.GetWindowPositionStartPageDialog();

            Top = r.X;
            Left = r.Y;
            Width = r.Width;
            Height = r.Height;

            // Appends the elapsed time, e.g. "Init: 300 ms" becomes "Init: 300 ms, 850 ms".
            StartupTimeSpan = StartupTimeSpan + ", " + Stopwatch.ElapsedMilliseconds.ToString( System.Globalization.CultureInfo.InvariantCulture ) + " ms";
        }

        /// <summary>
        /// Returns the value of the stopwatch.
        /// </summary>
        /// <value>The stopwatch.</value>
        protected Stopwatch Stopwatch
        {
            get { return stopwatch; }
            set { stopwatch = value; }
        }

        public IInterProcessData IpcData
        {
            get { return ipcData; }
        }

        /// <summary>
        /// The time span of the startup procedure of Melnoro
        /// </summary>
        /// <value>The time span which is separated by commas in which each is displayed in the pattern "[Description]: [time] ms".</value>
        public virtual string StartupTimeSpan { get; set; }
    }
}
