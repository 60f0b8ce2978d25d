using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System.Net;

using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Translation;

using Microsoft.WindowsAPICodePack.Dialogs;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Controller class, for operations related to the MainWindow.
    /// controlls the views (like the content of its QAT)
    /// controlls the viewmodels (like to move parts from one to an other collection or place
    /// </summary>
    public class MainWindowController:IMainWindowController, ICleanup
    {
        /// <summary>
        /// Stores the (hidden) Window that will hold the lifecycle of windows open before the actual mainwindow is created 
        /// </summary>
        private Window temporaryWindowToHoldLifeCycle = null;

        /// <summary>
        /// Hold the WCF Service Host endpoint
        /// </summary>
        public static ServiceHost WcfServiceHost { get; }

        /// <summary>
        /// Loads an image library to be used as baseimages
        /// </summary>
        public MainWindowController()
        {
            // The library that holds the image library, the theme and the common resources is
            // loaded eagerly so that its resources can be resolved by name before any window uses them.
            Assembly.Load(AssemblyExtensions.FormatFullQualifiedName("Lanvemex"));
        }

        /// <summary>
        /// Property gets the ToolWindowManager (with a public type)
        /// </summary>
        public IToolWindowManagerService ToolWindowManager
        {
            // The view model itself acts as the tool window manager. It is null until a main
            // window is assigned.
            get { return this.ViewModel; }
        }

        /// <summary>
        /// Property gets the ViewManager (with a public type)
        /// </summary>
        public IViewManagerService ViewManager
        {
            get { return this.ViewModel?.ViewManager; }
        }

        /// <summary>
        /// Gets the View (the actual Window, where the Controller handles)
        /// </summary>
        private MainWindowBaseView View { get; set; }

        /// <summary>
        /// Gets the ViewModel object of the actual MainWindow. 
        /// </summary>
        private MainWindowBaseViewModel ViewModel { get; set; }

        /// <summary>
        /// If a new MainWindow is opened (by a dialog for example), this method must be invoked.
        /// </summary>
        public void ApplicationMainWindowChanged()
        {
            // The cast assumes the new main window is a MainWindowBaseView. Any other window type
            // throws InvalidCastException.
            this.View = (MainWindowBaseView) Application.Current.MainWindow;
            this.ViewModel = this.View.ViewModel;
            DependencyInjectionFactory.GetInstance<IApplicationService>().ApplicationMainWindowChanged();
        }

        /// <summary>
        /// No recovery files are kept for the start to reopen: the start goes on.
        /// </summary>
        public bool ExecuteRecovery()
        {
            return false;
        }

        /// <summary>
        /// Shows the application help.
        /// </summary>
        public void ExecuteShowApplicationHelpCommand()
        {
            DependencyInjectionFactory.GetInstance<IHelpSystem>().ShowHelp();
        }

        /// <summary>
        /// The pattern generator fills a new pattern: it starts with the new pattern dialog.
        /// </summary>
        public void ExecuteCreatePatternGeneratorCommand()
        {
            this.NewPatternUsingNewDialog();
        }

        /// <summary>
        /// Opens the file given on the command line.
        /// </summary>
        public bool ExecuteOpenCreateNewMachineStyleDataFile(string fileName)
        {
            return this.OpenFile(fileName);
        }

        /// <summary>
        /// Runs the job the start switch names, else shows the start page.
        /// </summary>
        public void ExecuteOpenCreateNewMachineStyleDataFileCommand()
        {
            if (!StartupArguments.Execute(this))
            {
                this.NewStartPageDialogTelrozo();
            }
        }

        /// <summary>
        /// Method, that shuts down all managed logic.
        /// </summary>
        public void Cleanup()
        {
            // This requires a view model. Calling it before a main window exists throws
            // NullReferenceException.
            this.ViewModel.Cleanup();
        }

        /// <summary>
        /// Fires the view command to actually execute the cmd on the WCF service console
        /// </summary>
        /// <param name="cmd"></param>
        public void ConsoleExecute(string cmd)
        {
            this.View.OnConsoleProcessCommand(this, new EventArgs<string>(cmd));
        }

        /// <summary>
        /// Initializes a new main window of the given type
        /// </summary>
        internal void CreateMainWindow(MainWindowType mainWindowType)
        {
            if (mainWindowType == MainWindowType.ShapeGrading || mainWindowType == MainWindowType.ShapeGradingTelrozo)
            {
                this.View = new MainWindowShapeGradingView();
            }
            else
            {
                // Both shape grading types open the shape grading window. Every other type throws.
                throw new ArgumentOutOfRangeException(nameof(mainWindowType));
            }
            
            this.ViewModel = this.View.ViewModel;
            // The new view becomes the main window, so that closing the placeholder afterwards
            // does not end the application.
            Application.Current.MainWindow = this.View;
            this.ApplicationMainWindowChanged();
        }

        /// <summary>
        /// Opens the New Pattern Dialog
        /// </summary>
        public void NewPatternUsingNewDialog()
        {
            // The dialog is not yet attached to a real main window, so a hidden placeholder
            // becomes Application.Current.MainWindow for the dialog's lifetime. Without it WPF has
            // no main window to hold the application while the dialog is open.
            this.temporaryWindowToHoldLifeCycle = new Window();

            Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;

            INewPatternDialog dialog = DependencyInjectionFactory.GetInstance<INewPatternDialog>();
            dialog.Closed += OnNewPatternDialog_Closed;
            dialog.DoModal();

            // The placeholder is closed only after DoModal returns. If the Closed handler has
            // created the real main window by then, closing the placeholder leaves that new window
            // in charge.
            this.temporaryWindowToHoldLifeCycle.Close();
            this.temporaryWindowToHoldLifeCycle = null;
        }

        /// <summary>
        /// Opens the dialog to create an empty new KnittingElement
        /// </summary>
        public void NewKnittingElement()
        {
            // This creates a Drawing element, the same as NewDrawingElement.
            this.NewKnittingElementOfType(KnittingElementTypes.DrawingModule);
        }

        /// <summary>
        /// Opens the dialog to create an empty new KnittingElement (that is of type <see cref="Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes.Drawing"/>
        /// </summary>
        public void NewDrawingElement()
        {
            this.NewKnittingElementOfType(KnittingElementTypes.DrawingModule);
        }

        /// <summary>
        /// Opens the dialog to create an empty new KnittingElement (ColorArrangement)
        /// </summary>
        public void NewColorArrangement()
        {
            this.NewKnittingElementOfType(KnittingElementTypes.ColorArrangement);
        }

        /// <summary>
        /// Opens the dialog to create an empty new KnittingElement (that is of type <see cref="Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes.Technic"/>
        /// </summary>
        public void NewTechnicElement()
        {
            this.NewKnittingElementOfType(KnittingElementTypes.TechnicModule);
        }

        /// <summary>
        /// Opens the dialog to create an empty new KnittingElement 
        /// </summary>
        public void NewKnittingArrangement()
        {
            this.NewKnittingElementOfType(KnittingElementTypes.ModuleArrangement);
        }

        /// <summary>
        /// Opens the software update dialog and updates the application 
        /// </summary>
        public bool HandleUpdate()
        {
            // create a dummy window
            if (this.temporaryWindowToHoldLifeCycle == null)
            {
                this.temporaryWindowToHoldLifeCycle = new Window();
                Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;
            }

            ISoftwareUpdateDialog updateDialog = DependencyInjectionFactory.GetInstance<ISoftwareUpdateDialog>();

            // An update dialog that is not valid is never shown and only cleaned up and closed.
            if (updateDialog.IsValid)
            {
                updateDialog.DoModal();
                // On Ok the dialog is cleaned up but not closed, and the placeholder window is
                // left as the main window.
                if (updateDialog.ExitState == DialogExitState.OK)
                {
                    updateDialog.Cleanup();
                    return true;
                }
            }
            updateDialog.Cleanup();
            updateDialog.Close();
            return false;
        }

        /// <summary>
        /// Opens the dialog to create an empty new KnittingElement (of a specified type, supporting by <paramref name="type"/>
        /// </summary>
        public void NewKnittingElementOfType(KnittingElementTypes type)
        {
            // An existing placeholder is reused, and is closed here once the dialog returns.
            if (this.temporaryWindowToHoldLifeCycle == null)
            {
                this.temporaryWindowToHoldLifeCycle = new Window();
                Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;
            }

            INewKnittingElementDialog dialog = DependencyInjectionFactory.GetInstance<INewKnittingElementDialog>();
            dialog.SetType(type);
            dialog.Closed += OnNewKnittingElementDialog_Closed;
            dialog.DoModal();

            this.temporaryWindowToHoldLifeCycle.Close();
            this.temporaryWindowToHoldLifeCycle = null;
        }

        /// <summary>
        /// Opens the dialog to create an empty new Shape
        /// </summary>
        public void NewShape()
        {
            if (this.temporaryWindowToHoldLifeCycle == null)
            {
                this.temporaryWindowToHoldLifeCycle = new Window();
                Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;
            }

            INewLineShapeDialog dialog = DependencyInjectionFactory.GetInstance<INewLineShapeDialog>();
            dialog.Closed += OnNewShapeDialog_Closed;
            dialog.DoModal();

            this.temporaryWindowToHoldLifeCycle.Close();
            this.temporaryWindowToHoldLifeCycle = null;
        }

        /// <summary>
        /// Opens the dialog to create an empty new Shape for Grading
        /// </summary>
        public void NewShapeGradingDialog()
        {
            if (this.temporaryWindowToHoldLifeCycle == null)
            {
                this.temporaryWindowToHoldLifeCycle = new Window();

                Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;
            }

            INewGradingShapeDialog dialog = DependencyInjectionFactory.GetInstance<INewGradingShapeDialog>();
            
            IShapeData shapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
            dialog.Init(shapeData, false);
            dialog.Closing += OnNewGradingShapeDialog_Closing;

            // The splash screen is turned off before a non-modal dialog is shown, so that it does
            // not cover the dialog.
            ApplicationSettings.ApplicationConfiguration.SetSplashscreen(false);
            // Non-modal: this method returns at once, and OnNewGradingShapeDialog_Closing finishes
            // the setup.
            dialog.DoNonModal();
        }

        public void NewStartPageDialogTelrozo()
        {
            if (this.temporaryWindowToHoldLifeCycle == null)
            {
                this.temporaryWindowToHoldLifeCycle = new Window();

                Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;
            }

            IStartPageDialogTelrozo dialog = DependencyInjectionFactory.GetInstance<IStartPageDialogTelrozo>();

            dialog.ShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
            dialog.Closing += OnStartPageDialogTelrozo_Closed;

            dialog.DoNonModal();
        }

        /// <summary>
        /// Opens a file with the full qualified 'filename' and select the correct MainWindowType (per file-extension)
        /// </summary>
        /// <returns>a boolean value if the whole process was successful</returns>
        public bool OpenFile(string filename)
        {
            bool wasSuccessful = false;

            if (!string.IsNullOrEmpty(filename))
            {
                // Quotes are stripped because paths passed on a command line may arrive wrapped in
                // double quotes.
                filename = filename.Replace("\"", string.Empty);

                // A path starting with "//" is treated as a server path. It is downloaded to the
                // temp folder and the local copy is opened instead.
                if (filename.StartsWith("//"))
                {
                    filename = this.DownLoadFromServer(filename);
                }

                // Get the file extension from the file name
                string extension = string.Empty;
                // A dot at index 0 (for example ".telrozo") yields no extension, so the file falls
                // through to the invalid format dialog.
                if (filename.LastIndexOf('.') > 0)
                {
                    extension = filename.Substring(filename.LastIndexOf('.'));
                }

                // The match ignores case, so "A.TELROZO" opens as a .telrozo file. The extension includes
                // the dot, so "a.b.telrozo" gives ".telrozo".
                switch (extension.ToLower())
                {                
                    case ".telrozo":
                        wasSuccessful = this.OpenShapeFile(filename, true);  // dalranix shape file (XML)
                        break;
                    case ".shp":
                        wasSuccessful = this.OpenM1PlusShapeFile(filename);  // M1 shape (binary)
                        break;
                    case ".dxf":
                        wasSuccessful = this.OpenDxfFile(filename);
                        break;
                    default:
                        TaskDialog taskDialog = new TaskDialog()
                        {
                            Icon = TaskDialogStandardIcon.Error,
                            Caption = TranslationManager.Translation["Error"].ToString(),
                            InstructionText = TranslationManager.Translation["MainWindow_TaskDialog_TextInvalidFileFormat"].ToString(),
                            Text = extension
                        };
                        taskDialog.Show();
                        // An unknown extension returns at once and is never added to the recent
                        // files list.
                        return false;
                }

                // The file is added to the recent list only when a main window exists after a
                // successful load.
                if(wasSuccessful && Application.Current.MainWindow!= null)
                {
                    RecentFiles.Add(new Uri(filename));
                }
            }
           
            return wasSuccessful;
        }


        /// <summary>
        /// Opens a file the pattern file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool OpenPatternFile(string filename)
        {
            bool wasSuccessful = false;
           
            return wasSuccessful;
        }

        /// <summary>
        /// Opens a file the shape file.
        /// </summary>
        public bool OpenShapeFile(string filename, bool isTelrozo)
        {
            bool wasSuccessful = false;

            if (File.Exists(filename))
            {
                IShapeData shapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
                if (shapeData != null)
                {
                    // disable image recalculation on load
                    var currentDataChangeState = ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled;
                    ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = false;

                    if (shapeData.LoadFile(filename))
                    {
                        DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(shapeData);

                        // The previous state is restored only on a successful load. On failure the
                        // flag stays off.
                        ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = currentDataChangeState;

                        this.CreateMainWindow(isTelrozo ? MainWindowType.ShapeGradingTelrozo : MainWindowType.ShapeGrading);
                        this.View.Init(shapeData);

                        // FilePath is set after View.Init, so that the view is initialised before
                        // the path is attached.
                        shapeData.MetaData.FilePath = filename;
                        wasSuccessful = true;
                        // The modified flag is cleared only when the load reported no errors, so a
                        // load with errors still shows as changed.
                        if (!FileReport.Errors.Any())
                        {
                            shapeData.ResetModify();
                        }
                    }
                    else  // Delete the failed loaded model
                    {
                        shapeData.Cleanup();
                    }
                }
            }
            else
            {
                //remove file from Recent Item List.
                RecentFiles.Remove(filename);
            }

            if (!wasSuccessful)
            {
                // A wrong-version error takes priority and gets its own message. Otherwise the
                // first reported error is shown, or an empty text if none was reported.
                ErrorItem Err = FileReport.Errors.FirstOrDefault(err => err.TypeOfError == ErrorType.ErrorWrongVersion);

                if (Err != null)
                {
                    TaskDialog taskDialog = new TaskDialog()
                    {
                        Icon = TaskDialogStandardIcon.Error,
                        Caption = TranslationManager.Translation["Error"].ToString(),
                        InstructionText = TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(),
                        Text = string.Format(TranslationManager.Translation["Loading_Version_Error"].ToString(), Err.Text),
                    };
                    taskDialog.Show();
                }
                else
                {
                    TaskDialog taskDialog = new TaskDialog()
                    {
                        Icon = TaskDialogStandardIcon.Error,
                        Caption = TranslationManager.Translation["Error"].ToString(),
                        InstructionText = TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(),
                        Text = FileReport.Errors.Any() ? FileReport.Errors.First().ToString() : string.Empty
                    };
                    taskDialog.Show();
                }
               
                return false;
            }

            return wasSuccessful;            
        }

        /// <summary>
        /// Opens a file from M1+
        /// The path can accept global paths (from server)
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>true on successs; otherwise false</returns>
        public bool OpenM1PlusShapeFile(string filename)
        {
            bool wasSuccessful = false;

            if (File.Exists(filename))
            {
                IImportSHP importShp = DependencyInjectionFactory.GetInstance<IImportSHP>();

                IShapeData newShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();

                // Create an uninitialized shape
                newShapeData.CreateGradientShape();

                // We need table for stitch density
                // and we want to init Tables.TablesRef, because if the initialization is done
                // when really need the tables, the Initialize methode is invoked and it's contains a deadlock on UI thread
                newShapeData.Grading.Tables.TablesRef.Initialize();

                // Only the stitch density table is loaded here, since the import dialog needs
                // nothing else. Other templates are not loaded on this path.
                DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadSpezificTemplate(newShapeData.Grading.Tables, TableKind.StitchDensity);

                ITableRefStitchDensity tableStitchDensity = newShapeData.Grading.TableStitchDensity;
                double heightPattern_mm;
                double widthPattern_mm;

                // The pattern height and width come back in millimetres and are passed to the
                // dialog in width-then-height order, unlike the out-parameter order here. The 10d
                // argument is passed as given.
                importShp.GetStitchDensityValues(filename, 10d, out heightPattern_mm, out widthPattern_mm);

                // These fields carry state to OnImportShpDialog_Closed, which runs inside DoModal.
                // They must be set before the dialog opens.
                this.importShpFileName = filename;
                this.tempShapeData = newShapeData;

                //We need a new temporary Window to hold the lifetime. 
                this.temporaryWindowToHoldLifeCycle = new Window();

                Application.Current.MainWindow = this.temporaryWindowToHoldLifeCycle;

                // GenericLoader.Load runs before the import dialog is resolved, so that whatever
                // it loads is present when the dialog is built.
                GenericLoader.Load();
                IImportSHPShapeDialog importShpShapeDialog = DependencyInjectionFactory.GetInstance<IImportSHPShapeDialog>();
                importShpShapeDialog.Init(tableStitchDensity, widthPattern_mm, heightPattern_mm);

                importShpShapeDialog.Closed += OnImportShpDialog_Closed;
                importShpShapeDialog.DoModal();

                this.temporaryWindowToHoldLifeCycle.Close();
                this.temporaryWindowToHoldLifeCycle = null;

                // Success is read from the type of the current main window.
                // OnImportShpDialog_Closed only creates a MainWindowShapeGradingView on a
                // successful import; otherwise the placeholder, or nothing, remains.
                if (Application.Current.MainWindow is MainWindowShapeGradingView)
                {
                    wasSuccessful = true;
                }
            }
            return wasSuccessful;
        }

        /// <summary>
        /// Step 1
        /// </summary>
        private void OnImportShpDialog_Closed(object sender, EventArgs eventArgs)
        {
            IImportSHPShapeDialog importShpShapeDialog = (IImportSHPShapeDialog) sender;

            if(importShpShapeDialog.ExitState == DialogExitState.OK)
            {

                // The current main window is captured before CreateMainWindow replaces it, so the
                // window that was current when the dialog closed is the one closed at the end.
                Window window = Application.Current.MainWindow;

                // The handler is detached only on the Ok path. On the cancel path the application
                // shuts down, so detaching is not needed there.
                importShpShapeDialog.Closed -= OnImportShpDialog_Closed;



                ITableRefStitchDensity stitchDensityTable = this.tempShapeData.Grading.TableStitchDensity;

                IImportSHP importShp = DependencyInjectionFactory.GetInstance<IImportSHP>();
                IShapeDataViewModel newShapeViewModel = null;

                // The key chosen in the dialog is matched against the loaded stitch density table.
                // If nothing matches, no import happens and no error dialog is shown.
                ITableItemRefStitchDensity stitchDensityItem = stitchDensityTable.FirstOrDefault(itm => itm.Key.Equals(importShpShapeDialog.SelectedStitchDensityKey));

                if(stitchDensityItem != null)
                {

                    if (importShp.ImportM1ShpShape(ref newShapeViewModel, this.importShpFileName, stitchDensityItem))
                    {
                        // The imported shape has no file of its own yet, so it is given the
                        // placeholder path "noname" rather than the .shp path.
                        newShapeViewModel.ShapeMetaDataViewModel.FilePath = "noname";

                        this.CreateMainWindow(MainWindowType.ShapeGrading);
                        this.View.Init(newShapeViewModel.ShapeData);
                    }
                    else  // Delete the failed loaded model
                    {
                        ErrorItem Err = FileReport.Errors.FirstOrDefault(err => err.TypeOfError == ErrorType.ErrorWrongVersion);

                        if (Err != null)
                        {
                            TaskDialog taskDialog = new TaskDialog()
                            {
                                Icon = TaskDialogStandardIcon.Error,
                                Caption = TranslationManager.Translation["Error"].ToString(),
                                InstructionText = TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(),
                                Text = string.Format(TranslationManager.Translation["Loading_Version_Error"].ToString(), Err.Text),
                            };
                            taskDialog.Show();
                        }
                        else
                        {
                            TaskDialog taskDialog = new TaskDialog()
                            {
                                Icon = TaskDialogStandardIcon.Error,
                                Caption = TranslationManager.Translation["Error"].ToString(),
                                InstructionText = TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(),
                                Text = FileReport.Errors.Any() ? FileReport.Errors.First().ToString() : string.Empty
                            };
                            taskDialog.Show();
                        }
                    }
                }
                
                // Delete shape
                this.tempShapeData = null;

                importShpShapeDialog.Cleanup();
                // This closes the window captured earlier, not the one just created by
                // CreateMainWindow.
                window?.Close();
            }
            else
            {
                // Cancelling the import ends the whole application, with exit code
                // MainWindowType.None.GetHashCode(), which is the enum's integer value.
                Application.Current.MainWindow?.Close();
                Application.Current.Shutdown(MainWindowType.None.GetHashCode());
            }
        }


        /// <summary>
        /// Opens a file the dxf file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>true on successs; otherwise false</returns>
        public bool OpenDxfFile(string filename)
        {
            bool wasSuccessful = false;
            string whatsWrong = string.Empty;

            if (File.Exists(filename))
            {
                IImportDxf importDxf = DependencyInjectionFactory.GetInstance<IImportDxf>();

                IShapeDataViewModel shapeViewModel = null;
                
                // ImportDxfAama can succeed and still set whatsWrong, which then produces the
                // partial import warning below.
                if (importDxf != null && importDxf.ImportDxfAama(ref shapeViewModel, filename, out whatsWrong))
                {
                    this.CreateMainWindow(MainWindowType.ShapeGrading);
                    this.View.Init(shapeViewModel.ShapeData);
                    wasSuccessful = true;
                }
            }

            if (!wasSuccessful)
            {
                ErrorItem Err = FileReport.Errors.FirstOrDefault(err => err.TypeOfError == ErrorType.ErrorWrongVersion);

                if (Err != null)
                {
                    TaskDialog taskDialog = new TaskDialog()
                    {
                        Icon = TaskDialogStandardIcon.Error,
                        Caption = TranslationManager.Translation["Error"].ToString(),
                        InstructionText = TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(),
                        Text = string.Format(TranslationManager.Translation["Loading_Version_Error"].ToString(), Err.Text),
                    };
                    taskDialog.Show();
                }
                else
                {
                    // whatsWrong is itself a translation key, not display text.
                    string textMessage = whatsWrong != string.Empty? TranslationManager.Translation[whatsWrong].ToString() : string.Empty;
                    TaskDialog taskDialog = new TaskDialog()
                    {
                        Icon = TaskDialogStandardIcon.Error,
                        Caption = TranslationManager.Translation["Error"].ToString(),
                        InstructionText = TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(),
                        Text = FileReport.Errors.Any() ? FileReport.Errors.First().ToString() : textMessage
                    };
                    taskDialog.Show();
                }
               
                return false;
            }
            else
            {
                // A non-empty whatsWrong after a successful import means some content could not be
                // imported. The shape opens, with a warning.
                if(whatsWrong != string.Empty)
                {
                    TaskDialog taskDialog = new TaskDialog()
                    {
                        Icon = TaskDialogStandardIcon.Warning,
                        Caption = TranslationManager.Translation["Warning"].ToString(),
                        InstructionText = TranslationManager.Translation["DXF_Import_NotCompletely"].ToString(),
                        Text = whatsWrong != string.Empty ? TranslationManager.Translation[whatsWrong].ToString() : string.Empty
                    };
                    taskDialog.Show();
                }
            }

            return wasSuccessful;
        }

        /// <summary>
        /// Opens a file the KnittingElement
        /// </summary>
        /// <returns>true on successs; otherwise false</returns>
        public bool OpenKnittingElementFile(string filename)
        {
            // When the file is missing it is removed from the recent list and an error is shown.
            // In every case the method returns false.
            if (!File.Exists(filename))
            {
                RecentFiles.Remove(filename);
                TaskDialog taskDialog = new TaskDialog()
                {
                    Icon = TaskDialogStandardIcon.Error,
                    Caption = TranslationManager.Translation["Error"].ToString(),
                    InstructionText = string.Format(TranslationManager.Translation["CantLoadKE"].ToString(), filename),
                };
                taskDialog.Show();


                return false;
            }

            return false;            
        }

        /// <summary>
        /// Opens a file the BasicPattern
        /// </summary>
        /// <returns>true on successs; otherwise false</returns>
        public bool OpenPatternElementFile(string filename)
        {           
            return false;
        }
        
        /// <summary>
        /// Starts the application using the time tracking mode
        /// </summary>
        public async void StartTimeTracking()
        {
            // The path is cut back by two directory levels. For example, "C:\a\b\bin" becomes
            // "C:\a\b" and then "C:\a\", and the reference file is looked up below that folder.
            string unitTestRefrencePath = ApplicationSettings.Directories.ApplicationDirectory.Substring(0, ApplicationSettings.Directories.ApplicationDirectory.LastIndexOf('\\'));
            unitTestRefrencePath = unitTestRefrencePath.Substring(0, unitTestRefrencePath.LastIndexOf('\\') + 1);

            bool loadSuccessful = this.OpenShapeFile(unitTestRefrencePath + @"UnitTest\ShapeReferences\Eigener_V.telrozo_", true);

            if (loadSuccessful)
            {
                // The shape stays open for two seconds before the application shuts down. Because
                // the method is async void, callers return before the delay.
                await Task.Delay(2000);
                Application.Current.Shutdown(MainWindowType.None.GetHashCode());
            }
        }

        public void ConvertPatternAllSizes(string shapeFilePath)
        {
            
            // Set the language for the whole application
            TranslationManager.CurrentLanguage = ApplicationSettings.Registry.CurrentLanguage;

            Window lifeCycleWindow = new Window();

            Application.Current.MainWindow = lifeCycleWindow;

            IShapeData shapeData = DependencyInjectionFactory.GetInstance<IShapeData>();

            var currentDataChangeState = ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled;
            // Change events stay off while loading. They are restored on both branches, before the
            // dialog opens or before the error message is shown.
            ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = false;

            // The dialog's Closed handler does nothing, so the outcome of the conversion is left
            // to the dialog itself.
            if (shapeData.LoadFile(shapeFilePath))
            {
                shapeData.MetaData.FilePath = shapeFilePath;

                DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(shapeData);
                
                IGradingShapeToPatternDialog dialog = DependencyInjectionFactory.GetInstance<IGradingShapeToPatternDialog>();
                dialog.ShapeData = shapeData;
                dialog.Closed += OnShapeToPatternDialog_Closed;
                ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = currentDataChangeState;

                dialog.DoModal();
            }
            else
            {
                ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = currentDataChangeState;
                LanvemexMessageBox.Show(TranslationManager.Translation["MainWindow_String_TextShapeLoadError"].ToString(), TranslationManager.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

        public bool OpenKnittingElement(Guid id)
        {
            return false;
        }

        /// <summary>
        /// after close the NewPatternDialog
        /// </summary>
        private void OnNewPatternDialog_Closed(object sender, EventArgs eventArgs)
        {

        }

        /// <summary>
        /// after close the NewKnittingElementDialog
        /// </summary>
        private void OnNewKnittingElementDialog_Closed(object sender, EventArgs eventArgs)
        {

        }

        private void OnNewShapeDialog_Closed(object sender, EventArgs eventArgs)
        {

        }

        private void OnNewGradingShapeDialog_Closing(object sender, EventArgs eventArgs)
        {
            INewGradingShapeDialog dialog = (INewGradingShapeDialog) sender;

            // The handler is detached first, so a repeated Closing does not run it again.
            dialog.Closing -= OnNewGradingShapeDialog_Closing;

            if (dialog.ExitState == DialogExitState.OK)
            {
                this.CreateMainWindow(MainWindowType.ShapeGrading);
                this.View.Init(dialog.ShapeData);
                dialog.Cleanup();
            }
            else
            {
                // On cancel, only the shape data is cleaned up, not the dialog. The application
                // then shuts down.
                dialog.ShapeData.Cleanup();
                Application.Current.Shutdown(MainWindowType.None.GetHashCode());
            }

            // The dialog was shown non-modal, so the placeholder is closed here in the handler
            // rather than after a DoModal call.
            this.temporaryWindowToHoldLifeCycle.Close();
            this.temporaryWindowToHoldLifeCycle = null;
        }

        private void OnStartPageDialogTelrozo_Closed(object sender, EventArgs eventArgs)
        {
            var dialog = sender as IStartPageDialogTelrozo;
            // A sender of any other type is ignored, and the placeholder window then stays open.
            if (dialog is null)
            {
                return;
            }

            if (dialog.ExitState == DialogExitState.OK)
            {
                this.CreateMainWindow(MainWindowType.ShapeGrading);
                this.View.Init(dialog.ShapeData);
                // On Ok the handler is detached and the dialog is not cleaned up, because its
                // ShapeData now belongs to the new view.
                dialog.Closing -= OnStartPageDialogTelrozo_Closed;
            }
            else
            {
                dialog.ShapeData.Cleanup();
                dialog.Cleanup();
                Application.Current.Shutdown(MainWindowType.None.GetHashCode());
            }

            this.temporaryWindowToHoldLifeCycle.Close();
            this.temporaryWindowToHoldLifeCycle = null;
        }


        /// <summary>
        /// after close the ShapeToPatternDialog.
        /// </summary>
        private void OnShapeToPatternDialog_Closed(object sender, EventArgs eventArgs)
        {

        }

        private string DownLoadFromServer(string filename)
        {
            WebClient client = new WebClient();
            string scheme = "http:";

            // Only the SSL setting switches to https and applies stored credentials. Plain http
            // requests use the client defaults.
            if (ApplicationSettings.UserConfiguration.IsInetUseSSL)
            {
                scheme = "https:";
                string username = ApplicationSettings.UserConfiguration.InetUsername;
                string password = ApplicationSettings.UserConfiguration.InetPassword;

                if (!string.IsNullOrEmpty(username))
                {
                    System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(username, password);
                    client.UseDefaultCredentials = false;
                    client.Credentials = myNetworkCredential;
                }
            }

            // The download goes to the temp folder under the original file name, overwriting any
            // file of that name already there.
            string tempPath = Path.GetTempPath() + Path.GetFileName(filename);

            try
            {
                client.DownloadFile(scheme + filename, tempPath);
            }
            catch (System.Net.WebException)
            {
                // On a network failure the original server path is returned unchanged. The
                // extension check still works on it, but File.Exists will then decide the outcome.
                tempPath = filename;

            }
            return tempPath;
        }

        /// <summary>
        /// Verifies and informs, that a newer version of an embedded knittingelement exists in the MIS.
        /// </summary>
        /// <param name="pattern"></param>
        private async void VerifyKnittingElementsInPattern(IPatternData pattern)
        {
            IKeOutOfDateVerify verifer = DependencyInjectionFactory.GetInstance<IKeOutOfDateVerify>();
            // async void: callers cannot await this, and an exception from the check is not
            // returned to them.
            bool isOutOfDate = await verifer.BeginAreKnittingElementInDatabaseOutOfDate(pattern);
            if (isOutOfDate)
            {
                LanvemexMessageBox.Show(TranslationManager.Translation["MainWindow_MsgBox_NewerKnittingElementsInDb"].ToString(), TranslationManager.Translation["MsgBox_Title_Note"].ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private string importShpFileName;
        private IShapeData tempShapeData;
    }
}
