/*
 * Appends an exception's text to a log file in the first of two folders that exists, otherwise in
 * a third folder. The folder paths are relative, so they resolve against the current directory.
 */
using System;
using System.IO;

namespace Lanvemex.Components.UI.KnitExplorer.Helpers
{
    public static class ExceptionHelper
    {
        public static void SaveExceptionInfo(Exception e)
        {
            string path = Path.Combine(Directory.Exists("PrimaryLogFolder") ? "PrimaryLogFolder" : Directory.Exists("SecondaryLogFolder") ? "SecondaryLogFolder" : "FallbackLogFolder", @"DalranixCps.KnitViewer.log.txt");
            StreamWriter writer = File.Exists(path) ? File.AppendText(path) : File.CreateText(path);

            if (writer != null)
            {
                writer.WriteLine(GeneralResource.ErrorInformationLogOutput);
                writer.WriteLine(e.ToString());
                // Writing NewLine through WriteLine ends the entry with two line breaks, leaving a
                // blank line between entries.
                writer.WriteLine(writer.NewLine);
                writer.Close();
            }
        }
    }
}
