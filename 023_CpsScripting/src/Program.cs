/*
 * Runs an interactive C# scripting console. Main first passes a gate of registry, smartcard,
 * licence, version and coin checks, then Run reads commands or code lines from the console. Lines
 * that are not one of the bang commands go to ExecuteLine, which compiles them with the Roslyn
 * scripting API and keeps the resulting ScriptState in a shared static field so later lines see
 * earlier variables. A semaphore lets only one submission at a time read and replace that state,
 * because ExecuteLine is async void and Run does not wait for it. Script files are filtered line
 * by line and sent as one submission.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Lanvemex;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;
using Lanvemex.Translation;

namespace Cps.Scripting
{
    public class Program
    {
        /// <summary>
        /// One listener instance, added to the trace listeners by the !tracemode command.
        /// </summary>
        static readonly DebugTraceListener tracer = new DebugTraceListener();

        /// <summary>
        /// Passed as the globals object of the first script run, so scripts can use its public
        /// members without qualification.
        /// </summary>
        static readonly ScriptingHostStub host = new ScriptingHostStub();

        /// <summary>
        /// Null until the first submission succeeds; after that, each successful submission
        /// replaces it with a state that chains all earlier ones.
        /// </summary>
        static ScriptState<Object> context = null;

        /// <summary>
        /// Initial and maximum count of one makes this a mutex that works with await.
        /// </summary>
        static readonly System.Threading.SemaphoreSlim contextLock = new System.Threading.SemaphoreSlim(1, 1);

        /// <summary>
        /// Set only in SmartcardInit; a null value there stops start-up.
        /// </summary>
        static Lanvemex.Components.Data.IInterProcessData ipc;

        static void Main(string[] args)
        {
            Console.WriteLine("TELROZO Scripting Client v2.3.16.0");
            Console.WriteLine("(C) 2019 H.Dalranix AG & Co. KG");
            Console.WriteLine();

            // SmartcardInit prints a reason for the licence, version and coin failures, but
            // returns false silently when the smartcard check or the instance lookup fails for
            // another reason.
            if (!SmartcardInit()) return;

            // evaluate parameters
            Run(args);
        }

        /// <summary>
        /// Returns true only when every check passes; each failing check returns false right away,
        /// so later checks are skipped.
        /// </summary>
        static bool SmartcardInit()
        {
            bool serialNrIsSet = false;

            // sn from registry (and if so no return immediately)
            var rkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Dalranix\Lanvemex\Storage");
            if (rkey != null)
            {
                // The default of 0 covers a missing value, so only a stored non-zero number counts
                // as a serial number.
                var serialNrREG = rkey.GetValue("SerialNr", 0);
                rkey.Close();
                if ((int)serialNrREG != 0)
                    serialNrIsSet = true;
            }

            // else start smartcard check process
            if (!serialNrIsSet)
            {
                try
                {
                    // An exception from the check process is swallowed and start-up goes on as if
                    // the check had passed; only an explicit false stops it.
                    if (!ProcessStarter.StartSmartcardCheck())
                        return false;
                }
                catch { }
            }

            // get interprocess data
            try
            {
                ipc = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.IInterProcessData>();
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Instances created through reflection wrap the licence exception, so it is
                // unwrapped here. Any other wrapped failure falls through with ipc still null and
                // is stopped below.
                if (ex.InnerException is System.ComponentModel.LicenseException)
                {
                    Console.WriteLine(TranslationManager.Translation["MainWindowBase_MsgBox_CoinsAreEmptyTitle"]);
                    return false;
                }
            }
            catch (System.ComponentModel.LicenseException)
            {
                Console.WriteLine(TranslationManager.Translation["MainWindowBase_MsgBox_CoinsAreEmptyTitle"]);
                return false;
            }

            if (ipc == null) return false;

            // check minimal requirements
            string[] Vers = "2.3.16.0".Split('.');
            // A version of 0.0.0 skips the check entirely.
            if (!(Vers[0] == "0" && Vers[1] == "0" && Vers[2] == "0"))
            {
                bool isUpToDate = ApplicationConfiguration.OldestRunableMajorVersion <= int.Parse(Vers[0]);
                // The minor number only matters when the majors are equal. Example: with oldest
                // runnable version 2.4 and this client 2.3, the major test 2 <= 2 passes, the
                // majors are equal, and 4 <= 3 fails, so the version error is shown.
                if (isUpToDate && ApplicationConfiguration.OldestRunableMajorVersion == int.Parse(Vers[0]))
                {
                    isUpToDate = ApplicationConfiguration.OldestRunableMinorVersion <= int.Parse(Vers[1]);
                }
                if (!isUpToDate)
                {
                    Console.WriteLine(TranslationManager.Translation["MainWindow_MsgBox_SmartCardVersionError"]);
                    return false;
                }
            }

            // smartcard with zero coins?
            if (ApplicationConfiguration.CurrentCoins <= 0 && ApplicationConfiguration.CurrentCoins != int.MinValue)
            {
                Console.WriteLine(TranslationManager.Translation["MainWindowBase_MsgBox_CoinsAreEmptyStartup"]);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Callers cannot await this async void method, so Run moves on while a submission may
        /// still compile or run. Errors are printed here and never reach the caller.
        /// </summary>
        static async void ExecuteLine(String line, bool ignoreReturnValue = false)
        {
            if (!IsLineValid(line))
                return;

            // Waiting before the null test keeps two submissions from both seeing a null context
            // and both creating a fresh state.
            await contextLock.WaitAsync();
            try
            {
                if (context == null)
                {
                    var options = ScriptOptions.Default;
                    options = options.AddReferences(typeof(System.Object).Assembly);
                    options = options.AddReferences(typeof(System.Linq.Enumerable).Assembly);
                    options = options.AddReferences(typeof(Cps.Scripting.IAutomation).Assembly);
                    options = options.AddImports("System",  "System.Linq", "System.Collections.Generic", "System.IO", "Cps.Scripting");

                    // The first submission fixes the references, imports and globals; continued
                    // states inherit them.
                    context = await CSharpScript.RunAsync(line, options, host);
                }
                else
                {
                    // A failing submission throws before this assignment, so the previous state
                    // stays in place and later lines still see earlier variables.
                    context = await context.ContinueWithAsync(line, ScriptOptions.Default);
                }

                if (context != null && !ignoreReturnValue)
                    Console.WriteLine(context.ReturnValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }
            finally
            {
                contextLock.Release();
            }
        }

        /// <summary>
        /// Only the first space-separated word is checked. For example, "IAutomation a = x;" is
        /// rejected, but "var a = (IAutomation)x;" passes, and so does a line that starts with a
        /// space, whose first item is empty.
        /// </summary>
        static private Boolean IsLineValid(String line)
        {
            String[] items = line.Split(" ".ToCharArray());
            if (items.Length >= 1)
            {
                switch (items[0])
                {
                    // prevent recursive instantiation
                    case "IScripting": return false;
                    case "IAutomation": return false;
                }
            }

            return true;
        }

        static private void Run(String[] args)
        {
            // The static flag is set before any script runs, so the host sees it from the first
            // submission on.
            ScriptingHostStub.IsConsoleMode = true;

            String argLine = String.Empty;
            // A single argument naming an existing file is turned into a !run command that the
            // loop handles in its first pass, before reading the console.
            if (args.Length == 1 && System.IO.File.Exists(args[0]))
            {
                argLine = "!run " + args[0];
            }

            while (true)
            {
                Console.Write("Script> ");

                String read;
                if (String.IsNullOrEmpty(argLine))
                    read = Console.ReadLine();
                else
                {
                    read = argLine;
                    argLine = String.Empty;
                }

                // ReadLine returns null when input ends; the client then exits once the lines
                // already given have run.
                if (read == null)
                {
                    // Blocks until any submission holding the lock releases it.
                    contextLock.WaitAsync().Wait();
                    contextLock.Release();
                    return;
                }

                // Splitting at the first space only keeps the rest of the line, spaces included,
                // in items[1], which is used as the path.
                String[] items = read.Split(" ".ToCharArray(), 2);
                if (items.Length >= 1)
                {
                    String command = items[0];

                    switch (command)
                    {
                        case "help":
                            {
                                Console.WriteLine("!exit            Terminates the scripting client.");
                                Console.WriteLine("!run  <path>     Runs the scripting file given as parameter.");
                                Console.WriteLine("!runt <path>     Runs the scripting file given as parameter with command tracing.");
                                Console.WriteLine("!trace           Traces all variables in context.");

                                break;
                            }

                        case "!exit":
                            {
                                // Returns at once without taking the lock, so a submission still
                                // running is not waited for, unlike at the end of input.
                                return;
                            }

                        case "!trace":
                            {
                                if (context != null)
                                {
                                    // Lists the variables of the latest state, each submission's
                                    // included. Nothing is printed before the first successful
                                    // submission.
                                    foreach (var item in context.Variables)
                                    {
                                        Console.WriteLine(String.Format("{0} = {1} of type {2}",
                                            item.Name, item.Value, item.Type));
                                    }
                                }
                                break;
                            }

                        case "!tracemode":
                            {
                                // Every later Trace write in this process is then echoed to the
                                // console.
                                System.Diagnostics.Trace.Listeners.Add(tracer);
                                break;
                            }

                        case "!run":
                            {
                                if (items.Length > 1)
                                {
                                    if(!System.IO.File.Exists(items[1]))
                                    {
                                        Console.WriteLine("Script file not found");
                                        break;
                                    }
                                    string[] lines = System.IO.File.ReadAllLines(items[1]);
                                    // The file's accepted lines are joined into one submission, so
                                    // the file compiles as a single script and one bad line fails
                                    // all of it.
                                    read = String.Empty;
                                    foreach (string line in lines)
                                    {
                                        if (IsLineValid(line))
                                            read += line + Environment.NewLine;
                                    }
                                    // The return value is not printed for files, and the blank
                                    // line below may appear before the script has finished,
                                    // because ExecuteLine is not awaited.
                                    ExecuteLine(read, true);
                                    Console.WriteLine(String.Empty);
                                }
                                else
                                {
                                    // Without a path, the text "!run" itself is submitted as C#
                                    // code.
                                    ExecuteLine(read, false);
                                }
                                break;
                            }

                        case "!runt":
                            {
                                if (items.Length > 1)
                                {
                                    if (!System.IO.File.Exists(items[1]))
                                    {
                                        Console.WriteLine("Script file not found");
                                        break;
                                    }
                                    string[] lines = System.IO.File.ReadAllLines(items[1]);
                                    read = String.Empty;
                                    foreach (string line in lines)
                                    {
                                        // Every line is echoed, including those IsLineValid drops,
                                        // so the echo can show lines that never run.
                                        Console.WriteLine(line);
                                        if (IsLineValid(line))
                                            read += line + Environment.NewLine;
                                    }

                                    ExecuteLine(read, true);
                                    Console.WriteLine(String.Empty);
                                }
                                else
                                {
                                    ExecuteLine(read, false);
                                }
                                break;
                            }

                        default:
                            {
                                // Any other input, "help" excepted, is treated as C# code, and its
                                // return value is printed.
                                ExecuteLine(read, false);
                                break;
                            }
                    }
                }
            }
        }
    }
}
