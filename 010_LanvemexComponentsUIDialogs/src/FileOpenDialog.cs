using Microsoft.WindowsAPICodePack.Dialogs;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;
using System.IO;
using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Opens a telrozo, shp or dxf file by starting a new app instance with it, not by loading it into
    /// the current one.
    /// </summary>
    public class FileOpenDialog : IFileOpenDialog
    {
        /// <summary>
        /// Creates a dialog to search for a file to open
        /// </summary>
        /// <param name="parentWindow">the parent windows of this dialog</param>
        /// <returns> a flag indicating if a file was selected and opened</returns>
        public bool DoFileOpen(Window parentWindow, string initialDirectory)
        {
            // create dialog and set properties
            var fileOpenDialog = new CommonOpenFileDialog
            {
                EnsureFileExists = true,
                EnsurePathExists = true,
                EnsureValidNames = true,
                Multiselect = false
            };
            // Filter order sets the default choice, so the telrozo filter is the one shown first.
            fileOpenDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Dialogs_FileOpenDialog_FileDialogFilterShapes"].ToString(), ".telrozo"));
            fileOpenDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Dialogs_FileOpenDialog_FileDialogFilterShp"].ToString(), ".shp"));
            fileOpenDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Dialogs_FileOpenDialog_FileDialogFilterDxf"].ToString(), ".dxf"));
            fileOpenDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
            // A null initialDirectory falls back to the last directory stored in the shared
            // inter-process data.
            fileOpenDialog.InitialDirectory = (initialDirectory ?? DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory());

            // create and open dialog
            if (fileOpenDialog.ShowDialog(parentWindow) == CommonFileDialogResult.Cancel) return false;
            // The last directory is stored only after a file was picked, so a cancelled dialog
            // leaves it unchanged.
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(fileOpenDialog.FileName));

            // start app with file
            ProcessStarter.StartLanvemexApp(fileOpenDialog.FileName);

            // True means a new process was started for the file, not that the file was loaded
            // here.
            return true;
        }
    }
}
