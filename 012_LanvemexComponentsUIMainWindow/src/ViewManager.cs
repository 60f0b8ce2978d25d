/*
 * Manages the document windows hosted in a dock site and starts the external tools used on design
 * regions. Views are opened through OpenView, which reuses a matching window from GetAnyViewAlive
 * or else builds one in CreateView. Every created window has its close event wired to
 * OnDocumentWindowCloseEvent, which clears CurrentActiveDocumentWindow when needed and passes the
 * closed view on to DocumentWindowClose subscribers. The lookup, listing and closing methods all
 * read BaseDockSite.DocumentWindows, so that property must be set before any of them runs. The
 * remaining methods build region file paths from WorkingDirectory and either hand them to editor
 * or check processes, or run the machine-data export and setup import dialogs.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using ActiproSoftware.Windows.Controls.Docking;

using Microsoft.WindowsAPICodePack.Dialogs;

using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.Services;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.MainWindow
{
    public class ViewManager : IViewManagerService
    {
        /// <summary>
        /// Nothing in this class assigns this property. Every view method dereferences it, so a
        /// null value makes them throw.
        /// </summary>
        public DockSite BaseDockSite
        {
            get;

            set;
        }

        /// <summary>
        /// Assigned from outside. This class only ever resets it to null, when the window that is
        /// closing is the current one.
        /// </summary>
        public DocumentWindowBase CurrentActiveDocumentWindow
        {
            get;

            set;
        }

        /// <summary>
        /// Null when no document window is marked active.
        /// </summary>
        public IViewBase CurrentActiveView => CurrentActiveDocumentWindow?.View;

        /// <summary>
        /// Resolved from the container on every read, so it always follows the current top-level
        /// presenter. Callers join it to relative region file names by plain string concatenation,
        /// with no separator inserted.
        /// </summary>
        private string WorkingDirectory => DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter.WorkingDirectory;

        private OpenSymbolViewParameter openSymbolViewParameter;

        /// <summary>
        /// Reuse-or-create: if a window already shows this data in this view type, it is activated
        /// with ShouldFocus and its view is returned, so opening the same grading view twice yields
        /// one window. ShouldFocus only applies on the reuse path, because CreateView calls
        /// Activate without it.
        /// </summary>
        public IViewBase OpenView(OpenViewParameter openViewParameter)
        {
            DocumentWindowBase documentWindow = this.GetAnyViewAlive(openViewParameter.Data, openViewParameter.ViewType);
            if (documentWindow != null)
            {
                documentWindow.Activate(openViewParameter.ShouldFocus);
                return documentWindow.View;                
            }

            return this.CreateView(openViewParameter);
        }

        /// <summary>
        /// Always builds a new window and never checks for an existing one; use OpenView to avoid
        /// duplicates. GradingView is the only view type handled, and any other type throws
        /// ArgumentOutOfRangeException. Data implementing IExpandedStateData is queued for an
        /// expanded-state update first; if no updater is registered, that step is skipped.
        /// </summary>
        public IViewBase CreateView(OpenViewParameter openViewParameter)
        {
            var data = openViewParameter.Data;
            if (data is IExpandedStateData expandedStateData)
            {
                DependencyInjectionFactory.GetInstance<IExpandedStateUpdater>()?.AddExpandedStateToUpdateQueue(expandedStateData);
            }

            DocumentWindowBase documentWindowBase;

            var viewType = openViewParameter.ViewType;
            switch (viewType)
            {
                case ViewType.GradingView:
                    // For GradingView the caller must pass an OpenGradingViewParameter, otherwise
                    // this cast throws InvalidCastException.
                    var parameter = (OpenGradingViewParameter)openViewParameter;
                    var documentWindowGradingView = new DocumentWindowGradingView();
                    documentWindowBase = documentWindowGradingView;
                    documentWindowGradingView.Initialize(parameter.ShapeData, DocumentWindowLayoutType.GradingView);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(ViewType));
            }

            // ViewType is stored before the window joins the dock site, so GetAllViews and
            // GetAnyViewAlive can match it. The close handler is subscribed before Open, so a
            // close at any later point reaches OnDocumentWindowCloseEvent.
            documentWindowBase.View.ViewType = openViewParameter.ViewType;
            documentWindowBase.CloseDocumentWindowEvent += this.OnDocumentWindowCloseEvent;
            this.BaseDockSite.DocumentWindows.Add(documentWindowBase);
            documentWindowBase.Open();
            documentWindowBase.Activate();

            return documentWindowBase.View;
        }

        /// <summary>
        /// With a null argument, every docked window is closed, including ones that are not
        /// DocumentWindowBase. With an argument, only DocumentWindowBase windows whose view data is
        /// that exact reference are closed. When called off the UI thread, it re-invokes itself
        /// through the dispatcher and blocks until that call finishes.
        /// </summary>
        public void CloseAllActiveViews(IDataContract stateDataBaseRef = null)
        {
            if (ApplicationSettings.UIDispatcher.CheckAccess())
            {                
                // Loops over a copy of the collection, so the Close calls can change
                // DocumentWindows without breaking the loop.
                foreach (var dockSiteDocumentWindow in this.BaseDockSite.DocumentWindows.ToArray())
                {
                    var documentWindowBase = dockSiteDocumentWindow as DocumentWindowBase;
                    if (stateDataBaseRef == null)
                    {
                        dockSiteDocumentWindow.Close();
                    }
                    else if (documentWindowBase != null && documentWindowBase.View.Data == stateDataBaseRef)
                    {
                        dockSiteDocumentWindow.Close();
                    }
                }
            }
            else
            {
                ApplicationSettings.UIDispatcher.Invoke(
                 new Action<IDataContract>(
                 this.CloseAllActiveViews), stateDataBaseRef);
            }
        }

        /// <summary>
        /// Matches by reference equality on the view data only, not by metadata Id as
        /// GetAnyViewAlive does. Returns an empty array when nothing matches.
        /// </summary>
        public IViewBase[] GetAllActiveViews(IDataContract stateDataBaseRef)
        {
            return this.BaseDockSite.DocumentWindows.ToArray().Select(documentWindow => documentWindow as DocumentWindowBase).Where(
                docWin => docWin != null && docWin.View.Data == stateDataBaseRef).Select(
                    docWin => docWin.View).ToArray();
        }

        public void ActivateDesignState(IDesignStateData designState)
        {
            // Only the first matching window is activated. If none matches, nothing happens.
            var documentWindow = this.BaseDockSite.DocumentWindows.ToArray().OfType<DocumentWindowBase>().FirstOrDefault(
                docWin => docWin.View.Data == designState);
            documentWindow?.Activate();
        }

        /// <summary>
        /// Includes every DocumentWindowBase whose view has the given type, whatever data it shows.
        /// </summary>
        public IViewBase[] GetAllViews(ViewType viewType)
        {
            return this.BaseDockSite.DocumentWindows.ToArray().Select(documentWindow => documentWindow as DocumentWindowBase).Where(
                docWin => docWin != null && docWin.View.ViewType == viewType).Select(
                    docWin => docWin.View).ToArray();
        }

        /// <summary>
        /// Uses the same matching rules as GetAnyViewAlive: Id for pattern elements, reference
        /// otherwise.
        /// </summary>
        public bool IsAnyViewAlive(IDataContract stateDataBaseRef, ViewType viewType)
        {
            return this.GetAnyViewAlive(stateDataBaseRef, viewType) != null;
        }

        public void OpenJacquard(IDesignRegionData regionData)
        {
            // The region returns a name relative to the working directory. The editor is started
            // without checking that the file exists.
            var jacquardFileName = regionData.GetJacquardFileName(WorkingDirectory, SintralScope.TechnicOrDesign);
            jacquardFileName = this.WorkingDirectory + jacquardFileName;
            ProcessStarter.StartSintralEditor(jacquardFileName);
        }

        /// <summary>
        /// The machine setup type decides the target. Setup1 asks for an output folder, and Setup2
        /// asks for a zip file name, repeating until the name is machine compatible. Either dialog
        /// being cancelled returns with no message. The extractor then writes to the chosen target,
        /// and the resulting file list or a failure message is shown.
        /// </summary>
        public void ExportMachineData(IPatternData patternData, IDesignRegionData regionData)
        {
            var zipFilter = TranslationManager.Translation[nameof(Properties.Resources.MainWindow_McZipFile)].ToString();

            string filename = string.Empty;
            string outputPath = string.Empty;
            // For any other setup type, neither filename nor outputPath is set, so nothing is
            // extracted and the failure message appears.
            switch (patternData.MachineData.Attrib.Setup.Type)
            {
                case SetupType.Setup1:
                    var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
                    folderBrowserDialog.Description = zipFilter;
                    // Starts in the last directory stored in IInterProcessData. This path does not
                    // write the chosen folder back, unlike ImportSetup.
                    folderBrowserDialog.SelectedPath = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
                    folderBrowserDialog.ShowNewFolderButton = true;

                    if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    outputPath = folderBrowserDialog.SelectedPath;
                    break;
                case SetupType.Setup2:
                    bool invalidFilename;
                    // Each pass opens a fresh dialog, so a rejected name makes the user pick
                    // again, and Cancel still leaves the method.
                    do
                    {
                        invalidFilename = false;
                        var saveFileDialog = new CommonSaveFileDialog();
                        saveFileDialog.Filters.Add(new CommonFileDialogFilter(zipFilter, "zip"));

                        var machType = regionData.SourceState.FindMachineData().Attrib.Sintral.TypeNameSintral;
                        var sampleName = Path.GetFileNameWithoutExtension(patternData.MetaData.Name).MakeMachineCompatibleFilename();
                        var regionName = regionData.Name.MakeMachineCompatibleFilename();
                        // Example: machine type "M", pattern name "Shirt.xyz" and region "Front"
                        // give "M.Shirt.Front.zip", provided MakeMachineCompatibleFilename leaves
                        // those parts unchanged.
                        saveFileDialog.DefaultFileName = machType + "." + sampleName + "." + regionName + ".zip";
                        if (saveFileDialog.ShowDialog() != CommonFileDialogResult.Ok)
                        {
                            return;
                        }

                        filename = saveFileDialog.FileName;

                        var name = Path.GetFileNameWithoutExtension(filename);
                        // The name without extension is compared to its machine-compatible form.
                        // Any character that form would alter counts as invalid, shows the error
                        // and sets invalidFilename to loop again.
                        if (name != name.MakeMachineCompatibleFilename())
                        {
                            LanvemexMessageBox.Show(
                                TranslationManager.Translation[nameof(Properties.Resources.MsgBox_Error_InvalidFileChars)].ToString(),
                                TranslationManager.Translation[nameof(Properties.Resources.Error)].ToString(),
                                MessageBoxButton.OK,
                                MessageBoxImage.Hand);
                            invalidFilename = true;
                        }
                    }
                    while (invalidFilename);
                    break;
            }

            IEnumerable<string> files = null;
            var extract = DependencyInjectionFactory.GetInstance<Lanvemex.Vision.IMcFileExtractor>();
            // Only one of filename and outputPath is set on any path through the switch above, so
            // at most one extraction runs.
            if (!string.IsNullOrEmpty(filename))
            {
                // Materialised so the extraction runs once, even though the result is enumerated
                // twice below, by Any and by ForEach.
                files = extract.ExtractMcFile(regionData, filename).ToArray();
            }
            else if (!string.IsNullOrEmpty(outputPath))
            {
                files = extract.ExtractMcFile(regionData, outputPath).ToArray();
            }

            // Empty results and the case where no target was chosen both end in the same failure
            // message.
            if (files != null && files.Any())
            {
                var strBuilder = new System.Text.StringBuilder();
                strBuilder.AppendLine(TranslationManager.Translation[nameof(Properties.Resources.MainWindow_MsgBox_ExtractedFiles)].ToString());
                strBuilder.AppendLine();
                files.ForEach(file => strBuilder.AppendLine("- " + file));
                LanvemexMessageBox.Show(
                    strBuilder.ToString(),
                    TranslationManager.Translation[nameof(Properties.Resources.MainWindow_MsgBox_ExtractedFilesTitle)].ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                LanvemexMessageBox.Show(
                    TranslationManager.Translation[nameof(Properties.Resources.MainWindow_MsgBox_ExtractedFilesFailed)].ToString(),
                    TranslationManager.Translation[nameof(Properties.Resources.MainWindow_MsgBox_ExtractedFilesTitle)].ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        public void ImportSetup(IPatternData patternData, IDesignRegionData regionData)
        {
            // The chosen file's directory is stored back into IInterProcessData, so the next
            // import dialog starts in the same place.
            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            var openFileDlg = new CommonOpenFileDialog()
            {
                EnsureFileExists = true,
                EnsurePathExists = true,
                EnsureValidNames = true,
                Multiselect = false
            };
            openFileDlg.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation[nameof(Properties.Resources.MainWindow_CommonSaveFileDialog_SetupFiles)].ToString(), ".set;.setx;.zip"));
            openFileDlg.DefaultDirectory = interProcessData.GetLastDirectory();

            // Only Cancel leaves the method; any other dialog result goes on to load the selected
            // file.
            if (openFileDlg.ShowDialog(Application.Current.MainWindow) == CommonFileDialogResult.Cancel)
            {
                return;
            }
            interProcessData.SetLastDirectory(Path.GetDirectoryName(openFileDlg.FileName));

            var result = ImportSetupResult.Success;
            // The initial Success value is always overwritten through the out parameter.
            var itsImportSetupFile = DependencyInjectionFactory.GetInstance<IImportSetup>().LoadSetup(openFileDlg.FileName, patternData, out result);
            switch (result)
            {
                case ImportSetupResult.Success:
                    // A Success result with a null setup file shows nothing at all.
                    if (itsImportSetupFile != null)
                    {
                        var dialog = DependencyInjectionFactory.GetInstance<ISetupSelectionDialog>();
                        dialog.ExistingTableKinds = itsImportSetupFile.ExistingTableKinds;
                        dialog.DesignStateData = patternData.DesignStateData;
                        dialog.DoModal(Application.Current.MainWindow);
                        // Cleanup runs on both the cancel and the import path. Cancel leaves the
                        // switch without importing and without any message.
                        if (dialog.ExitState == DialogExitState.Cancel)
                        {
                            dialog.Cleanup();
                            break;
                        }

                        // Only the table kinds and regions ticked in the dialog are imported.
                        itsImportSetupFile.Import(dialog.SelectedTableKinds, dialog.SelectedRegions);
                        dialog.Cleanup();

                        var errors = itsImportSetupFile.Errors;
                        foreach (var error in errors)
                        {
                            // Each import error goes to the output window. The success box below
                            // is still shown when errors were published.
                            EventAggregator.Publish(new OutputWindowMessage(error), false, "ImportSetup");
                        }

                        System.Windows.MessageBox.Show(
                            TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetupFiles_Success)].ToString(),
                            TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetup)].ToString(),
                            MessageBoxButton.OK,
                            MessageBoxImage.Information);
                    }
                    break;
                case ImportSetupResult.FileReadFailed:
                    MessageBox.Show(
                        TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetupFiles_ReadFailed)].ToString(),
                        TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetup)].ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                    break;
                case ImportSetupResult.InvalidFormat:
                    MessageBox.Show(
                        TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetupFiles_InvalidFormat)].ToString(),
                        TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetup)].ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                    break;
                default:
                    // Result values without their own case are logged as errors and reported with
                    // the generic failure message.
                    Log.GetLogger().TraceEvent(System.Diagnostics.TraceEventType.Error, 0, "Situation not handled");
                    MessageBox.Show(
                        TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetupFiles_Failed)].ToString(),
                        TranslationManager.Translation[nameof(Properties.Resources.MainWindow_ImportSetup)].ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                    break;
            }
        }

        /// <summary>
        /// Derives the setup file from the region's Sintral file by turning ".sin" into ".set"
        /// (Setup1) or ".setx" (Setup2). For example, "Region1.sin" becomes "Region1.set". Replace
        /// changes every occurrence of ".sin" in the name, not only the extension. For other setup
        /// types the name stays empty, the path is just the working directory, and File.Exists is
        /// false for a directory, so nothing starts.
        /// </summary>
        public async void OpenSetup(IDesignRegionData regionData)
        {
            string setupFilename = string.Empty;
            var setupType = regionData.SourceState.FindMachineData().Attrib.Setup.Type;
            var filename = regionData.GetSintralFileName(WorkingDirectory, SintralScope.TechnicOrDesign);
            switch (setupType)
            {
                case SetupType.Setup1:
                    setupFilename = filename.Replace(".sin", ".set");
                    break;
                case SetupType.Setup2:
                    setupFilename = filename.Replace(".sin", ".setx");
                    break;
            }

            setupFilename = this.WorkingDirectory + setupFilename;
            if (File.Exists(setupFilename))
            {
                bool result = true;
                switch (setupType)
                {
                    case SetupType.Setup1:
                        // Only the Setup1 editor receives the current UI language.
                        result = await ProcessStarter.StartSetupEditorAppAsync(setupFilename, TranslationManager.CurrentLanguage);
                        break;
                    case SetupType.Setup2:
                        result = await ProcessStarter.StartSetupEditor2AppAsync(setupFilename);
                        break;
                }                
            }
        }

        /// <summary>
        /// Opens the editor on a temporary copy, not on the working-directory file. The copy is
        /// named from machine type, pattern name and region name made machine compatible, and it
        /// overwrites any earlier copy with the same name. Nothing starts if the source file is
        /// missing.
        /// </summary>
        public void OpenSintral(IDesignRegionData regionData)
        {
            var regionFilename = regionData.GetSintralFileName(WorkingDirectory, SintralScope.TechnicOrDesign);
            regionFilename = this.WorkingDirectory + regionFilename;

            if (File.Exists(regionFilename))
            {
                var machType = regionData.SourceState.Presenter.MachineData.Attrib.Sintral.TypeNameSintral + "." + Path.GetFileNameWithoutExtension(regionData.SourceState.Presenter.MetaData.Name) + "." + regionData.Name + ".sin";
                machType = machType.MakeMachineCompatibleFilename();

                var tempRegionFilename = Path.GetTempPath() + machType;
                File.Copy(regionFilename, tempRegionFilename, true);

                ProcessStarter.StartSintralEditor(tempRegionFilename);
            }
        }

        /// <summary>
        /// Same flow as OpenSintral, but on the ".wkt" file that sits next to the region's Sintral
        /// file.
        /// </summary>
        public void OpenWkt(IDesignRegionData regionData)
        {
            var regionFilename = regionData.GetSintralFileName(WorkingDirectory, SintralScope.TechnicOrDesign);
            // The extension is swapped before the working directory is prepended, so only the file
            // name part changes.
            regionFilename = Path.ChangeExtension(regionFilename, ".wkt");
            regionFilename = this.WorkingDirectory + regionFilename;

            if (File.Exists(regionFilename))
            {
                var machType = regionData.SourceState.Presenter.MachineData.Attrib.Sintral.TypeNameSintral + "." + Path.GetFileNameWithoutExtension(regionData.SourceState.Presenter.MetaData.Name) + "." + regionData.Name + ".wkt";
                machType = machType.MakeMachineCompatibleFilename();

                var tempRegionFilename = Path.GetTempPath() + machType;
                File.Copy(regionFilename, tempRegionFilename, true);
                ProcessStarter.StartSintralEditor(tempRegionFilename);
            }
        }

        public void StartSintralCheck(IDesignRegionData regionData)
        {
            // Unlike OpenSintral, this does not check that the file exists before handing the
            // path, plus the current language, to the check process.
            var regionFilename = regionData.GetSintralFileName(WorkingDirectory, SintralScope.TechnicOrDesign);
            regionFilename = this.WorkingDirectory + regionFilename;
            ProcessStarter.StartSintralCheckAppAsync(regionFilename, TranslationManager.CurrentLanguage);
        }

        /// <summary>
        /// Pattern element data is matched by its presenter's metadata Id, so a different object
        /// for the same element still finds its open window of that view type. Everything else, and
        /// pattern elements with no Id match, fall back to matching by data reference and view
        /// type.
        /// </summary>
        internal DocumentWindowBase GetAnyViewAlive(IDataContract data, ViewType viewType)
        {
            if (data is IPatternElementStateData)
            {
                var dockSiteDocumentWindow = this.BaseDockSite.DocumentWindows.FirstOrDefault(
                  documentWindow =>
                  {
                      // A docked window that is not DocumentWindowBase is skipped.
                      var docWin = documentWindow as DocumentWindowBase;
                      var patternElementData = docWin?.View.Data as IPatternElementStateData;
                      return patternElementData != null && patternElementData.Presenter.MetaData.Id == (data as IPatternElementStateData).Presenter.MetaData.Id && docWin.View.ViewType == viewType;
                  });
                if (dockSiteDocumentWindow != null)
                {
                    return dockSiteDocumentWindow as DocumentWindowBase;
                }
            }

            // The fallback matches by reference and view type, and it skips docked windows that
            // are not DocumentWindowBase.
            return this.BaseDockSite.DocumentWindows.FirstOrDefault(
                    documentWindow => documentWindow is DocumentWindowBase docWin && docWin.View.Data == data && docWin.View.ViewType == viewType) as DocumentWindowBase;
        }

        internal DocumentWindow GetDocumentWindow(ViewType viewType)
        {
            return null;
        }

        /// <summary>
        /// Raised by every window created in CreateView. The active-window reference is cleared
        /// first, so subscribers never see a closed window as current.
        /// </summary>
        private void OnDocumentWindowCloseEvent(object sender, EventArgs e)
        {
            if (this.CurrentActiveDocumentWindow != null && this.CurrentActiveDocumentWindow.Equals(sender))
            {
                this.CurrentActiveDocumentWindow = null;
            }

            var documentWindow = sender as DocumentWindowBase;
            if (documentWindow != null)
            {
                // Subscribers receive this manager as sender and the closed view as the argument.
                // Closes of windows that are not DocumentWindowBase are not forwarded.
                this.documentWindowCloseWeakEvent.FireEvent(new object[] { this, new EventArgs<IViewBase>(documentWindow.View) });
            }
        }

        /// <summary>
        /// Holds the handlers registered through DocumentWindowClose; OnDocumentWindowCloseEvent
        /// fires it.
        /// </summary>
        private readonly WeakEvent documentWindowCloseWeakEvent = new WeakEvent();

        /// <summary>
        /// Custom accessors route subscriptions into documentWindowCloseWeakEvent, so no delegate
        /// field is kept on this class.
        /// </summary>
        public event EventHandler<EventArgs<IViewBase>> DocumentWindowClose
        {
            add
            {
                this.documentWindowCloseWeakEvent.Add(value);
            }

            remove
            {
                this.documentWindowCloseWeakEvent.Remove(value);
            }
        }

        private void DocumentWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
