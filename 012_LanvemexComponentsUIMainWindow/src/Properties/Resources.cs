namespace Lanvemex.Components.UI.MainWindow.Properties
{
    /// <summary>
    /// The text keys of the main window's view manager: it reads them by name only
    /// (<c>TranslationManager.Translation[nameof(Resources.X)]</c>), so each is valued with its own
    /// name, the key the translation looks up.
    /// </summary>
    internal static class Resources
    {
        internal const string Error = nameof(Error);
        internal const string MainWindow_CommonSaveFileDialog_SetupFiles = nameof(MainWindow_CommonSaveFileDialog_SetupFiles);
        internal const string MainWindow_ImportSetup = nameof(MainWindow_ImportSetup);
        internal const string MainWindow_ImportSetupFiles_Failed = nameof(MainWindow_ImportSetupFiles_Failed);
        internal const string MainWindow_ImportSetupFiles_InvalidFormat = nameof(MainWindow_ImportSetupFiles_InvalidFormat);
        internal const string MainWindow_ImportSetupFiles_ReadFailed = nameof(MainWindow_ImportSetupFiles_ReadFailed);
        internal const string MainWindow_ImportSetupFiles_Success = nameof(MainWindow_ImportSetupFiles_Success);
        internal const string MainWindow_McZipFile = nameof(MainWindow_McZipFile);
        internal const string MainWindow_MsgBox_ExtractedFiles = nameof(MainWindow_MsgBox_ExtractedFiles);
        internal const string MainWindow_MsgBox_ExtractedFilesFailed = nameof(MainWindow_MsgBox_ExtractedFilesFailed);
        internal const string MainWindow_MsgBox_ExtractedFilesTitle = nameof(MainWindow_MsgBox_ExtractedFilesTitle);
        internal const string MsgBox_Error_InvalidFileChars = nameof(MsgBox_Error_InvalidFileChars);
    }
}
