using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Translation;
using MessageBox = Lanvemex.Components.UI.LanvemexMessageBox;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// ViewModel of the dialog to create a Sintral sequence
    /// </summary>
    public class CreateSintralSequenceAllDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// The sintral sequence controller
        /// </summary>
        private readonly ICreateSintralSequenceAllController createSintralSequenceAllController;

        /// <summary>
        /// The title of the cancel button
        /// </summary>
        private string buttonCancelTitle;

        /// <summary>
        /// True while the sequence creation is running
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// The save sequence command
        /// </summary>
        private ActionCommand saveSequenceCommand;

        /// <summary>
        /// The start sequence editor command
        /// </summary>
        private ActionCommand startSequenceEditorCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateSintralSequenceAllDialogViewModel"/> class.
        /// </summary>
        public CreateSintralSequenceAllDialogViewModel(IPatternData patternData)
        {
            // set running to true
            UpdateStatus(true);

            // initialize sintral sequence controller
            createSintralSequenceAllController = DependencyInjectionFactory.GetInstance<ICreateSintralSequenceAllController>();
            // The controller is initialised before the RunStatusChanged handler is attached, so
            // the dialog starts in the running state set above and waits for the controller to
            // report completion.
            createSintralSequenceAllController.Init(patternData);

            // wait for the generation to be completed
            createSintralSequenceAllController.RunStatusChanged += (sender, args) =>
                {
                    // update data
                    UpdateStatus(args.Argument);
                };
        }

        /// <summary>
        /// gets or sets the title of the cancel button
        /// </summary>
        /// <value>The button cancel title.</value>
        /// The CancelButtonTitle
        public string ButtonCancelTitle
        {
            get
            {
                return this.buttonCancelTitle;
            }

            set
            {
                if (this.buttonCancelTitle != value)
                {
                    this.buttonCancelTitle = value;
                    this.OnAutoPropertyChanged("ButtonCancelTitle");
                }
            }
        }

        /// <summary>
        /// Gets the sintral sequence controller
        /// </summary>
        /// <value>The sintral sequence.</value>
        public ICreateSintralSequenceAllController CreateSintralSequenceAllController
        {
            get
            {
                return this.createSintralSequenceAllController;
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public ImageSource DialogImage
        {
            get
            {
                return ImageLibrary.LoadVectorGraphic("Dummy16").CreateBitmap(16, 16);
            }
        }

        /// <summary>
        /// Gets the visibility of the elements shown once the creation is complete.
        /// </summary>
        public Visibility IsCompleteVisibility
        {
            get
            {
                if (this.isRunning)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the save sequence command.
        /// </summary>
        /// <value>The save sequence command.</value>
        public ActionCommand SaveSequenceCommand
        {
            get
            {
                return this.saveSequenceCommand ?? (this.saveSequenceCommand = new ActionCommand(this.OnSaveSintralSequence));
            }
        }

        /// <summary>
        /// Gets the start sequence editor command.
        /// </summary>
        /// <value>The save sequence editor command.</value>
        public ActionCommand StartSequenceEditorCommand
        {
            get
            {
                return this.startSequenceEditorCommand ?? (this.startSequenceEditorCommand = new ActionCommand(this.OnStartSequenceEditor));
            }
        }

        /// <summary>
        /// Called by the CloseEvent in dialogbase
        /// </summary>
        /// <param name="cancelEventArgs">The cancel event args.</param>
        public void OnClosing(CancelEventArgs cancelEventArgs)
        {
            // While the sequence is still being created, closing is refused and only a cancel is
            // requested; the window stays open until the controller reports that it has stopped.
            if (this.isRunning)
            {
                // cancel creation of the sequence
                this.createSintralSequenceAllController.Cancel();

                // cancel close event to wait for sequence creation to be completed
                cancelEventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Called when [cancel].
        /// </summary>
        protected override void OnCancel()
        {
            // While running, the cancel button only requests a cancel and leaves the dialog open;
            // the base cancel runs only once creation has finished.
            if (this.isRunning)
            {
                // cancel creation of the sequence
                this.createSintralSequenceAllController.Cancel();

                // do nothing
                // close will be triggered by process termination
            }
            else
            {
                // call the base implementation
                base.OnCancel();
            }
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        /// <returns>True if okay</returns>
        protected override bool OnOk()
        {
            // close dialog
            return true;
        }

        /// <summary>
        /// Save the Sintral sequence
        /// </summary>
        private void OnSaveSintralSequence()
        {
            // Saving and opening the editor are ignored until creation has finished, because the
            // output is not complete before then.
            if (this.isRunning)
            {
                return;
            }

            // The pattern is read from the global status at click time rather than from the
            // pattern passed to the constructor.
            var patternData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternData;

            if (patternData is null)
            {
                return;
            }

            // browse folder where the file shall be saved
            using FolderBrowserDialog dialog = new FolderBrowserDialog()
            {
                ShowNewFolderButton = true, 
                SelectedPath = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastSequenceOutputFolder(),
                Description = TranslationManager.Translation["SaveSintralSequenceDescription"].ToString()
            };

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // The chosen folder is stored before the export runs, so it is offered again next time
            // even if the export fails.
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastSequenceOutputFolder(dialog.SelectedPath);

            string savePath = dialog.SelectedPath;

            // ExportSequence may change savePath through ref; Explorer is opened on the path it
            // returns, not on the folder chosen.
            if (!DependencyInjectionFactory.GetInstance<ISequenceManager>().ExportSequence(patternData, Key16.Empty, System.IO.Path.GetFileNameWithoutExtension(patternData.MetaData.Name), ref savePath))
            {
                _ = MessageBox.Show(
                    TranslationManager.Translation["SaveSintralSequenceError"].ToString(),
                    TranslationManager.Translation["Error"].ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
            else
            {
                ProcessStarter.StartWindowsExplorer(savePath);
            }
        }

        /// <summary>
        /// Opens the sequence editor with the sintral sequence file.
        /// </summary>
        private void OnStartSequenceEditor()
        {
            if (this.isRunning)
            {
                return;
            }

            if (DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter is IPatternData presenter)
            {
                // The path is wrapped in quotes so a working directory containing spaces reaches
                // the editor as a single argument; two-bed setups use the .seqx extension and all
                // others use .seq.
                var datapath = string.Format("\"{0}sequence{1}\"", presenter.WorkingDirectory, presenter.MachineData.Attrib.Setup.Type is SetupType.Setup2 ? ".seqx" : ".seq");

                ProcessStarter.StartSequenceEditorApp(datapath, TranslationManager.CurrentLanguage);
            }
        }

        /// <summary>
        /// Updates member which depend on the status
        /// </summary>
        /// <param name="isNowRunning">if true the process is running</param>
        private void UpdateStatus(bool isNowRunning)
        {
            this.isRunning = isNowRunning;
            // The cancel button doubles as the close button; its caption switches between cancel
            // while running and close once finished.
            this.ButtonCancelTitle = TranslationManager.Translation[isNowRunning ? "CreateSintralSequenceButtonCancel" : "CreateSintralSequenceButtonClose"].ToString();
            // IsCompleteVisibility is computed from isRunning, so it has no setter and must be
            // raised by hand after isRunning changes.
            this.OnPropertyChanged(() => this.IsCompleteVisibility);
        }
    }
}
