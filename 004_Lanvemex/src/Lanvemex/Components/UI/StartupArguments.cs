/*
 * Parses the process command line once, in the static constructor, into named switches and a list
 * of file paths. The arguments are joined with spaces and split again by hand. A token starting
 * with '-' or '/' is a switch, and anything else is taken as a path. IsOption and GetOptionValue
 * read the parsed switches, and Execute maps the first matching switch to a controller call.
 */
using System.Collections.Generic;
using System.Windows;
using Lanvemex.Components.UI.MainWindow;

namespace Lanvemex.Components.UI
{
    public static class StartupArguments
    {
        #region Field options
        /// <summary>
        /// Stays null until the first switch is parsed. That lets GetOptionValue tell no switches
        /// at all (null) apart from this switch being absent (empty string).
        /// </summary>
        static readonly Dictionary<StartOptions, string> options;
        #endregion

        #region Field files
        /// <summary>
        /// Includes the program's own path, because GetCommandLineArgs lists it first.
        /// </summary>
        static readonly List<string> files;
        #endregion

        #region Begin version 3.34.4-10001
        static StartupArguments()
        {
            files = new List<string>();

            string commandLine = string.Empty;
            // Joining loses the boundaries of the original arguments, so the path branch below has
            // to find paths with spaces again by their extension.
            foreach (string arg in System.Environment.GetCommandLineArgs())
            {
                commandLine += $"{arg} ";
            }

            if (commandLine.Length > 0)
            {
                commandLine = commandLine.Trim();

                while (true)
                {
                    // A token starting with '--' is not a switch and goes to the path branch.
                    if (commandLine[0] == '-' && commandLine[1] != '-' || commandLine[0] == '/')
                    {
                        string arg;
                        if (commandLine.IndexOf("\"", System.StringComparison.Ordinal) > 0)
                        {
                            arg = commandLine.Substring(1, commandLine.IndexOf("\"", System.StringComparison.Ordinal));
                            commandLine = commandLine.Remove(0, commandLine.IndexOf("\"", System.StringComparison.Ordinal) + 1);
                        }
                        else if (commandLine.IndexOf("'", System.StringComparison.Ordinal) > 0)
                        {
                            arg = commandLine.Substring(1, commandLine.IndexOf("'", System.StringComparison.Ordinal));
                            commandLine = commandLine.Remove(0, commandLine.IndexOf("'", System.StringComparison.Ordinal) + 1);
                        }
                        else
                        {
                            // With no quote, everything after the leading '-' or '/' becomes this
                            // one switch and parsing ends. For example, '/newshape x.dll' yields
                            // the name 'newshape x.dll', which matches no StartOptions.
                            arg = commandLine.Remove(0, 1);
                            commandLine = string.Empty;
                        }

                        if (options == null)
                            options = new Dictionary<StartOptions, string>();

                        // 'name:value' splits at the first colon, so '/sizestopattern:C:\a' keeps
                        // the value 'C:\a'. Names are matched case-sensitively against
                        // StartOptions. A repeated switch overwrites the earlier value. An unknown
                        // name with a colon is dropped without output.
                        if (arg.IndexOf(':') > 0)
                        {
                            string option = arg.Substring(0, arg.IndexOf(':'));
                            string startupArgs = arg.Remove(0, arg.IndexOf(':') + 1);

                            if (System.Enum.TryParse<StartOptions>(option, out StartOptions enumOption))
                                options[enumOption] = startupArgs;
                        }
                        else if (System.Enum.TryParse(arg, out StartOptions enumOption))
                            options[enumOption] = string.Empty;
                        else
                        {
                            System.Console.WriteLine("UnknowArgument", arg);
                        }
                    }
                    else
                    {
                        bool flag = true;
                        // Looks for the first space whose preceding text ends in one of the listed
                        // extensions. For example, 'C:\Program Files\L.exe /newshape' passes the
                        // space after 'Program' and splits after 'L.exe'. The extension test is
                        // case-sensitive.
                        for (int i = 0; i < commandLine.Length; i++)
                        {
                            if (commandLine[i] == ' ')
                            {
                                string s = commandLine.Substring(0, i);
                                if (s.EndsWith(".exe") || s.EndsWith(".exe.config") || s.EndsWith(".dll") || s.EndsWith(".xde") || s.EndsWith(".xde.config"))
                                {
                                    files.Add(s);
                                    commandLine = commandLine.Remove(0, i + 1);
                                    flag = false;
                                    break;
                                }
                            }
                        }

                        // If no such split exists, the rest of the line becomes one path, spaces
                        // and any later switches included.
                        if (flag)
                        {
                            files.Add(commandLine);
                            commandLine = string.Empty;
                        }
                    }

                    // Stops once at most one character is left. This also keeps commandLine[1] in
                    // range at the top of the loop.
                    if (commandLine.Length <= 1)
                        break;
                }
            }
        }
        #endregion

        #region Method IsOption
        /// <summary>
        /// False when no switch at all was parsed.
        /// </summary>
        public static bool IsOption(StartOptions option) => options == null ? false : options.ContainsKey(option);
        #endregion

        #region Method GetOptionValue
        public static string GetOptionValue(StartOptions option)
        {
            if (options == null)
                return null;

            if (options.ContainsKey(option))
                return options[option];

            return string.Empty;
        }
        #endregion

        #region Method Execute
        /// <summary>
        /// Runs the job of the controller that the start switch names (the switches the start page
        /// and the jump list start the program with). False when no such switch was given.
        /// </summary>
        public static bool Execute(IMainWindowController controller)
        {
            // Only the first switch in this order runs. A knittingelement value that is not a GUID
            // throws FormatException from the Guid constructor.
            if (IsOption(StartOptions.newpattern))
                controller.NewPatternUsingNewDialog();
            else if (IsOption(StartOptions.newknittingelement))
                controller.NewKnittingElement();
            else if (IsOption(StartOptions.newdrawingelement))
                controller.NewDrawingElement();
            else if (IsOption(StartOptions.newtechnicelement))
                controller.NewTechnicElement();
            else if (IsOption(StartOptions.newcolorarrangement))
                controller.NewColorArrangement();
            else if (IsOption(StartOptions.newknittingarrangement))
                controller.NewKnittingArrangement();
            else if (IsOption(StartOptions.newshape))
                controller.NewShape();
            else if (IsOption(StartOptions.newgradingshape))
                controller.NewShapeGradingDialog();
            else if (IsOption(StartOptions.sizestopattern))
                controller.ConvertPatternAllSizes(GetOptionValue(StartOptions.sizestopattern));
            else if (IsOption(StartOptions.knittingelement))
                controller.OpenKnittingElement(new System.Guid(GetOptionValue(StartOptions.knittingelement)));
            else if (IsOption(StartOptions.timetracking))
                controller.StartTimeTracking();
            else
                return false;

            return true;
        }
        #endregion

        #region Property Files

        /// <summary>
        /// Paths in command-line order, with the program's own path first.
        /// </summary>
        public static IEnumerable<string> Files => files;
        #endregion
    }
}
